/*
 * Entity Framework entity for one tblRelease row: a GUID-keyed release with a name, an owning
 * principal GUID, an integer sequence and an optional description. It also exposes the
 * tblApplicationConfiguration rows linked through FK_tblApplicationConfiguration_tblRelease.
 * Scalar setters bracket each write with change notifications for the object context and validate
 * through StructuralObject.SetValidValue. The factory fills only the required columns.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Helps track releases of applications to update sub configurations as needed.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblRelease")]
    public class tblRelease : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblRelease object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="sequence">Initial value of the Sequence property.</param>
        public static tblRelease CreatetblRelease(global::System.Guid gUID, string name, global::System.Guid principalGUID, global::System.Int32 sequence)
        {
            // The initializer runs the public setters, so a null name throws a ConstraintException
            // here. Description is not a parameter and stays null.
            return new tblRelease {
                GUID = gUID, 
                Name = name, 
                PrincipalGUID = principalGUID, 
                Sequence = sequence
            };
        }
        #endregion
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
                // The equality check skips both notifications when the key is reassigned to the
                // value it already has. The other setters in this class always report a change.
                if (_GUID != value)
                {
                    // The changing notice precedes the write so the tracker can note the value
                    // being replaced.
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// Release name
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
                // False as the nullable flag rejects null with a ConstraintException. Empty
                // strings are accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// This column is mapped as nullable and its setter passes true, so null is stored without
        /// error.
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
        /// The principal GUID (company or user) that created this record.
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
        /// The Release sequence (1, 2, 3 ...).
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
                // No range or ordering check is made here. Duplicate, zero or out-of-order
                // sequence numbers are stored as given, so the 1, 2, 3 pattern is not enforced by
                // this setter.
                _Sequence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Sequence");
            }
        }
        private global::System.Int32 _Sequence;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Application Configurations
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "FK_tblApplicationConfiguration_tblRelease", "tblApplicationConfiguration")]
        public System.Data.Objects.DataClasses.EntityCollection<tblApplicationConfiguration> tblApplicationConfiguration
        {
            get
            {
                // Returns the configurations related to this release under the namespace-qualified
                // relationship name. The name and role must match the navigation attribute above
                // for the relationship manager to find the association.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblApplicationConfiguration");
            }
            set
            {
                // Null is ignored, so assigning null leaves the existing collection attached.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblApplicationConfiguration", value);
                }
            }
        }
        #endregion
    }
}
