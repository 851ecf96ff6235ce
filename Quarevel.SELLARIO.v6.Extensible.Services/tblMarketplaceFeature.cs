/*
 * Maps a marketplace feature row to an entity. The row ties together a tenant, a developer, a user
 * and a solution through GUID columns. Of its eight columns, six are GUIDs, with GUID as the key,
 * and only Description is nullable. Each setter reports the change to the context's tracker before
 * and after storing the value passed through SetValidValue. None of the classes declare navigation
 * properties, so relating a feature to its solution's images means comparing GUIDs in a query.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A feature of a marketplace solution; CustomizationType holds the GUID of the customization type.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6extensibleModel", Name="tblMarketplaceFeature")]
    public class tblMarketplaceFeature : EntityObject {
        private Guid _GUID;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        private Guid _DeveloperGUID;
        private Guid _UserGUID;
        /// <summary>
        /// SolutionGUID carries the same kind of value as tblSolutionImage.SolutionGUID. Matching
        /// the two is the only link between the two tables in this model.
        /// </summary>
        private Guid _SolutionGUID;
        private Guid _CustomizationType;

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                // The key setter ignores a value equal to the current one, so no change is
                // reported for it.
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            // Name is mapped as not nullable, so assigning null throws a ConstraintException from
            // SetValidValue.
            set { this.ReportPropertyChanging("Name"); this._Name = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Name"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get { return this._Description; }
            set { this.ReportPropertyChanging("Description"); this._Description = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Description"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid PrincipalGUID {
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid DeveloperGUID {
            get { return this._DeveloperGUID; }
            // DeveloperGUID, UserGUID and PrincipalGUID are non-nullable Guid columns. Each one
            // always holds some value and none can be left empty as null.
            set { this.ReportPropertyChanging("DeveloperGUID"); this._DeveloperGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("DeveloperGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid UserGUID {
            get { return this._UserGUID; }
            set { this.ReportPropertyChanging("UserGUID"); this._UserGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("UserGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid SolutionGUID {
            get { return this._SolutionGUID; }
            set { this.ReportPropertyChanging("SolutionGUID"); this._SolutionGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("SolutionGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid CustomizationType {
            get { return this._CustomizationType; }
            // CustomizationType is typed as a Guid rather than text or an enum, so it can only be
            // compared with known GUID values.
            set { this.ReportPropertyChanging("CustomizationType"); this._CustomizationType = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("CustomizationType"); }
        }
    }
}
