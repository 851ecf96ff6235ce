/*
 * Maps a row that attaches an image address to a marketplace solution. All three columns are
 * non-nullable, with GUID as the key.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// An image (by Url) attached to a marketplace solution.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblSolutionImage")]
    public class tblSolutionImage : EntityObject {
        private Guid _GUID;
        private Guid _SolutionGUID;
        private string _Url;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                // Assigning the current GUID again is a no-op, and no change is reported.
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid SolutionGUID {
            get { return this._SolutionGUID; }
            // SolutionGUID is compared by value with tblMarketplaceFeature.SolutionGUID, since no
            // navigation property connects the two entities.
            set { this.ReportPropertyChanging("SolutionGUID"); this._SolutionGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("SolutionGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Url {
            get { return this._Url; }
            // Only the address text is stored, not the image bytes. Assigning null throws from
            // SetValidValue with false.
            set { this.ReportPropertyChanging("Url"); this._Url = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Url"); }
        }
    }
}
