/*
 * Entity for one node of a business hierarchy. A node is keyed by GUID and carries an optional
 * ParentGUID, a required business type, name, principal GUID and application GUID, plus optional
 * free-text business model fields. The static factory fills only the required values, and
 * everything else starts out null. Each setter passes its value through
 * StructuralObject.SetValidValue between ReportPropertyChanging and ReportPropertyChanged, so the
 * Entity Framework change tracker sees every write. The string setters pass a flag that decides
 * whether null is accepted. Child tblAssociatedHierarchyType rows are reached through the
 * tblAssociatedHierarchyTypes collection, which is the other end of the reference held by each
 * child.
 */
#pragma warning disable 1591

namespace Quarevel.SELLARIO.v6.Business.Services
{
    using System;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;


    /// <summary>
    /// IsReference=true makes the data contract serializer write a shared instance once and refer
    /// to it afterwards. The two-way link with tblAssociatedHierarchyType forms a cycle that could
    /// not be serialized without it.
    /// </summary>
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    [EdmEntityTypeAttribute(NamespaceName="sellario6businessModel", Name="tblBusinessHierarchy")]
    public class tblBusinessHierarchy : EntityObject
    {
        /// <summary>
        /// Sets only the members that cannot be null; for example, a call with an id, a type, a
        /// name and two GUIDs leaves ParentGUID, SystemGUID and every text field null. A null
        /// businessType or name throws in its setter.
        /// </summary>
        public static tblBusinessHierarchy CreatetblBusinessHierarchy(global::System.Guid gUID, global::System.String businessType, global::System.String name, global::System.Guid principalGUID, global::System.Guid applicationGUID)
        {
            tblBusinessHierarchy tblBusinessHierarchy = new tblBusinessHierarchy();
            tblBusinessHierarchy.GUID = gUID;
            tblBusinessHierarchy.BusinessType = businessType;
            tblBusinessHierarchy.Name = name;
            tblBusinessHierarchy.PrincipalGUID = principalGUID;
            tblBusinessHierarchy.ApplicationGUID = applicationGUID;
            return tblBusinessHierarchy;
        }

