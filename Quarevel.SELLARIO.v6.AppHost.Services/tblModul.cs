/*
 * Entity Framework entity for one row of the sellario6farmModel tblModul table. The row is a
 * module keyed by a GUID, with a name, a short name, owning principal and application GUIDs, a
 * load sequence, and an optional description and control template. Each scalar setter wraps its
 * write in ReportPropertyChanging and ReportPropertyChanged so the object context's change tracker
 * sees it, and passes the value through StructuralObject.SetValidValue. The navigation properties
 * reach the parent tblApplication and the child tblAppModulFormConfig rows through the entity's
 * RelationshipManager, using relationship and role names that must match the model. DataContract
 * with IsReference keeps shared references intact, so the module-application graph serializes
 * without looping.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// The application modules.
    /// </summary>
    [Serializable]
    [DataContract(IsReference = true)]
    [EdmEntityType(NamespaceName="sellario6farmModel", Name="tblModul")]
    public class tblModul : EntityObject
    {
        #region Factory Method
        /// <summary>
        /// Create a new tblModul object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="applicationGUID">Initial value of the ApplicationGUID property.</param>
        /// <param name="sequence">Initial value of the Sequence property.</param>
        /// <param name="shortName">Initial value of the ShortName property.</param>
        public static tblModul CreatetblModul(global::System.Guid gUID, string name, global::System.Guid principalGUID, global::System.Guid applicationGUID, global::System.Int32 sequence, string shortName)
        {
            // The object initializer goes through each public setter, so validation and change
            // notifications apply here just as they do on later assignments. A null name or
            // shortName therefore throws before the object is returned. Description and
            // ControlTemplate are not parameters and stay null, which their IsNullable=true
            // mapping allows.
            return new tblModul {
                GUID = gUID, 
                Name = name, 
                PrincipalGUID = principalGUID, 
                ApplicationGUID = applicationGUID, 
                Sequence = sequence, 
                ShortName = shortName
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
                // Only the key setter compares first. Assigning the GUID it already holds raises
                // no notifications, while the other setters report a change even when the new
                // value equals the old one.
                if (_GUID != value)
                {
                    // The changing call comes before the field is written so the tracker can
                    // record the old value; the changed call after the write completes the pair.
                    ReportPropertyChanging("GUID");
                    _GUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("GUID");
                }
            }
        }
        private global::System.Guid _GUID;
        /// <summary>
        /// The name of this module.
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
                // Passing false as the nullable flag makes SetValidValue throw a
                // ConstraintException when value is null, matching the IsNullable=false mapping.
                // An empty string is not null and is stored as given.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
        /// <summary>
        /// The interior configuration description for debugging support.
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
                // Passing true lets null through, so assigning null clears the description instead
                // of throwing.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
        /// <summary>
        /// The principal GUID of this application.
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
                // A Guid is a value type and cannot be null, so SetValidValue adds no check here;
                // every Guid value is stored.
                _PrincipalGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PrincipalGUID");
            }
        }
        private global::System.Guid _PrincipalGUID;
        /// <summary>
        /// An application GUID contained in tblApplication.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Guid ApplicationGUID
        {
            get
            {
                return _ApplicationGUID;
            }
            set
            {
                ReportPropertyChanging("ApplicationGUID");
                // The application GUID is written as a plain scalar with the same notification
                // pair; this setter makes no call to the relationship manager used by the
                // tblApplication property below.
                _ApplicationGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ApplicationGUID");
            }
        }
        private global::System.Guid _ApplicationGUID;
        /// <summary>
        /// The sequence in which this modules is initialized.  If 0, then this module is
        /// disabled.  The higher the number or sequence, the later the module will be
        /// loaded.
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
                // Any Int32 is stored, including 0 and negative numbers. No range or uniqueness
                // check happens here, so two modules may share a sequence value.
                _Sequence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Sequence");
            }
        }
        private global::System.Int32 _Sequence;
        /// <summary>
        /// Predefined control template names that may be applied by default.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ControlTemplate
        {
            get
            {
                return _ControlTemplate;
            }
            set
            {
                ReportPropertyChanging("ControlTemplate");
                // Nullable like Description: null is accepted and clears the template name.
                _ControlTemplate = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ControlTemplate");
            }
        }
        private global::System.String _ControlTemplate;
        /// <summary>
        /// The short name to be used in data contract operations.
        /// </summary>
        [EdmScalarProperty(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String ShortName
        {
            get
            {
                return _ShortName;
            }
            set
            {
                ReportPropertyChanging("ShortName");
                // Non-nullable like Name: a null short name throws a ConstraintException, while an
                // empty string passes.
                _ShortName = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("ShortName");
            }
        }
        private global::System.String _ShortName;
        #endregion
        #region Navigation Properties
        /// <summary>
        /// Application Modules
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "tblModul_fk", "tblApplication")]
        public tblApplication tblApplication
        {
            get
            {
                // The relationship name must be namespace-qualified, and the role name must match
                // the EdmRelationshipNavigationProperty attribute above. Value is null when no
                // application is related to this module in the current graph.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication>("sellario6farmModel.tblModul_fk", "tblApplication").Value;
            }
            // Assigning through Value lets the relationship manager update both ends of the
            // association. Assigning null removes the relation.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication>("sellario6farmModel.tblModul_fk", "tblApplication").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference object itself, not just its target, so callers can load it
        /// or read its key. Browsable(false) hides it from property grids.
        /// </summary>
        [Browsable(false)]
        [DataMember()]
        public EntityReference<tblApplication> tblApplicationReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication>("sellario6farmModel.tblModul_fk", "tblApplication");
            }
            set
            {
                // A null assignment is silently ignored and the existing reference stays in place.
                // Only a non-null reference is handed to InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblApplication>("sellario6farmModel.tblModul_fk", "tblApplication", value);
                }
            }
        }
        /// <summary>
        /// XmlIgnore and SoapIgnore keep this collection out of XML and SOAP serialization.
        /// DataMember keeps it in data-contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
        [DataMember()]
        [EdmRelationshipNavigationProperty("sellario6farmModel", "tblAppModulFormConfig_fk3", "tblAppModulFormConfig")]
        public EntityCollection<tblAppModulFormConfig> tblAppModulFormConfig
        {
            get
            {
                // Returns the collection that the relationship manager holds for this role. Adding
                // or removing items on it changes the relationship that the tracker sees.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblAppModulFormConfig>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblAppModulFormConfig");
            }
            set
            {
                // As with the reference setter, null is ignored, so the current collection is not
                // cleared by assigning null.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblAppModulFormConfig>("sellario6farmModel.tblAppModulFormConfig_fk3", "tblAppModulFormConfig", value);
                }
            }
        }
        #endregion
    }
}
