/*
 * Entity Framework entity for an edition row of model sellario6farmModel. It holds a Guid key, a
 * required name, an optional description, the owning principal and an integer Sequence. It also
 * exposes the application configurations joined to it by the tblApplicationConfiguration_fk
 * association as a collection owned by the relationship manager. Every setter reports the change,
 * stores the value through SetValidValue and reports completion; the key setter does this only
 * when the value differs.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Editions of applications, ordered by Sequence.
    /// </summary>
    [Serializable]
    [DataContract(IsReference=true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblEdition")]
    public class tblEdition : EntityObject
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
                // Equal keys are skipped, so re-assigning the key of a tracked edition does not
                // trip Entity Framework's refusal to modify key members.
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
                // Null is rejected here with a ConstraintException because Name is declared
                // non-nullable; Description below is passed true and accepts null.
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
        /// Order of the edition.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Int32 Sequence
        {
            get
            {
                return _Sequence;
            }
            set
            {
                ReportPropertyChanging("Sequence");
                // Any Int32 is accepted, negative or repeated; this class applies no range or
                // uniqueness check, so ordering depends only on the numbers callers assign.
                _Sequence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Sequence");
            }
        }
        private global::System.Int32 _Sequence;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "tblApplicationConfiguration_fk", "tblApplicationConfiguration")]
        public EntityCollection<tblApplicationConfiguration> tblApplicationConfiguration
        {
            get
            {
                // Returns the collection the relationship manager keeps for this association and
                // role. Adding configurations to it or removing them changes the relationship
                // itself rather than a local list.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.tblApplicationConfiguration_fk", "tblApplicationConfiguration");
            }
            set
            {
                // A null assignment is ignored and the getter keeps returning the manager's
                // collection. A non-null collection, such as one produced by data contract
                // deserialization of this member, is handed to InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.tblApplicationConfiguration_fk", "tblApplicationConfiguration", value);
                }
            }
        }
        #endregion
    }
}
