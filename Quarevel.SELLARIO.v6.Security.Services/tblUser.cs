/*
 * Entity class for one user row of sellario6securityModel. It holds identity and name strings, a
 * MandantGUID, two bool flags, a password string, profile text, two images and three navigation
 * collections. Scalar setters bracket each assignment with change reports so that the owning
 * context marks the property modified. Required strings reject null, while nullable ones accept
 * it. The collections tblGroup, tblLogIns and tblDirectUserPermission come from the relationship
 * manager rather than backing fields. Data-contract serialization carries them, but the XML and
 * SOAP serializers skip them.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DataContract(IsReference=true)]
    [Serializable()]
    [EdmEntityType(NamespaceName="sellario6securityModel", Name="tblUser")]
    public class tblUser : EntityObject {
        /// <summary>
        /// Value-type fields start at their defaults until set or loaded: Guid.Empty for GUID and
        /// MandantGUID, false for both flags, and null for the nullable Guid and DateTime.
        /// </summary>
        private System.Guid _GUID;
        private string _Username;
        private string _Domain;
        private string _FullName;
        private string _FirstName;
        private string _SecondName;
        private string _LastName;
        private System.Guid _MandantGUID;
        private string _EMail;
        private bool _IsFarmAdmin;
        private bool _IsActive;
        private string _Password;
        private string _SecScmdVal;
        private string _AboutMe;
        private System.Nullable<System.Guid> _BusinessHierarchyGUID;
        private string _Position;
        private string _Function;
        private string _BusinessAddress;
        private string _Phone;
        private string _Mobile;
        private string _AccountID;
        private System.Nullable<System.DateTime> _ExpirationDate;
        /// <summary>
        /// The image fields hold byte arrays that may be null; reading them goes through
        /// GetValidValue rather than returning the field directly.
        /// </summary>
        private byte[] _UserImage;
        private byte[] _TitleImage;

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
                // Equal key values are skipped without a report. A tracked user outside the Added
                // state does not accept a different GUID, so set it before adding the entity.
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
        public string Username {
            get {
                return this._Username;
            }
            set {
                this.ReportPropertyChanging("Username");
                // isNullable false makes SetValidValue throw ConstraintException on null, so a
                // user always has a Username string, though it may be empty.
                this._Username = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Username");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string Domain {
            get {
                return this._Domain;
            }
            set {
                this.ReportPropertyChanging("Domain");
                // Domain is required in the same way as Username; null is refused and an empty
                // string is accepted.
                this._Domain = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Domain");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string FullName {
            get {
                return this._FullName;
            }
            set {
                this.ReportPropertyChanging("FullName");
                // FullName is stored on its own and may be null; setting FirstName, SecondName or
                // LastName never changes it.
                this._FullName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("FullName");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string FirstName {
            get {
                return this._FirstName;
            }
            set {
                this.ReportPropertyChanging("FirstName");
                // FirstName is required, so null throws ConstraintException, while SecondName
                // below accepts null.
                this._FirstName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("FirstName");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string SecondName {
            get {
                return this._SecondName;
            }
            set {
                this.ReportPropertyChanging("SecondName");
                // SecondName is nullable, so assigning null clears it without an exception.
                this._SecondName = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SecondName");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string LastName {
            get {
                return this._LastName;
            }
            set {
                this.ReportPropertyChanging("LastName");
                // LastName is required like FirstName; the setter reports even when the same
                // string is assigned again.
                this._LastName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("LastName");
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
                this.ReportPropertyChanging("MandantGUID");
                // MandantGUID is required but accepts Guid.Empty, so a user created without it is
                // saved with the empty Guid.
                this._MandantGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MandantGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public string EMail {
            get {
                return this._EMail;
            }
            set {
                this.ReportPropertyChanging("EMail");
                // EMail is required; null is refused, but nothing here checks the text's format.
                this._EMail = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("EMail");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsFarmAdmin {
            get {
                return this._IsFarmAdmin;
            }
            set {
                this.ReportPropertyChanging("IsFarmAdmin");
                // Bool setters report on every assignment, so setting IsFarmAdmin to its current
                // value still marks it modified.
                this._IsFarmAdmin = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsFarmAdmin");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        public bool IsActive {
            get {
                return this._IsActive;
            }
            set {
                this.ReportPropertyChanging("IsActive");
                // A newly created tblUser holds false here until IsActive is assigned.
                this._IsActive = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Password {
            get {
                return this._Password;
            }
            set {
                this.ReportPropertyChanging("Password");
                // The setter stores the string exactly as given and applies no hashing. Null is
                // accepted.
                this._Password = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Password");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string SecScmdVal {
            get {
                return this._SecScmdVal;
            }
            set {
                this.ReportPropertyChanging("SecScmdVal");
                // SecScmdVal is a nullable string stored as given, with no processing in this
                // class.
                this._SecScmdVal = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("SecScmdVal");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string AboutMe {
            get {
                return this._AboutMe;
            }
            set {
                this.ReportPropertyChanging("AboutMe");
                // AboutMe is free text that may be null; no length check is made here.
                this._AboutMe = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AboutMe");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.Guid> BusinessHierarchyGUID {
            get {
                return this._BusinessHierarchyGUID;
            }
            set {
                this.ReportPropertyChanging("BusinessHierarchyGUID");
                // BusinessHierarchyGUID is a nullable Guid, so null and Guid.Empty are different
                // stored values.
                this._BusinessHierarchyGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("BusinessHierarchyGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Position {
            get {
                return this._Position;
            }
            set {
                this.ReportPropertyChanging("Position");
                // Position, Function, BusinessAddress, Phone and Mobile are all nullable strings
                // with the same reporting setter.
                this._Position = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Position");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Function {
            get {
                return this._Function;
            }
            set {
                this.ReportPropertyChanging("Function");
                this._Function = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Function");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string BusinessAddress {
            get {
                return this._BusinessAddress;
            }
            set {
                this.ReportPropertyChanging("BusinessAddress");
                this._BusinessAddress = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("BusinessAddress");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Phone {
            get {
                return this._Phone;
            }
            set {
                this.ReportPropertyChanging("Phone");
                this._Phone = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Phone");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Mobile {
            get {
                return this._Mobile;
            }
            set {
                this.ReportPropertyChanging("Mobile");
                this._Mobile = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Mobile");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string AccountID {
            get {
                return this._AccountID;
            }
            set {
                this.ReportPropertyChanging("AccountID");
                // AccountID is nullable and stored as given; nothing here ties it to Username or
                // Domain.
                this._AccountID = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("AccountID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public global::System.Nullable<global::System.DateTime> ExpirationDate {
            get {
                return this._ExpirationDate;
            }
            set {
                this.ReportPropertyChanging("ExpirationDate");
                // ExpirationDate is nullable, and null is a valid stored value distinct from
                // DateTime.MinValue.
                this._ExpirationDate = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("ExpirationDate");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public byte[] UserImage {
            get {
                // Changing the returned array's bytes in place calls no setter, so nothing is
                // reported. Assign an array to mark UserImage modified.
                return StructuralObject.GetValidValue(this._UserImage);
            }
            set {
                this.ReportPropertyChanging("UserImage");
                // isNullable true lets null through, so the image can be cleared.
                this._UserImage = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("UserImage");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public byte[] TitleImage {
            get {
                // Same rules as UserImage: in-place edits go unreported, and assigning null clears
                // the image.
                return StructuralObject.GetValidValue(this._TitleImage);
            }
            set {
                this.ReportPropertyChanging("TitleImage");
                this._TitleImage = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("TitleImage");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "tblUser2Group", "tblGroup")]
        public EntityCollection<tblGroup> tblGroup {
            get {
                // The collection is fetched from the relationship manager by association
                // tblUser2Group and target end tblGroup, and both names must match the model. It
                // holds what has been loaded so far; EntityCollection.Load fetches the rest.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tblGroup>("sellario6securityModel.tblUser2Group", "tblGroup");
            }
            set {
                // A null assignment is ignored and leaves the existing collection. A non-null one
                // is installed for the relationship, which lets data-contract deserialization
                // supply the list.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tblGroup>("sellario6securityModel.tblUser2Group", "tblGroup", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "FK_tblLogIns_tblUser", "tblLogIns")]
        public EntityCollection<tblLogIns> tblLogIns {
            get {
                // Same pattern for the FK_tblLogIns_tblUser association: the contents reflect
                // loaded rows only.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tblLogIns>("sellario6securityModel.FK_tblLogIns_tblUser", "tblLogIns");
            }
            set {
                // Null is ignored here as well; only a non-null collection is installed.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tblLogIns>("sellario6securityModel.FK_tblLogIns_tblUser", "tblLogIns", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "FK_tblDirectUserPermission_tblUser", "tblDirectUserPermission")]
        public EntityCollection<tblDirectUserPermission> tblDirectUserPermission {
            get {
                // The direct-permission rows of this user come through the
                // FK_tblDirectUserPermission_tblUser association, keyed by the end name
                // tblDirectUserPermission.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tblDirectUserPermission>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblDirectUserPermission");
            }
            set {
                // As with the other collections, assigning null leaves the relationship's
                // collection unchanged.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tblDirectUserPermission>("sellario6securityModel.FK_tblDirectUserPermission_tblUser", "tblDirectUserPermission", value);
                }
            }
        }
    }
}
