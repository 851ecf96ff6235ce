/*
 * Maps one tblForm row of the sellario6farmModel model to an Entity Framework entity that is
 * change tracked, WCF-serializable and linked to four related collections. Scalar setters wrap
 * each write in ReportPropertyChanging and ReportPropertyChanged, and they validate through
 * StructuralObject.SetValidValue, which throws on null only for strings whose column is
 * non-nullable. The factory sets the key and every non-nullable column; Description, DataTemplate,
 * PageLayoutValue and ListTypeValue stay null. The navigation properties keep no fields and read
 * their collections from the relationship manager of the EntityObject base. Two of these are
 * separate tblFormRelated collections reached over two different associations.
 */
using System;
using System.Runtime.Serialization;
using System.Data.Objects.DataClasses;


namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblForm")]
    [DataContract(IsReference=true)]
    [Serializable()]
    public class tblForm : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new tblForm object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        /// <param name="sequence">Initial value of the Sequence property.</param>
        /// <param name="type">Initial value of the Type property.</param>
        /// <param name="displayTitle">Initial value of the DisplayTitle property.</param>
        /// <param name="displayDescription">Initial value of the DisplayDescription property.</param>
        /// <param name="isMarketplace">Initial value of the IsMarketplace property.</param>
        /// <param name="mPKey">Initial value of the MPKey property.</param>
        public static tblForm CreatetblForm(global::System.Guid gUID, global::System.String name, global::System.Guid principalGUID, global::System.Int32 sequence, global::System.String type, global::System.Boolean displayTitle, global::System.Boolean displayDescription, global::System.Boolean isMarketplace, global::System.String mPKey)
        {
            // The object starts detached, so each setter below only stores a field and raises
            // notifications. The required strings name, type and mPKey must be non-null, or the
            // matching setter throws ConstraintException and no form is returned.
            tblForm tblForm = new tblForm();
            tblForm.GUID = gUID;
            tblForm.Name = name;
            tblForm.PrincipalGUID = principalGUID;
            // Sequence is stored as given with no range check, so zero and negative numbers are
            // accepted.
            tblForm.Sequence = sequence;
            tblForm.Type = type;
            // The three Boolean flags cannot be null, so false is stored just as readily as true.
            tblForm.DisplayTitle = displayTitle;
            tblForm.DisplayDescription = displayDescription;
            tblForm.IsMarketplace = isMarketplace;
            tblForm.MPKey = mPKey;
            return tblForm;
        }
        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMember()]
        public global::System.Guid GUID
        {
            get
            {
                return _GUID;
                }
            set
            {
                // Only the key setter compares first. An identical Guid is skipped, so reassigning
                // it on a tracked form does not run into Entity Framework's refusal to change a
                // key.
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // False marks Name as required: a null throws ConstraintException after the
                // changing notice has fired, and the old value stays.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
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
                // Nullable column: true lets null through, as do the DataTemplate, PageLayoutValue
                // and ListTypeValue setters.
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
            }
        }
        private global::System.String _Description;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // An Int32 cannot be null, so SetValidValue returns it unchanged; the change is
                // reported even if the number is the same.
                _Sequence = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Sequence");
            }
        }
        private global::System.Int32 _Sequence;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String Type
        {
            get
            {
                return _Type;
                }
            set
            {
                ReportPropertyChanging("Type");
                // Type and MPKey are the required strings besides Name, so a null for either
                // throws ConstraintException.
                _Type = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Type");
            }
        }
        private global::System.String _Type;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String DataTemplate
        {
            get
            {
                return _DataTemplate;
                }
            set
            {
                ReportPropertyChanging("DataTemplate");
                _DataTemplate = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("DataTemplate");
            }
        }
        private global::System.String _DataTemplate;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String PageLayoutValue
        {
            get
            {
                return _PageLayoutValue;
                }
            set
            {
                ReportPropertyChanging("PageLayoutValue");
                _PageLayoutValue = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("PageLayoutValue");
            }
        }
        private global::System.String _PageLayoutValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMember()]
        public global::System.String ListTypeValue
        {
            get
            {
                return _ListTypeValue;
                }
            set
            {
                ReportPropertyChanging("ListTypeValue");
                // ListTypeValue, like PageLayoutValue, is a nullable free-form string; no check
                // limits it to particular values.
                _ListTypeValue = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("ListTypeValue");
            }
        }
        private global::System.String _ListTypeValue;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean DisplayTitle
        {
            get
            {
                return _DisplayTitle;
                }
            set
            {
                ReportPropertyChanging("DisplayTitle");
                // Booleans go through the value-type overload and are never rejected; the setter
                // still reports a change when the flag is set to its current value.
                _DisplayTitle = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayTitle");
            }
        }
        private global::System.Boolean _DisplayTitle;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean DisplayDescription
        {
            get
            {
                return _DisplayDescription;
                }
            set
            {
                ReportPropertyChanging("DisplayDescription");
                _DisplayDescription = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("DisplayDescription");
            }
        }
        private global::System.Boolean _DisplayDescription;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.Boolean IsMarketplace
        {
            get
            {
                return _IsMarketplace;
                }
            set
            {
                ReportPropertyChanging("IsMarketplace");
                // IsMarketplace is non-nullable in the model, but as a Boolean it always holds a
                // value, false by default when the form is created with new.
                _IsMarketplace = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IsMarketplace");
            }
        }
        private global::System.Boolean _IsMarketplace;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMember()]
        public global::System.String MPKey
        {
            get
            {
                return _MPKey;
                }
            set
            {
                ReportPropertyChanging("MPKey");
                _MPKey = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("MPKey");
            }
        }
        /// <summary>
        /// Stays null until the factory or the setter assigns it.
        /// </summary>
        private global::System.String _MPKey;

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblAppModulFormConfig_fk2", "tblAppModulFormConfig")]
        public EntityCollection<tblAppModulFormConfig> tblAppModulFormConfig
        {
            // Collection for the tblAppModulFormConfig_fk2 association. The relationship and role
            // strings must match the model exactly, or GetRelatedCollection fails at run time.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblAppModulFormConfig>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblAppModulFormConfig");
            }
            set
            {
                // A null value is ignored and the current collection is kept; a non-null one, such
                // as a collection the data contract serializer rebuilt, is handed to
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblAppModulFormConfig>("sellario6farmModel.tblAppModulFormConfig_fk2", "tblAppModulFormConfig", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "FK_tblColumnFormConfig_tblForm", "tblColumnFormConfig")]
        public EntityCollection<tblColumnFormConfig> tblColumnFormConfig
        {
            // XmlSerializer and SOAP formatting skip each navigation collection, while
            // DataMemberAttribute keeps it in the WCF contract; IsReference on the class stops
            // form-to-child back-references from being written repeatedly.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblColumnFormConfig>("sellario6farmModel.FK_tblColumnFormConfig_tblForm", "tblColumnFormConfig");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblColumnFormConfig>("sellario6farmModel.FK_tblColumnFormConfig_tblForm", "tblColumnFormConfig", value);
                }
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblFormRelated_fk", "tblFormRelated")]
        public EntityCollection<tblFormRelated> tblFormRelated
        {
            // First of two tblFormRelated collections; this one follows only the tblFormRelated_fk
            // association.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblFormRelated>("sellario6farmModel.tblFormRelated_fk", "tblFormRelated");
            }
            set
            {
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblFormRelated>("sellario6farmModel.tblFormRelated_fk", "tblFormRelated", value);
                }
            }
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblFormRelated_fk2", "tblFormRelated")]
        public EntityCollection<tblFormRelated> tblFormRelated1
        {
            // Second tblFormRelated collection, over tblFormRelated_fk2. It is separate from
            // tblFormRelated, so an item added here does not appear in the other collection.
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblFormRelated>("sellario6farmModel.tblFormRelated_fk2", "tblFormRelated");
            }
            set
            {
                // Same null rule as the other navigation setters: null leaves the existing
                // collection in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblFormRelated>("sellario6farmModel.tblFormRelated_fk2", "tblFormRelated", value);
                }
            }
        }

        #endregion

    
    }
}
