/*
 * Complex-type class for one row returned by the GetSecurity4Object function import of
 * sellario6securityModel. Its five Guid properties have the same names and types as those of
 * tblSecurityReference. As a ComplexObject it has no entity key, and the context does not track it
 * as an entity, so changing a value here does not update the database on SaveChanges. The setters
 * still bracket each assignment with change reports, in the same way entity setters do.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// One row of the GetSecurity4Object function import: the columns of tblSecurityReference that
    /// procGetSecurity4Object selects (sr.*).
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmComplexType(NamespaceName="sellario6securityModel", Name="GetSecurity4Object_Result")]
    public class GetSecurity4Object_Result : ComplexObject {
        /// <summary>
        /// Every field starts at Guid.Empty until materialization fills it from the matching result
        /// column.
        /// </summary>
        private System.Guid _GUID;
        private System.Guid _MandantGUID;
        private System.Guid _ReferenceGUID;
        private System.Guid _UserGroupGUID;
        private System.Guid _PermissionLevelGUID;

        /// <summary>
        /// GUID is not marked as a key here, so its setter has no equal-value check and reports on
        /// every assignment.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid GUID {
            get {
                return this._GUID;
            }
            set {
                // The Changing report comes before the field is written and the Changed report
                // after it, matching the entity setters.
                this.ReportPropertyChanging("GUID");
                this._GUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("GUID");
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid MandantGUID {
            get {
                return this._MandantGUID;
            }
            set {
                // All five properties are non-nullable; a null column value in a result row cannot
                // be held by a Guid field.
                this.ReportPropertyChanging("MandantGUID");
                this._MandantGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MandantGUID");
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid ReferenceGUID {
            get {
                return this._ReferenceGUID;
            }
            set {
                // Because the names match tblSecurityReference, values can be copied property by
                // property between the two types.
                this.ReportPropertyChanging("ReferenceGUID");
                this._ReferenceGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ReferenceGUID");
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid UserGroupGUID {
            get {
                return this._UserGroupGUID;
            }
            set {
                this.ReportPropertyChanging("UserGroupGUID");
                this._UserGroupGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserGroupGUID");
            }
        }

        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Guid PermissionLevelGUID {
            get {
                return this._PermissionLevelGUID;
            }
            set {
                // The last property of the row; the class defines no method that combines or
                // checks the five values.
                this.ReportPropertyChanging("PermissionLevelGUID");
                this._PermissionLevelGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PermissionLevelGUID");
            }
        }
    }
}
