#pragma warning disable 1591

namespace Quarevel.SELLARIO.v6.Business.Services
{
    using System;
    using System.ComponentModel;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="sellario6businessModel", Name="tblAssociatedHierarchyType")]
    public class tblAssociatedHierarchyType : EntityObject
    {
        /// <summary>
        /// Fills all three required values. Passing null for hierarchyType throws in its setter,
        /// because that setter rejects null.
        /// </summary>
        public static tblAssociatedHierarchyType CreatetblAssociatedHierarchyType(global::System.Guid gUID, global::System.Guid hierarchyGUID, global::System.String hierarchyType)
        {
            tblAssociatedHierarchyType tblAssociatedHierarchyType = new tblAssociatedHierarchyType();
            tblAssociatedHierarchyType.GUID = gUID;
            tblAssociatedHierarchyType.HierarchyGUID = hierarchyGUID;
            tblAssociatedHierarchyType.HierarchyType = hierarchyType;
            return tblAssociatedHierarchyType;
        }

    	private global::System.Guid _GUID;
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
    			// Only the key setter skips equal values; without this check, assigning the
    			// current key to a tracked entity would report a key change, which Entity
    			// Framework refuses.
    			if (_GUID != value)
    			{
    				ReportPropertyChanging("GUID");
    				_GUID = StructuralObject.SetValidValue(value);
    				ReportPropertyChanged("GUID");
    			}
    		}
    	}

    	private global::System.Guid _HierarchyGUID;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[DataMember()]
    	public global::System.Guid HierarchyGUID
    	{
    		get
    		{
    			return _HierarchyGUID;
    		}
    		set
    		{
    			// There is no equality check here, so assigning the same value still reports a
    			// change.
    			ReportPropertyChanging("HierarchyGUID");
    			_HierarchyGUID = StructuralObject.SetValidValue(value);
    			ReportPropertyChanged("HierarchyGUID");
    		}
    	}

    	private global::System.String _HierarchyType;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[DataMember()]
    	public global::System.String HierarchyType
    	{
    		get
    		{
    			return _HierarchyType;
    		}
    		set
    		{
    			ReportPropertyChanging("HierarchyType");
    			// The false flag makes SetValidValue throw a ConstraintException on null instead
    			// of storing it, which matches IsNullable=false above.
    			_HierarchyType = StructuralObject.SetValidValue(value, false);
    			ReportPropertyChanged("HierarchyType");
    		}
    	}


    	#region Navigation Properties
    
        [XmlIgnore]
        [SoapIgnore]
    	[DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6businessModel", "FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy")]
        public tblBusinessHierarchy tblBusinessHierarchy
        {
            get
            {
                // Value holds the related hierarchy once it is loaded or attached; contexts built
                // by sellario6businessEntities enable lazy loading, so reading it on a tracked
                // entity may query the database.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessHierarchy>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessHierarchy>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy").Value = value;
            }
        }
    
    	[BrowsableAttribute(false)]
    	[DataMemberAttribute()]
    	public EntityReference<tblBusinessHierarchy> tblBusinessHierarchyReference
    	{
    		get
    		{
    			return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblBusinessHierarchy>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy");
    		}
    		set
    		{
    			// Null is ignored and keeps the existing reference; a non-null reference is
    			// attached as this end of the relationship.
    			if ((value != null))
    			{
    				((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblBusinessHierarchy>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblBusinessHierarchy", value);
    			}
    		}
    	}

    	#endregion

    }
}
#pragma warning restore 1591
