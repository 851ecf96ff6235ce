/*
 * Entity class for one row of tblSecurityReference in sellario6securityModel: a key GUID plus four
 * required Guid values, with no navigation properties. GetSecurity4Object_Result carries
 * properties of the same names and types as rows of a function import. Setters report each change
 * to the owning context so that SaveChanges writes it. Serializable and
 * DataContract(IsReference=true) allow the row to be passed as a data contract.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6securityModel", Name="tblSecurityReference")]
    public class tblSecurityReference : EntityObject {
        /// <summary>
        /// Guid fields start at Guid.Empty until they are set or loaded from the database.
        /// </summary>
        private System.Guid _GUID;
        private System.Guid _MandantGUID;
        private System.Guid _ReferenceGUID;
        private System.Guid _UserGroupGUID;
        private System.Guid _PermissionLevelGUID;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Guid GUID {
            get {
                return this._GUID;
            }
            set {
                // The key setter skips equal values. Once the entity is tracked in a state other
                // than Added, the context rejects a different GUID, so set it before adding.
                if ((this._GUID != value)) {
                    this.ReportPropertyChanging("GUID");
                    // For Guid values, SetValidValue passes the value through unchanged.
                    this._GUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("GUID");
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid MandantGUID {
            get {
                return this._MandantGUID;
            }
            set {
                // The four non-key values are required but accept Guid.Empty, so an unset
                // MandantGUID is saved as the empty Guid.
                this.ReportPropertyChanging("MandantGUID");
                this._MandantGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MandantGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid ReferenceGUID {
            get {
                return this._ReferenceGUID;
            }
            set {
                // Non-key setters report even an unchanged value, which marks the property
                // modified for the next save.
                this.ReportPropertyChanging("ReferenceGUID");
                this._ReferenceGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ReferenceGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid UserGroupGUID {
            get {
                return this._UserGroupGUID;
            }
            set {
                // UserGroupGUID is a plain value; with no navigation property, a related group is
                // found by querying on it.
                this.ReportPropertyChanging("UserGroupGUID");
                this._UserGroupGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserGroupGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid PermissionLevelGUID {
            get {
                return this._PermissionLevelGUID;
            }
            set {
                // Changing PermissionLevelGUID updates this row in place, and its key GUID stays
                // the same.
                this.ReportPropertyChanging("PermissionLevelGUID");
                this._PermissionLevelGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PermissionLevelGUID");
            }
        }
    }
}
