/*
 * Entity Framework object-layer classes for two link tables of the content model, each bound to
 * its conceptual type by EdmEntityType attributes and change-tracked through EntityObject.
 * tblReferences uses a three-GUID composite key, an optional PredicateGUID and two separate
 * navigation ends to tblDynamicContent. tblTaxonomyReference keys on content, taxonomy and table
 * GUIDs, carries a required Name and has one navigation end to tblDynamicContent. Scalar setters
 * notify the tracker before and after storing a value, and navigation properties read and write
 * through the entity's RelationshipManager using association names from the model.
 */
namespace Quarevel.SELLARIO.v6.Content.Services
{
    using System;
    using System.ComponentModel;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="sellario6contentModel", Name="tblReferences")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblReferences : EntityObject
    {
        /// <summary>
        /// Create a new tblReferences object.
        /// </summary>
        /// <param name="leftGUID">Initial value of the LeftGUID property.</param>
        /// <param name="rightGUID">Initial value of the RightGUID property.</param>
        /// <param name="relatedContentTypeGUID">Initial value of the RelatedContentTypeGUID property.</param>
        public static tblReferences CreatetblReferences(global::System.Guid leftGUID, global::System.Guid rightGUID, global::System.Guid relatedContentTypeGUID)
        {
            // Sets only the three non-nullable key GUIDs. PredicateGUID stays null and no
            // navigation end is set, so the returned entity is detached and unrelated until it is
            // added to a context or linked.
            tblReferences tblReferences = new tblReferences();
            tblReferences.LeftGUID = leftGUID;
            tblReferences.RightGUID = rightGUID;
            tblReferences.RelatedContentTypeGUID = relatedContentTypeGUID;
            return tblReferences;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid LeftGUID
        {
            get
            {
                return _LeftGUID;
            }
            set
            {
                // LeftGUID is part of the entity key. The equality check makes reassigning the
                // current value a no-op, so no notification reaches the tracker. A real change is
                // reported as changing, then store, then changed, which lets the tracker see the
                // value both before and after the change.
                if (_LeftGUID != value)
                {
                    this.ReportPropertyChanging("LeftGUID");
                    _LeftGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("LeftGUID");
                }
            }
        }
        private global::System.Guid _LeftGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RightGUID
        {
            get
            {
                return _RightGUID;
            }
            set
            {
                // This uses the same guard and notification order as LeftGUID; RightGUID is the
                // second of the three key parts.
                if (_RightGUID != value)
                {
                    this.ReportPropertyChanging("RightGUID");
                    _RightGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("RightGUID");
                }
            }
        }
        private global::System.Guid _RightGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid RelatedContentTypeGUID
        {
            get
            {
                return _RelatedContentTypeGUID;
            }
            set
            {
                // RelatedContentTypeGUID completes the composite key. Two rows may share both the
                // left and right GUIDs as long as this value differs, so one left/right pair can
                // appear once per related content type.
                if (_RelatedContentTypeGUID != value)
                {
                    this.ReportPropertyChanging("RelatedContentTypeGUID");
                    _RelatedContentTypeGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("RelatedContentTypeGUID");
                }
            }
        }
        private global::System.Guid _RelatedContentTypeGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public Nullable<global::System.Guid> PredicateGUID
        {
            get
            {
                return _PredicateGUID;
            }
            set
            {
                // Unlike the key setters, this one has no equality check. Every assignment, even
                // of the current value or of null, raises both notifications.
                this.ReportPropertyChanging("PredicateGUID");
                _PredicateGUID = StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("PredicateGUID");
            }
        }
        private Nullable<global::System.Guid> _PredicateGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6contentModel", "FK_tblReferences_tblDynamicContent", "tblDynamicContent")]
        public tblDynamicContent tblDynamicContent
        {
            get
            {
                // Reads the Value of the EntityReference for the
                // FK_tblReferences_tblDynamicContent association. The result is null when no
                // related tblDynamicContent is currently attached to this end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent", "tblDynamicContent").Value;
            }
            // Assigning through the reference's Value creates or replaces the relationship in the
            // RelationshipManager, and assigning null removes it.
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent", "tblDynamicContent").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblDynamicContent> tblDynamicContentReference
        {
            get
            {
                // Exposes the EntityReference itself, through which callers can load the related
                // row or read its EntityKey without going through Value. It addresses the same
                // association end as the tblDynamicContent property.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent", "tblDynamicContent");
            }
            set
            {
                // A null assignment is ignored and the current reference stays in place. A
                // non-null reference goes to InitializeRelatedReference, which adopts it as this
                // entity's reference for the association; this is the path used when a serialized
                // entity is rebuilt.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent", "tblDynamicContent", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6contentModel", "FK_tblReferences_tblDynamicContent1", "tblDynamicContent")]
        public tblDynamicContent tblDynamicContent1
        {
            get
            {
                // This is a second, separate association to tblDynamicContent
                // (FK_tblReferences_tblDynamicContent1), so one row can point at two different
                // content rows at once. It behaves like tblDynamicContent above, but every call
                // must use its own association name.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent1", "tblDynamicContent").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent1", "tblDynamicContent").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblDynamicContent> tblDynamicContent1Reference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent1", "tblDynamicContent");
            }
            set
            {
                // Applies the same null-ignoring initialization as tblDynamicContentReference,
                // here for the second association.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblReferences_tblDynamicContent1", "tblDynamicContent", value);
                }
            }
        }
    }
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="sellario6contentModel", Name="tblTaxonomyReference")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class tblTaxonomyReference : EntityObject
    {
        /// <summary>
        /// Create a new tblTaxonomyReference object.
        /// </summary>
        /// <param name="contentGUID">Initial value of the ContentGUID property.</param>
        /// <param name="taxonomyGUID">Initial value of the TaxonomyGUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="tableGUID">Initial value of the TableGUID property.</param>
        public static tblTaxonomyReference CreatetblTaxonomyReference(global::System.Guid contentGUID, global::System.Guid taxonomyGUID, global::System.String name, global::System.Guid tableGUID)
        {
            // Fills the three key GUIDs and Name. Name is assigned through its setter, so passing
            // null throws here rather than at save time.
            tblTaxonomyReference tblTaxonomyReference = new tblTaxonomyReference();
            tblTaxonomyReference.ContentGUID = contentGUID;
            tblTaxonomyReference.TaxonomyGUID = taxonomyGUID;
            tblTaxonomyReference.Name = name;
            tblTaxonomyReference.TableGUID = tableGUID;
            return tblTaxonomyReference;
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ContentGUID
        {
            get
            {
                return _ContentGUID;
            }
            set
            {
                // ContentGUID is one of three key parts, together with TaxonomyGUID and TableGUID;
                // the guard skips notifications when the value is unchanged.
                if (_ContentGUID != value)
                {
                    this.ReportPropertyChanging("ContentGUID");
                    _ContentGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("ContentGUID");
                }
            }
        }
        private global::System.Guid _ContentGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TaxonomyGUID
        {
            get
            {
                return _TaxonomyGUID;
            }
            set
            {
                if (_TaxonomyGUID != value)
                {
                    this.ReportPropertyChanging("TaxonomyGUID");
                    _TaxonomyGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TaxonomyGUID");
                }
            }
        }
        private global::System.Guid _TaxonomyGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                // There is no equality guard, so every assignment raises both notifications.
                // SetValidValue with isNullable false rejects null with a ConstraintException
                // before the field changes but after ReportPropertyChanging has already run; an
                // empty string is accepted.
                this.ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                this.ReportPropertyChanged("Name");
            }
        }
        private global::System.String _Name;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid TableGUID
        {
            get
            {
                return _TableGUID;
            }
            set
            {
                // TableGUID is a key part while Name is not. Two rows with equal content and
                // taxonomy GUIDs that differ only in TableGUID are therefore distinct, while rows
                // that differ only in Name collide.
                if (_TableGUID != value)
                {
                    this.ReportPropertyChanging("TableGUID");
                    _TableGUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("TableGUID");
                }
            }
        }
        private global::System.Guid _TableGUID;
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6contentModel", "FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent")]
        public tblDynamicContent tblDynamicContent
        {
            get
            {
                // This is the only navigation end of this class, over
                // FK_tblTaxonomyReference_tblDynamicContent. It is null when no related
                // tblDynamicContent is attached, and assigning sets or clears the relationship.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblDynamicContent> tblDynamicContentReference
        {
            get
            {
                // Returns the EntityReference on the same association, for explicit loading or
                // access to the key.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent");
            }
            set
            {
                // Null assignments are ignored; a non-null reference is adopted through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblDynamicContent>("sellario6contentModel.FK_tblTaxonomyReference_tblDynamicContent", "tblDynamicContent", value);
                }
            }
        }
    }
}
