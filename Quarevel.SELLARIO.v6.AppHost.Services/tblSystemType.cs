/*
 * Entity Framework entity for a system type row of model sellario6farmModel. It holds a Guid key,
 * a required name, an optional description, the owning principal and an IsDefault flag. It also
 * exposes the tblSystem rows of that type through the FK_tblSystem_tblSystemType association,
 * whose collection belongs to the relationship manager. Setters report each change before and
 * after storing it, and the key setter does so only when the value differs.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Types of systems (for example development, test, production) a principal runs.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblSystemType")]
    public class tblSystemType : EntityObject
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
                return _GUID;
            }
            set
            {
                // Same-value key assignments are skipped, avoiding Entity Framework's rejection of
                // key changes on tracked entities.
                if (_GUID != value)
                {
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// Object name
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                // A null name throws a ConstraintException because the column is non-nullable.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// Object description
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
                // Passing true lets Description be cleared to null.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The principal GUID (company or user) that owns this record.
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
                ReportPropertyChanging("PrincipalGUID");
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// Marks the default system type of the principal.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean IsDefault
        {
            get
            {
                return _IsDefault;
            }
            set
            {
                // Only this row's flag is written; no other system type of the same principal is
                // read or reset, so several rows can hold true at once.
                ReportPropertyChanging("IsDefault");
                _IsDefault = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsDefault");
            }
        }
        private global::System.Boolean _IsDefault;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblSystem_tblSystemType", "tblSystem")]
        public EntityCollection<tblSystem> tblSystem
        {
            get
            {
                // The systems of this type, kept by the relationship manager under the association
                // and role names; changes to this collection change which type each tblSystem
                // belongs to.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblSystem>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystem");
            }
            set
            {
                // Null is ignored so the existing collection stays in place; a non-null
                // collection, as deserialization supplies, initializes the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblSystem>("sellario6farmModel.FK_tblSystem_tblSystemType", "tblSystem", value);
                }
            }
        }
        #endregion
    }
}
