/*
 * Defines two Entity Framework entity classes for a security model: permissions and permission
 * levels. Each is tied to a tblMandant record, and the two are linked through the
 * tblPermission2Level relationship, which both classes name from opposite roles. Scalar values
 * live in private fields, and every setter runs the same sequence: a partial Changing hook,
 * ReportPropertyChanging, a check through StructuralObject.SetValidValue, ReportPropertyChanged,
 * then a partial Changed hook, so the object context's change tracking sees each edit. Navigation
 * properties keep no state of their own and go through the entity's RelationshipManager by
 * relationship and role name. The static factories set only the required scalars and leave every
 * relationship empty.
 */
namespace Quarevel.SELLARIO.v6.Security.Services
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    #region EDM-Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [SerializableAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="sellario6securityModel", Name="tblPermission")]
    [DataContractAttribute(IsReference=true)]
    public partial class tblPermission : EntityObject
    {
        #region Factory-Method
    
        /// <summary>
        /// Create a new tblPermission object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="permission">Initial value of the Permission property.</param>
        /// <param name="mandantGUID">Initial value of the MandantGUID property.</param>
        /// <param name="permissionOrder">Initial value of the PermissionOrder property.</param>
        public static tblPermission CreatetblPermission(global::System.Guid gUID, global::System.String permission, global::System.Guid mandantGUID, global::System.Int32 permissionOrder)
        {
            // Builds a new, unattached entity and assigns each value through the public setters,
            // so every argument passes the same checks and hooks as a later edit would. A null
            // permission makes the Permission setter throw before anything is returned.
            // Description and all relationships stay unset.
            tblPermission tblPermission = new tblPermission();
            tblPermission.GUID = gUID;
            tblPermission.Permission = permission;
            tblPermission.MandantGUID = mandantGUID;
            tblPermission.PermissionOrder = permissionOrder;
            return tblPermission;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // The whole notification sequence is skipped when the key is unchanged, so writing
                // the same GUID again raises no events. A real change still reports a key edit,
                // and the object context rejects that for an entity it already tracks.
                if (_GUID != value)
                {
                    // Partial hook called before the change is reported; if no other part of this
                    // partial class implements it, the call has no effect.
                    OnGUIDChanging(value);
                    ReportPropertyChanging("GUID");
                    // For a Guid, SetValidValue returns the value as given; there is no null case
                    // to check for a value type.
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                    OnGUIDChanged();
                }
            }
        }
        private global::System.Guid _GUID;
        partial void OnGUIDChanging(global::System.Guid value);
        partial void OnGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Permission
        {
            get
            {
                return _Permission;
            }
            set
            {
                // Unlike the GUID setter, there is no equality check here, so assigning the
                // current value again still sends both change notifications to the tracker.
                OnPermissionChanging(value);
                ReportPropertyChanging("Permission");
                // Passing false marks the value as non-nullable, so null makes SetValidValue throw
                // a ConstraintException. By then the Changing hook and ReportPropertyChanging have
                // already run, while _Permission keeps its old value. An empty string passes,
                // because only null is rejected.
                _Permission = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Permission");
                OnPermissionChanged();
            }
        }
        private global::System.String _Permission;
        partial void OnPermissionChanging(global::System.String value);
        partial void OnPermissionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Passing true allows null, so Description can be cleared. It is the only optional
                // scalar in either class.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnMandantGUIDChanging(value);
                ReportPropertyChanging("MandantGUID");
                // Only the raw id is stored here; this setter does not touch the tblMandant
                // navigation property, which reads its own relationship entry.
                _MandantGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MandantGUID");
                OnMandantGUIDChanged();
            }
        }
        private global::System.Guid _MandantGUID;
        partial void OnMandantGUIDChanging(global::System.Guid value);
        partial void OnMandantGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 PermissionOrder
        {
            get
            {
                return _PermissionOrder;
            }
            set
            {
                OnPermissionOrderChanging(value);
                ReportPropertyChanging("PermissionOrder");
                // Any Int32 is accepted, including negative values and values already used by
                // other permissions; nothing here enforces a range or uniqueness.
                _PermissionOrder = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PermissionOrder");
                OnPermissionOrderChanged();
            }
        }
        private global::System.Int32 _PermissionOrder;
        partial void OnPermissionOrderChanging(global::System.Int32 value);
        partial void OnPermissionOrderChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "tblPermission2Level", "tblPermissionLevel")]
        public EntityCollection<tblPermissionLevel> tblPermissionLevel
        {
            get
            {
                // Returns the live collection for this entity's end of tblPermission2Level, looked
                // up by the qualified relationship name and the target role.
                // tblPermissionLevel.tblPermission names the same relationship from the other
                // role, so the two properties are the two ends of one association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPermissionLevel>("sellario6securityModel.tblPermission2Level", "tblPermissionLevel");
            }
            set
            {
                // A null assignment is ignored and does not clear the relationship; remove items
                // through the collection instead. A non-null collection goes to
                // InitializeRelatedCollection, which lets a serializer supply the collection it
                // has built.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPermissionLevel>("sellario6securityModel.tblPermission2Level", "tblPermissionLevel", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblPermission_tblMandant", "tblMandant")]
        public tblMandant tblMandant
        {
            get
            {
                // Reads the Value of the EntityReference for FK_tblPermission_tblMandant. The
                // result is null when no tblMandant is related or it has not been loaded.
                // Assigning null in the setter below removes the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermission_tblMandant", "tblMandant").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermission_tblMandant", "tblMandant").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblMandant> tblMandantReference
        {
            get
            {
                // Exposes the EntityReference itself, for example to call Load or check IsLoaded,
                // which the tblMandant property hides behind Value. Browsable(false) keeps it out
                // of property grids.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermission_tblMandant", "tblMandant");
            }
            set
            {
                // As with the collection setter, null is ignored, so the existing reference stays
                // in place. Clear the relationship by setting tblMandant to null instead.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermission_tblMandant", "tblMandant", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [SerializableAttribute()]
    [EdmEntityTypeAttribute(NamespaceName="sellario6securityModel", Name="tblPermissionLevel")]
    [DataContractAttribute(IsReference=true)]
    public partial class tblPermissionLevel : EntityObject
    {
        #region Factory-Method
    
        /// <summary>
        /// Create a new tblPermissionLevel object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="permissionLevel">Initial value of the PermissionLevel property.</param>
        /// <param name="mandantGUID">Initial value of the MandantGUID property.</param>
        public static tblPermissionLevel CreatetblPermissionLevel(global::System.Guid gUID, global::System.String permissionLevel, global::System.Guid mandantGUID)
        {
            // Same approach as CreatetblPermission with three required values. A null
            // permissionLevel throws in its setter, and Description, the security references and
            // the permissions start empty.
            tblPermissionLevel tblPermissionLevel = new tblPermissionLevel();
            tblPermissionLevel.GUID = gUID;
            tblPermissionLevel.PermissionLevel = permissionLevel;
            tblPermissionLevel.MandantGUID = mandantGUID;
            return tblPermissionLevel;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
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
                // The key guard works as in tblPermission: the same GUID raises no events, and a
                // different one is reported as a key change.
                if (_GUID != value)
                {
                    OnGUIDChanging(value);
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                    OnGUIDChanged();
                }
            }
        }
        private global::System.Guid _GUID;
        partial void OnGUIDChanging(global::System.Guid value);
        partial void OnGUIDChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String PermissionLevel
        {
            get
            {
                return _PermissionLevel;
            }
            set
            {
                OnPermissionLevelChanging(value);
                ReportPropertyChanging("PermissionLevel");
                // Passing false makes this value required: null throws a ConstraintException after
                // the changing notification, while an empty string is stored.
                _PermissionLevel = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PermissionLevel");
                OnPermissionLevelChanged();
            }
        }
        private global::System.String _PermissionLevel;
        partial void OnPermissionLevelChanging(global::System.String value);
        partial void OnPermissionLevelChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                // Nullable, so assigning null stores null and still raises both change
                // notifications.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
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
                OnMandantGUIDChanging(value);
                ReportPropertyChanging("MandantGUID");
                // Stores the tenant id only; the tblMandant reference below is kept by the
                // relationship manager and is not updated by this setter.
                _MandantGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("MandantGUID");
                OnMandantGUIDChanged();
            }
        }
        private global::System.Guid _MandantGUID;
        partial void OnMandantGUIDChanging(global::System.Guid value);
        partial void OnMandantGUIDChanged();

        #endregion
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [SoapIgnoreAttribute()]
        [XmlIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblSecurityReference_tblPermissionLevel", "tblSecurityReference")]
        public EntityCollection<tblSecurityReference> tblSecurityReference
        {
            get
            {
                // Collection end of FK_tblSecurityReference_tblPermissionLevel. tblPermission has
                // no such property, so a permission reaches security references only through its
                // levels.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblPermissionLevel", "tblSecurityReference");
            }
            set
            {
                // Null is ignored here too; a non-null collection is attached through
                // InitializeRelatedCollection under the same relationship and role names as the
                // getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSecurityReference>("sellario6securityModel.FK_tblSecurityReference_tblPermissionLevel", "tblSecurityReference", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "tblPermission2Level", "tblPermission")]
        public EntityCollection<tblPermission> tblPermission
        {
            get
            {
                // The other end of tblPermission2Level, matching tblPermission.tblPermissionLevel;
                // both use the relationship name sellario6securityModel.tblPermission2Level and
                // differ only in the role they ask for.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblPermission>("sellario6securityModel.tblPermission2Level", "tblPermission");
            }
            set
            {
                // A null assignment leaves the current permissions in place; only a non-null
                // collection is handed to the relationship manager.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblPermission>("sellario6securityModel.tblPermission2Level", "tblPermission", value);
                }
            }
        }
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6securityModel", "FK_tblPermissionLevel_tblMandant", "tblMandant")]
        public tblMandant tblMandant
        {
            get
            {
                // Uses FK_tblPermissionLevel_tblMandant, a different association from the one in
                // tblPermission. A level and its linked permissions can therefore point at
                // different tblMandant records, and nothing here checks that they match.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblMandant").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblMandant").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblMandant> tblMandantReference
        {
            get
            {
                // Returns the EntityReference behind tblMandant, for explicit loading or for
                // setting the related key, without resolving Value.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblMandant");
            }
            set
            {
                // Null is ignored; a non-null reference goes to InitializeRelatedReference under
                // the same relationship and role as the getter.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblMandant>("sellario6securityModel.FK_tblPermissionLevel_tblMandant", "tblMandant", value);
                }
            }
        }

        #endregion
    }

    #endregion
    
}