    	private global::System.Guid _GUID;
    	/// <summary>
    	/// EntityKeyProperty marks GUID as the identity Entity Framework uses to track the entity,
    	/// so two tracked entities in one context cannot share a value.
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
    			// Equal values are skipped, so assigning the current key to an attached entity
    			// reports no key change, which Entity Framework would reject.
    			if (_GUID != value)
    			{
    				ReportPropertyChanging("GUID");
    				_GUID = StructuralObject.SetValidValue(value);
    				ReportPropertyChanged("GUID");
    			}
    		}
    	}

    	private Nullable<global::System.Guid> _ParentGUID;
    	/// <summary>
    	/// IsNullable=true and the Nullable Guid type allow a node without a parent value;
    	/// SetValidValue passes null through unchanged.
    	/// </summary>
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public Nullable<global::System.Guid> ParentGUID
    	{
    		get
    		{
    			return _ParentGUID;
    		}
    		set
    		{
    			// Unlike the key setter, this setter reports a change on every assignment, even
    			// when the new value equals the old one.
    			ReportPropertyChanging("ParentGUID");
    			_ParentGUID = StructuralObject.SetValidValue(value);
    			ReportPropertyChanged("ParentGUID");
    		}
    	}

    	private global::System.String _BusinessType;
    	/// <summary>
    	/// This column is required, and the setter below enforces that rule in memory as well.
    	/// </summary>
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    	[DataMember()]
    	public global::System.String BusinessType
    	{
    		get
    		{
    			return _BusinessType;
    		}
    		set
    		{
    			ReportPropertyChanging("BusinessType");
    			// The false flag makes SetValidValue throw a ConstraintException when the value is
    			// null, so a missing business type is caught before SaveChanges.
    			_BusinessType = StructuralObject.SetValidValue(value, false);
    			ReportPropertyChanged("BusinessType");
    		}
    	}

    	private global::System.String _Name;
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
    			// Name follows the same rule as BusinessType, so assigning null throws here
    			// instead of at save time.
    			_Name = StructuralObject.SetValidValue(value, false);
    			ReportPropertyChanged("Name");
    		}
    	}

    	private global::System.String _Description;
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
    			// The true flag lets Description be cleared back to null.
    			_Description = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("Description");
    		}
    	}

    	private global::System.Guid _PrincipalGUID;
    	/// <summary>
    	/// A plain Guid cannot be null, so a node built with new rather than the factory still
    	/// carries the default Guid until this is set.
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

    	private Nullable<global::System.Guid> _SystemGUID;
    	/// <summary>
    	/// SystemGUID is optional like ParentGUID, so null is a valid stored value.
    	/// </summary>
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public Nullable<global::System.Guid> SystemGUID
    	{
    		get
    		{
    			return _SystemGUID;
    		}
    		set
    		{
    			ReportPropertyChanging("SystemGUID");
    			_SystemGUID = StructuralObject.SetValidValue(value);
    			ReportPropertyChanged("SystemGUID");
    		}
    	}

    	private global::System.Guid _ApplicationGUID;
    	/// <summary>
    	/// Required like PrincipalGUID; the factory sets it, and the non-nullable type means no
    	/// null check is needed.
    	/// </summary>
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
    			_ApplicationGUID = StructuralObject.SetValidValue(value);
    			ReportPropertyChanged("ApplicationGUID");
    		}
    	}

    	private global::System.String _Owner;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String Owner
    	{
    		get
    		{
    			return _Owner;
    		}
    		set
    		{
    			ReportPropertyChanging("Owner");
    			// Owner and every text property after it accept null through the true flag, so
    			// each of them can be left unset or cleared.
    			_Owner = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("Owner");
    		}
    	}

    	/// <summary>
    	/// Every text property from here to InvestProtection repeats one pattern. A new column
    	/// needs the field, both attributes and a setter whose reported name equals the property
    	/// name, because Entity Framework checks that name against the model.
    	/// </summary>
    	private global::System.String _BusinessJustification;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String BusinessJustification
    	{
    		get
    		{
    			return _BusinessJustification;
    		}
    		set
    		{
    			ReportPropertyChanging("BusinessJustification");
    			// The strings passed to ReportPropertyChanging and ReportPropertyChanged must be
    			// identical; a mismatch leaves the change tracker with a change that was begun but
    			// not completed.
    			_BusinessJustification = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("BusinessJustification");
    		}
    	}

    	private global::System.String _Solutions;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String Solutions
    	{
    		get
    		{
    			return _Solutions;
    		}
    		set
    		{
    			ReportPropertyChanging("Solutions");
    			// SetValidValue with true returns the string as given, so empty and whitespace
    			// text are stored as they are and only the null case is treated specially.
    			_Solutions = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("Solutions");
    		}
    	}

    	private global::System.String _MarketSegments;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String MarketSegments
    	{
    		get
    		{
    			return _MarketSegments;
    		}
    		set
    		{
    			ReportPropertyChanging("MarketSegments");
    			// The DataMember attribute on each of these properties keeps its value in data
    			// contract serialization, whether the value is null or set.
    			_MarketSegments = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("MarketSegments");
    		}
    	}

    	private global::System.String _CustomerSegments;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String CustomerSegments
    	{
    		get
    		{
    			return _CustomerSegments;
    		}
    		set
    		{
    			ReportPropertyChanging("CustomerSegments");
    			// Like the other text fields, this value is not checked against the other
    			// properties; each setter stands alone.
    			_CustomerSegments = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("CustomerSegments");
    		}
    	}

    	private global::System.String _ValueProposition;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String ValueProposition
    	{
    		get
    		{
    			return _ValueProposition;
    		}
    		set
    		{
    			ReportPropertyChanging("ValueProposition");
    			// Every assignment reports a change, including null to null, so the entity can be
    			// marked modified without a different value.
    			_ValueProposition = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("ValueProposition");
    		}
    	}

    	private global::System.String _Channels;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String Channels
    	{
    		get
    		{
    			return _Channels;
    		}
    		set
    		{
    			ReportPropertyChanging("Channels");
    			// As with the other nullable text fields, clearing this value stores null, which
    			// is written to the column as a database null.
    			_Channels = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("Channels");
    		}
    	}

    	private global::System.String _CustomerRelations;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String CustomerRelations
    	{
    		get
    		{
    			return _CustomerRelations;
    		}
    		set
    		{
    			ReportPropertyChanging("CustomerRelations");
    			// This setter follows the same nullable text pattern; the reported names must keep
    			// matching the property name if the property is renamed.
    			_CustomerRelations = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("CustomerRelations");
    		}
    	}

    	private global::System.String _IncomeRevenueStreams;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String IncomeRevenueStreams
    	{
    		get
    		{
    			return _IncomeRevenueStreams;
    		}
    		set
    		{
    			ReportPropertyChanging("IncomeRevenueStreams");
    			// A text field that accepts null, set with the same change notification order as
    			// the others.
    			_IncomeRevenueStreams = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("IncomeRevenueStreams");
    		}
    	}

    	private global::System.String _KeyResources;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String KeyResources
    	{
    		get
    		{
    			return _KeyResources;
    		}
    		set
    		{
    			ReportPropertyChanging("KeyResources");
    			// Null is accepted here through the true flag, like the other business model text
    			// fields.
    			_KeyResources = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("KeyResources");
    		}
    	}

    	private global::System.String _KeyActivitiesProcess;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String KeyActivitiesProcess
    	{
    		get
    		{
    			return _KeyActivitiesProcess;
    		}
    		set
    		{
    			ReportPropertyChanging("KeyActivitiesProcess");
    			// This setter follows the same pattern; nothing here limits length, so any limit
    			// comes from the store when the changes are saved.
    			_KeyActivitiesProcess = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("KeyActivitiesProcess");
    		}
    	}

    	private global::System.String _KeyPartnerships;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String KeyPartnerships
    	{
    		get
    		{
    			return _KeyPartnerships;
    		}
    		set
    		{
    			ReportPropertyChanging("KeyPartnerships");
    			// A text field that accepts null, reported to the change tracker in the same order
    			// as the rest.
    			_KeyPartnerships = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("KeyPartnerships");
    		}
    	}

    	private global::System.String _CostStructure;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String CostStructure
    	{
    		get
    		{
    			return _CostStructure;
    		}
    		set
    		{
    			ReportPropertyChanging("CostStructure");
    			// Null clears the value; no other validation runs in this setter.
    			_CostStructure = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("CostStructure");
    		}
    	}

    	private global::System.String _InvestProtection;
    	[EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    	[DataMember()]
    	public global::System.String InvestProtection
    	{
    		get
    		{
    			return _InvestProtection;
    		}
    		set
    		{
    			ReportPropertyChanging("InvestProtection");
    			// Last of the nullable text fields; the navigation property below holds no field
    			// of its own.
    			_InvestProtection = StructuralObject.SetValidValue(value, true);
    			ReportPropertyChanged("InvestProtection");
    		}
    	}


    	#region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the child collection out of XML and SOAP serialization,
        /// while DataMemberAttribute keeps it in data contract serialization.
        /// </summary>
        [XmlIgnore]
        [SoapIgnore]
    	[DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6businessModel", "FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblAssociatedHierarchyType")]
        public EntityCollection<tblAssociatedHierarchyType> tblAssociatedHierarchyTypes
        {
            get
            {
                // The RelationshipManager creates the collection on demand; with lazy loading
                // enabled on the context, enumerating it on a tracked entity may load the children
                // from the database.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblAssociatedHierarchyType>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblAssociatedHierarchyType");
            }
            set
            {
                // Null is ignored and leaves the current collection in place; a non-null
                // collection is attached as this end of the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblAssociatedHierarchyType>("sellario6businessModel.FK_tblAssociatedHierarchyTypes_tblBusinessHierarchy", "tblAssociatedHierarchyType", value);
                }
            }
        }

    	#endregion

    }
}
#pragma warning restore 1591
