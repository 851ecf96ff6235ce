/*
 * Entity Framework entity for a tblNotice row of sellario6organizerModel. It is reached through
 * the tblNotice set of sellario6organizerEntities. Each setter raises ReportPropertyChanging,
 * stores the value via StructuralObject.SetValidValue and raises ReportPropertyChanged, so the
 * tracking context marks the column for the next save. Name is required. No and Description accept
 * null.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;


    /// <summary>
    /// A notice of one user (UserGUID) in one tenant (PrincipalGUID); SELLARIONotice maps Name to Title.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6organizerModel", Name="tblNotice")]
    public class tblNotice : EntityObject {
        /// <summary>
        /// Write these fields only through the properties. A direct write is invisible to change
        /// tracking.
        /// </summary>
        private Guid _GUID;
        private string _No;
        private string _Name;
        private string _Description;
        private Guid _PrincipalGUID;
        private Guid _UserGUID;

        /// <summary>
        /// This is the key. The setter reports only a different value, and Entity Framework refuses
        /// a key change on an attached entity that is not newly added.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public Guid GUID {
            get { return this._GUID; }
            set {
                if ((this._GUID != value)) { this.ReportPropertyChanging("GUID"); this._GUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("GUID"); }
            }
        }

        /// <summary>
        /// No is text that may be null, not a number. Ordering by it sorts as strings, so "10"
        /// comes before "9".
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string No {
            get { return this._No; }
            set { this.ReportPropertyChanging("No"); this._No = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("No"); }
        }

        /// <summary>
        /// Assigning null throws from SetValidValue after ReportPropertyChanging has been raised.
        /// The field keeps its old value.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Name {
            get { return this._Name; }
            set { this.ReportPropertyChanging("Name"); this._Name = StructuralObject.SetValidValue(value, false); this.ReportPropertyChanged("Name"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get { return this._Description; }
            set { this.ReportPropertyChanging("Description"); this._Description = StructuralObject.SetValidValue(value, true); this.ReportPropertyChanged("Description"); }
        }

        /// <summary>
        /// Both owner Guids are value types and cannot be null. Each assignment reports a change
        /// even when the value is equal.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid PrincipalGUID {
            get { return this._PrincipalGUID; }
            set { this.ReportPropertyChanging("PrincipalGUID"); this._PrincipalGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("PrincipalGUID"); }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public Guid UserGUID {
            get { return this._UserGUID; }
            set { this.ReportPropertyChanging("UserGUID"); this._UserGUID = StructuralObject.SetValidValue(value); this.ReportPropertyChanged("UserGUID"); }
        }
    }
}
