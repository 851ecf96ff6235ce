/*
 * Entity Framework entity for one tblDirectUserPermission row: a key GUID, the owning user's GUID,
 * a numeric permission ID, a permission string and a link to a tblUser. Every scalar setter wraps
 * its assignment between ReportPropertyChanging and ReportPropertyChanged, so a context tracking
 * the object records the edit. The user link has no backing field; it is read and written through
 * the entity's RelationshipManager under the FK_tblDirectUserPermission_tblUser association.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6securityModel", Name="tblDirectUserPermission")]
    public class tblDirectUserPermission : EntityObject {
        /// <summary>
        /// Entity key; unlike the other fields, its setter reports a change only when the value
        /// differs.
        /// </summary>
        private System.Guid _GUID;
        private System.Guid _UserGUID;
        private int _PermissionID;
        private string _Permission;

        /// <summary>
        /// Create a new tblDirectUserPermission object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="userGUID">Initial value of the UserGUID property.</param>
        /// <param name="permissionID">Initial value of the PermissionID property.</param>
        /// <param name="permission">Initial value of the Permission property.</param>
        public static tblDirectUserPermission CreatetblDirectUserPermission(global::System.Guid gUID, global::System.Guid userGUID, int permissionID, string permission) {
            // Goes through the property setters, so each value raises change notifications. A null
            // permission makes the Permission setter throw, so no object is returned.
            return new tblDirectUserPermission() {GUID=gUID, UserGUID=userGUID, PermissionID=permissionID, Permission=permission};
        }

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
                // The equality guard makes reassigning the current key a no-op. Assigning the same
                // Guid twice raises one notification pair, and the second assignment raises none.
                if ((this._GUID != value)) {
                    this.ReportPropertyChanging("GUID");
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
        public global::System.Guid UserGUID {
            get {
                return this._UserGUID;
            }
            set {
                // No equality check here: assigning the value it already holds still raises both
                // notifications, so the tracker is told of a change.
                this.ReportPropertyChanging("UserGUID");
                this._UserGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("UserGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public int PermissionID {
            get {
                return this._PermissionID;
            }
            set {
                this.ReportPropertyChanging("PermissionID");
                this._PermissionID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PermissionID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Permission {
            get {
                return this._Permission;
            }
            set {
                this.ReportPropertyChanging("Permission");
                // The false flag marks the column non-nullable, so passing null throws rather than
                // storing it.
                this._Permission = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Permission");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "FK_tblDirectUserPermission_tblUser", "tblUser")]
        public tblUser tblUser {
            get {
                // Returns the Value of the related reference, which is null when no user is
                // attached. Contexts built by sellario6securityEntities turn lazy loading on, so a
                // read here can load the user on demand.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblUser").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblUser").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<tblUser> tblUserReference {
            get {
                // Exposes the EntityReference itself, so callers can load or inspect the link
                // without going through Value.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblUser");
            }
            set {
                // A null value is skipped and the existing reference is kept. Any other value is
                // handed to InitializeRelatedReference to become this entity's reference for the
                // association.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tblUser>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblUser", value);
                }
            }
        }
    }
}
