/*
 * Maps the tblMandant entity of the sellario6securityModel model: a GUID key, required Name and
 * Domain, optional Description and SecScmdVal. It also exposes collections of groups, logins,
 * permissions, permission levels, security references and users that belong to the mandant. String
 * setters pass a nullability flag to SetValidValue, so a null is rejected for required columns
 * before it reaches the field. Each collection is the many end of an association whose single end
 * sits on the child entity. For example, tblLogIns here and tblLogIns.tblMandant share
 * FK_tblLogIns_tblMandant, so adding a login to this collection sets that login's tblMandant to
 * this object.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="sellario6securityModel", Name="tblMandant")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class tblMandant : EntityObject {

        /// <summary>
        /// Only the key and the two required strings are set; Description and SecScmdVal stay null.
        /// Passing null for name or domain makes the setter throw, so the factory cannot produce a
        /// mandant missing a required column.
        /// </summary>
        public static tblMandant CreatetblMandant(global::System.Guid gUID, global::System.String name, global::System.String domain) {
            tblMandant tblMandant = new tblMandant();
            tblMandant.GUID = gUID;
            tblMandant.Name = name;
            tblMandant.Domain = domain;
            return tblMandant;
        }

        private global::System.Guid _GUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
            }
            set
            {
                // Key guard: assigning the existing GUID raises no notifications. Other setters
                // here report a change even for an equal value.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }

        private global::System.String _Name;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // The false argument marks the column as required, so SetValidValue throws on null
                // instead of storing it. An empty string is not null and passes.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }

        private global::System.String _Description;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // True allows null, so clearing the description stores null and the column is
                // written as a database null.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }

        private global::System.String _Domain;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Domain
        {
            get
            {
                return _Domain;
            }
            set
            {
                ReportPropertyChanging("Domain");
                // Required like Name: null throws, and the previous Domain value stays in the
                // field because the assignment never happens.
                _Domain = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Domain");
            }
        }

        private global::System.String _SecScmdVal;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String SecScmdVal
        {
            get
            {
                return _SecScmdVal;
            }
            set
            {
                ReportPropertyChanging("SecScmdVal");
                // Nullable string stored exactly as given, including null.
                _SecScmdVal = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("SecScmdVal");
            }
        }

        /// <summary>
        /// GetRelatedCollection returns the EntityCollection tracked by this entity's
        /// RelationshipManager for the association, created empty if the relationship has not been
        /// touched. Adding or removing items changes the relationship rather than a local list.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblGroup_tblMandant", "tblGroup")]
        public EntityCollection<tblGroup> tblGroup {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblGroup>("sellario6securityModel.FK_tblGroup_tblMandant", "tblGroup");
            }
            set {
                // A null collection is ignored, so the existing tracked collection stays in place.
                // A non-null one is initialized into the RelationshipManager, for example when a
                // serializer supplies the collection.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblGroup>("sellario6securityModel.FK_tblGroup_tblMandant", "tblGroup", value);
                }
            }
        }
    
        /// <summary>
        /// The many end of FK_tblLogIns_tblMandant, the same association that tblLogIns.tblMandant
        /// reads from the other side. Both ends must keep the identical association name for the
        /// two views to stay in step.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblLogIns_tblMandant", "tblLogIns")]
        public EntityCollection<tblLogIns> tblLogIns {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblLogIns>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblLogIns");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblLogIns>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblLogIns", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblPermission_tblMandant", "tblPermission")]
        public EntityCollection<tblPermission> tblPermission {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPermission>("sellario6securityModel.FK_tblPermission_tblMandant", "tblPermission");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPermission>("sellario6securityModel.FK_tblPermission_tblMandant", "tblPermission", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblPermissionLevel_tblMandant", "tblPermissionLevel")]
        public EntityCollection<tblPermissionLevel> tblPermissionLevel {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPermissionLevel>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblPermissionLevel");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPermissionLevel>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblPermissionLevel", value);
                }
            }
        }
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblSecurityReference_tblMandant", "tblSecurityReference")]
        public EntityCollection<tblSecurityReference> tblSecurityReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblMandant", "tblSecurityReference");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblMandant", "tblSecurityReference", value);
                }
            }
        }
    
        /// <summary>
        /// Users of this mandant through FK_tblUser_tblMandant. Enumerating it shows only users
        /// loaded or attached in the context unless Load is called first.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblUser_tblMandant", "tblUser")]
        public EntityCollection<tblUser> tblUser {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblUser>("sellario6securityModel.FK_tblUser_tblMandant", "tblUser");
            }
            set {
                // Null is skipped as in the other collection setters, so assigning null never
                // clears the users.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblUser>("sellario6securityModel.FK_tblUser_tblMandant", "tblUser", value);
                }
            }
        }
    }
}
