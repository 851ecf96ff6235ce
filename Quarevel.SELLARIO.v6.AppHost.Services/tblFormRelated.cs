/*
 * An Entity Framework ObjectContext entity whose identity is four Guid values together: FormGUID,
 * RelatedFormGUID, PrincipalGUID and AppConfigGUID. Each scalar setter wraps its assignment in
 * change notifications so the object state manager can track edits. The navigation properties hold
 * no fields of their own. They read and write through the RelationshipManager, looked up by
 * association name and role name: one reference to tblApplicationConfiguration and two separate
 * references to tblForm. The factory method is the only shown path that fills all four key values
 * in one call.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    #region Entities
    
    /// <summary>
    /// DataContract with IsReference=true serializes shared objects once and refers back to them,
    /// so an entity reached twice through the navigation graph does not repeat.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblFormRelated")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblFormRelated : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblFormRelated object.
        /// </summary>
        /// <param name="formGUID">Initial value of the FormGUID property.</param>
        /// <param name="relatedFormGUID">Initial value of the RelatedFormGUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="appConfigGUID">Initial value of the AppConfigGUID property.</param>
        public static tblFormRelated CreatetblFormRelated(global::System.Guid formGUID, global::System.Guid relatedFormGUID, global::System.Guid principalGUID, global::System.Guid appConfigGUID)
        {
            // The new object starts out detached, so assigning the key values here raises no
            // key-change error; it has to be added to a context before it is saved.
            tblFormRelated tblFormRelated = new tblFormRelated();
            tblFormRelated.FormGUID = formGUID;
            tblFormRelated.RelatedFormGUID = relatedFormGUID;
            tblFormRelated.PrincipalGUID = principalGUID;
            tblFormRelated.AppConfigGUID = appConfigGUID;
            return tblFormRelated;
        }

        #endregion

        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty marks this as one of four key parts. Two rows that share FormGUID but
        /// differ in any other key Guid are distinct entities.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid FormGUID
        {
            get
            {
                return _FormGUID;
            }
            set
            {
                // An assignment of an equal Guid skips both notifications, so the property is not
                // marked as modified.
                if (_FormGUID != value)
                {
                    // Changing has to be reported before the field is written and Changed after
                    // it. For a tracked entity whose key is already fixed, this call rejects an
                    // edit to a key member.
                    ReportPropertyChanging("FormGUID");
                    // For a non-nullable Guid, SetValidValue returns the value unchanged.
                    // Guid.Empty is accepted.
                    _FormGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("FormGUID");
                }
            }
        }
        private global::System.Guid _FormGUID;
        
        /// <summary>
        /// The second key part. It follows the same notify-then-assign pattern as FormGUID.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RelatedFormGUID
        {
            get
            {
                return _RelatedFormGUID;
            }
            set
            {
                if (_RelatedFormGUID != value)
                {
                    ReportPropertyChanging("RelatedFormGUID");
                    _RelatedFormGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("RelatedFormGUID");
                }
            }
        }
        private global::System.Guid _RelatedFormGUID;
        
        /// <summary>
        /// The third key part. PrincipalGUID has to be supplied along with the other three to
        /// identify a row.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                if (_PrincipalGUID != value)
                {
                    ReportPropertyChanging("PrincipalGUID");
                    _PrincipalGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PrincipalGUID");
                }
            }
        }
        private global::System.Guid _PrincipalGUID;
        
        /// <summary>
        /// The fourth key part. The tblApplicationConfiguration association below also concerns
        /// this entity, but the shown code does not link it to this value.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                if (_AppConfigGUID != value)
                {
                    ReportPropertyChanging("AppConfigGUID");
                    _AppConfigGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("AppConfigGUID");
                }
            }
        }
        private global::System.Guid _AppConfigGUID;

        #endregion

        #region Navigation Properties
        
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this entity graph out of XML and SOAP serialization, while
        /// DataMember still includes it for data contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblFormRelated_fk3", "tblApplicationConfiguration")]
        public tblApplicationConfiguration tblApplicationConfiguration
        {
            get
            {
                // Value gives the single related entity on the tblFormRelated_fk3 association, or
                // null when the reference holds none.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblFormRelated_fk3", "tblApplicationConfiguration").Value;
            }
            // Assigning null clears the relationship. Assigning an entity replaces whatever entity
            // the reference held before.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblFormRelated_fk3", "tblApplicationConfiguration").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself, for example to call Load or read its EntityKey. It
        /// is hidden from property browsers.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblApplicationConfiguration> tblApplicationConfigurationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblFormRelated_fk3", "tblApplicationConfiguration");
            }
            set
            {
                // A null assignment is ignored and leaves the current reference in place. Only a
                // non-null reference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblApplicationConfiguration>("sellario6farmModel.tblFormRelated_fk3", "tblApplicationConfiguration", value);
                }
            }
        }
        
        /// <summary>
        /// The first of two tblForm references, reached through the association tblFormRelated_fk.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblFormRelated_fk", "tblForm")]
        public tblForm tblForm
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk", "tblForm").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk", "tblForm").Value = value;
            }
        }
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblForm> tblFormReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk", "tblForm");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk", "tblForm", value);
                }
            }
        }
        
        /// <summary>
        /// A second reference to the same entity type, kept apart only by the association name
        /// tblFormRelated_fk2. Using fk instead of fk2 in these strings would read the other form.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnore()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblFormRelated_fk2", "tblForm")]
        public tblForm tblForm1
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk2", "tblForm").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk2", "tblForm").Value = value;
            }
        }
        /// <summary>
        /// The EntityReference for the fk2 association. It is separate from tblFormReference even
        /// though both point at tblForm.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblForm> tblForm1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk2", "tblForm");
            }
            set
            {
                // The same null guard as the other reference setters: a null value leaves the
                // existing fk2 reference untouched.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblForm>("sellario6farmModel.tblFormRelated_fk2", "tblForm", value);
                }
            }
        }

        #endregion
    }
    
    #endregion

}
