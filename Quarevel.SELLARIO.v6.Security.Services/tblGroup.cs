/*
 * Entity Framework entity for one tblGroup row: a key GUID, a required name, an optional
 * description and the GUID of its mandant. The group also links to one tblMandant and to
 * collections of tblSecurityReference and tblUser. Scalar setters report each edit to the change
 * tracker through ReportPropertyChanging and ReportPropertyChanged. The links have no backing
 * fields and all go through the entity's RelationshipManager, keyed by association name and end
 * role. The reference and the two collections ignore a null assignment.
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
    [EdmEntityType(NamespaceName="sellario6securityModel", Name="tblGroup")]
    public class tblGroup : EntityObject {
        /// <summary>
        /// Entity key; only its setter skips notification when the value is unchanged.
        /// </summary>
        private System.Guid _GUID;
        private string _GroupName;
        /// <summary>
        /// The only field declared nullable in the model, so the factory leaves it unset.
        /// </summary>
        private string _Description;
        /// <summary>
        /// Scalar mandant GUID; the tblMandant link below is a separate property with its own
        /// setter.
        /// </summary>
        private System.Guid _MandantGUID;

        /// <summary>
        /// Create a new tblGroup object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="groupName">Initial value of the GroupName property.</param>
        /// <param name="mandantGUID">Initial value of the MandantGUID property.</param>
        public static tblGroup CreatetblGroup(global::System.Guid gUID, string groupName, global::System.Guid mandantGUID) {
            // Takes only the non-nullable values. For example, CreatetblGroup(g, null, m) throws
            // inside the GroupName setter, because SetValidValue rejects null when its flag is
            // false.
            return new tblGroup() {GUID=gUID, GroupName=groupName, MandantGUID=mandantGUID};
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
                // Reassigning the current key raises no notifications. A different key goes
                // through the usual changing/changed pair.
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
        public string GroupName {
            get {
                return this._GroupName;
            }
            set {
                // Every assignment notifies, even one that repeats the current name.
                this.ReportPropertyChanging("GroupName");
                this._GroupName = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("GroupName");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [DataMember()]
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        public string Description {
            get {
                return this._Description;
            }
            set {
                this.ReportPropertyChanging("Description");
                // The true flag allows null, so clearing the description stores null instead of
                // throwing.
                this._Description = StructuralObject.SetValidValue(value, true);
                this.ReportPropertyChanged("Description");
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
                // Notifies on every assignment. Setting this value does not itself touch the
                // tblMandant link.
                this.ReportPropertyChanging("MandantGUID");
                this._MandantGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("MandantGUID");
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "FK_tblSecurityReference_tblGroup", "tblSecurityReference")]
        public EntityCollection<tblSecurityReference> tblSecurityReference {
            get {
                // Returns the live EntityCollection for FK_tblSecurityReference_tblGroup. Adding
                // or removing through it changes the relationship instead of a copy.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblGroup", "tblSecurityReference");
            }
            set {
                // A null assignment is ignored and the existing collection stays. A non-null one
                // is installed through InitializeRelatedCollection.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblGroup", "tblSecurityReference", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "FK_tblGroup_tblMandant", "tblMandant")]
        public tblMandant tblMandant {
            get {
                // Returns the mandant through the reference's Value. Setting this property writes
                // to that Value and changes the group's relationship to the mandant.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblGroup_tblMandant", "tblMandant").Value;
            }
            set {
                ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblGroup_tblMandant", "tblMandant").Value = value;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMember()]
        public EntityReference<tblMandant> tblMandantReference {
            get {
                // Gives access to the EntityReference itself, for example to load the mandant
                // explicitly.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblGroup_tblMandant", "tblMandant");
            }
            set {
                // A null reference is dropped rather than clearing the link. Only a non-null
                // reference is passed to InitializeRelatedReference.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedReference<tblMandant>("sellario6securityModel.FK_tblGroup_tblMandant", "tblMandant", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore()]
        [SoapIgnore()]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6securityModel", "tblUser2Group", "tblUser")]
        public EntityCollection<tblUser> tblUser {
            get {
                // Users reached through the tblUser2Group association; the collection is shared
                // live with the relationship manager.
                return ((IEntityWithRelationships)(this)).RelationshipManager.GetRelatedCollection<tblUser>("sellario6securityModel.tblUser2Group", "tblUser");
            }
            set {
                // Same null rule as the other collection: null leaves the current user collection
                // in place.
                if ((value != null)) {
                    ((IEntityWithRelationships)(this)).RelationshipManager.InitializeRelatedCollection<tblUser>("sellario6securityModel.tblUser2Group", "tblUser", value);
                }
            }
        }
    }
}
