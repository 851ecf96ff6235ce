/*
 * Entity class for one row of the search table, mapped by Entity Framework to the tblSearch type
 * of sellario6searchModel through its Edm attributes. Each property keeps a private backing field,
 * and its setter brackets the assignment with ReportPropertyChanging and ReportPropertyChanged.
 * Those reports let the owning context mark the property modified, so SaveChanges writes it. GUID
 * is the entity key, and Description is the only property that may hold null. Serializable and
 * DataContract(IsReference=true) let entries cross service boundaries, with a shared object
 * written once and referenced after that.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;

namespace Quarevel.SELLARIO.v6.Search.Services
{
    /// <summary>
    /// The search entry of a content item; its GUID is the item's GUID.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6searchModel", Name="tblSearch")]
    public class tblSearch : EntityObject
    {
        #region Primitive Properties
        /// <summary>
        /// The Data Contract object identifier.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid GUID
        {
            get
            {
                // Reading a property never involves the change tracker; only setters report.
                return _GUID;
            }
            set
            {
                // The key setter skips equal values, so assigning the same GUID reports nothing.
                // Once the context tracks the entity in a state other than Added, it refuses a
                // different key, so set GUID before adding the entity.
                if (_GUID != value)
                {
                    // Changing must come before the assignment, so the tracker still sees the old
                    // value; Changed follows once the new value is in the field.
                    ReportPropertyChanging("GUID");
                    // For a Guid, SetValidValue passes the value through, and Guid.Empty is
                    // accepted. An entry whose GUID is never set is therefore saved with the empty
                    // Guid.
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        /// <summary>
        /// Backing field; a new tblSearch starts at Guid.Empty here until set or loaded.
        /// </summary>
        private global::System.Guid _GUID;
        /// <summary>
        /// The principal GUID that owns this record.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid PrincipalGUID
        {
            get
            {
                return _PrincipalGUID;
            }
            set
            {
                // Non-key setters report even when the value is unchanged. Assigning the current
                // PrincipalGUID still marks the property modified, and SaveChanges includes it in
                // the update.
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// The form (content type) of the item.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ContentTypeGUID
        {
            get
            {
                return _ContentTypeGUID;
            }
            set
            {
                ReportPropertyChanging("ContentTypeGUID");
                // The column is required, but Guid.Empty passes the check, so an unset
                // ContentTypeGUID is stored as empty rather than rejected.
                _ContentTypeGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ContentTypeGUID");
            }
        }
        private global::System.Guid _ContentTypeGUID;
        /// <summary>
        /// The application configuration of the item.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                ReportPropertyChanging("AppConfigGUID");
                // AppConfigGUID is a plain value; no navigation property or check here ties it to
                // another row.
                _AppConfigGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AppConfigGUID");
            }
        }
        private global::System.Guid _AppConfigGUID;
        /// <summary>
        /// Title of the item
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                ReportPropertyChanging("Title");
                // With isNullable false, SetValidValue throws ConstraintException for null, so
                // Title can never be cleared to null. An empty string passes.
                _Title = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Title");
            }
        }
        private global::System.String _Title;
        /// <summary>
        /// Description of the item
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                // With isNullable true, null is let through, so Description can be cleared.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The user who created the entry.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                ReportPropertyChanging("CreatedBy");
                // CreatedBy is a plain Guid with no relationship to a user entity in this model.
                _CreatedBy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedBy");
            }
        }
        private global::System.Guid _CreatedBy;
        /// <summary>
        /// When the entry was created.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime CreatedAt
        {
            get
            {
                return _CreatedAt;
            }
            set
            {
                ReportPropertyChanging("CreatedAt");
                // A new entry whose CreatedAt is never set keeps DateTime.MinValue, and that value
                // is what SaveChanges sends.
                _CreatedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("CreatedAt");
            }
        }
        private global::System.DateTime _CreatedAt;
        /// <summary>
        /// The user who changed the entry last.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ModifiedBy
        {
            get
            {
                return _ModifiedBy;
            }
            set
            {
                ReportPropertyChanging("ModifiedBy");
                // Nothing in this class updates ModifiedBy or ModifiedAt when other properties
                // change; they change only through their own setters.
                _ModifiedBy = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifiedBy");
            }
        }
        private global::System.Guid _ModifiedBy;
        /// <summary>
        /// When the entry was changed last.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.DateTime ModifiedAt
        {
            get
            {
                return _ModifiedAt;
            }
            set
            {
                ReportPropertyChanging("ModifiedAt");
                // Like every non-key setter here, this marks ModifiedAt modified even if the same
                // DateTime is assigned again.
                _ModifiedAt = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ModifiedAt");
            }
        }
        private global::System.DateTime _ModifiedAt;
        #endregion
    }
}
