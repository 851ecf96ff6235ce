/*
 * Maps one row of the tblLogIns entity in the sellario6securityModel Entity Framework model onto
 * an EntityObject. The row has a GUID key, a login date, required user and mandant GUIDs, three
 * optional GUIDs, and navigation to the related tblMandant and tblUser. Each scalar setter wraps
 * its assignment in ReportPropertyChanging and ReportPropertyChanged so the change tracker and
 * property-change listeners see the edit. Navigation properties keep no fields of their own and go
 * through the RelationshipManager, using association names that must match the model. IsReference
 * on the data contract lets a login serialize alongside its mandant, whose tblLogIns collection
 * points back to it.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    [EdmEntityTypeAttribute(NamespaceName="sellario6securityModel", Name="tblLogIns")]
    [DataContractAttribute(IsReference=true)]
    [Serializable()]
    public partial class tblLogIns : EntityObject {

        /// <summary>
        /// Sets only the four non-nullable properties through their setters, so each assignment
        /// raises change notifications. SystemGUID, ApplicationGUID and AppConfigGUID stay null,
        /// and no relationship is attached. The caller must still add the object to a context for
        /// it to be saved.
        /// </summary>
        public static tblLogIns CreatetblLogIns(global::System.Guid gUID, global::System.DateTime logInDate, global::System.Guid userGUID, global::System.Guid mandantGUID) {
            tblLogIns tblLogIns = new tblLogIns();
            tblLogIns.GUID = gUID;
            tblLogIns.LogInDate = logInDate;
            tblLogIns.UserGUID = userGUID;
            tblLogIns.MandantGUID = mandantGUID;
            return tblLogIns;
        }

        private global::System.Guid _GUID;

        /// <summary>
        /// GUID is the entity key. The equality check makes assigning the current value a no-op
        /// with no change notifications; every other setter in this class reports a change even
        /// when the value is unchanged.
        /// </summary>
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
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }

        private global::System.DateTime _LogInDate;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime LogInDate
        {
            get
            {
                return _LogInDate;
            }
            set
            {
                // Changing and Changed must bracket the store in this order, because the tracker
                // records the original value on Changing and marks the property modified on
                // Changed. Assigning the same date still reports a modification.
                ReportPropertyChanging("LogInDate");
                _LogInDate = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("LogInDate");
            }
        }

        private global::System.Guid _UserGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid UserGUID
        {
            get
            {
                return _UserGUID;
            }
            set
            {
                // Non-nullable Guid, so SetValidValue has no null to reject and simply returns the
                // value.
                ReportPropertyChanging("UserGUID");
                _UserGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("UserGUID");
            }
        }

        private global::System.Guid _MandantGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid MandantGUID
        {
            get
            {
                return _MandantGUID;
            }
            set
            {
                ReportPropertyChanging("MandantGUID");
                _MandantGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MandantGUID");
            }
        }

        /// <summary>
        /// Backing field for an optional column. Null is accepted and saved as a database null,
        /// matching IsNullable=true on the property.
        /// </summary>
        private Nullable<global::System.Guid> _SystemGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> SystemGUID
        {
            get
            {
                return _SystemGUID;
            }
            set
            {
                ReportPropertyChanging("SystemGUID");
                _SystemGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SystemGUID");
            }
        }

        private Nullable<global::System.Guid> _ApplicationGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> ApplicationGUID
        {
            get
            {
                return _ApplicationGUID;
            }
            set
            {
                ReportPropertyChanging("ApplicationGUID");
                _ApplicationGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationGUID");
            }
        }

        private Nullable<global::System.Guid> _AppConfigGUID;

        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                ReportPropertyChanging("AppConfigGUID");
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
    
        /// <summary>
        /// Navigation to the single mandant through the FK_tblLogIns_tblMandant association. The
        /// getter returns the reference's Value, which is null when the related entity isn't loaded
        /// or attached. The setter replaces the related entity in the relationship. XmlIgnore and
        /// SoapIgnore leave it out of XML and SOAP output, while DataMember keeps it in data
        /// contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblLogIns_tblMandant", "tblMandant")]
        public tblMandant tblMandant {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblMandant").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblMandant").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, so callers can call Load or check IsLoaded instead
        /// of reading Value. It is hidden from property browsers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblMandant> tblMandantReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblMandant");
            }
            set {
                // A null assignment is ignored and the existing reference is kept. A non-null
                // reference, such as one rebuilt during deserialization, is wired into this
                // entity's RelationshipManager.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblMandant>("sellario6securityModel.FK_tblLogIns_tblMandant", "tblMandant", value);
                }
            }
        }
    
        /// <summary>
        /// Same pattern as tblMandant, but through the FK_tblLogIns_tblUser association, so the
        /// string names here must stay in step with the model.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblLogIns_tblUser", "tblUser")]
        public tblUser tblUser {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblLogIns_tblUser", "tblUser").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblLogIns_tblUser", "tblUser").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblUser> tblUserReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblUser>("sellario6securityModel.FK_tblLogIns_tblUser", "tblUser");
            }
            set {
                // Null is ignored here for the same reason as in tblMandantReference: only a
                // supplied reference object can be initialized into the relationship.
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblUser>("sellario6securityModel.FK_tblLogIns_tblUser", "tblUser", value);
                }
            }
        }
    }
}
