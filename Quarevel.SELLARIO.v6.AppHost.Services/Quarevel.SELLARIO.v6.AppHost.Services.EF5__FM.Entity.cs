/*
 * Maps one application configuration record onto an Entity Framework EntityObject, so that an
 * ObjectContext can materialize, track and save it and DataContract serialization can carry it.
 * Scalar columns live in private backing fields. Every property setter wraps the field write in
 * ReportPropertyChanging and ReportPropertyChanged so the base class can record the change; the
 * key setter does this only when the value actually differs. Navigation properties hold no state
 * of their own: they read and write through the RelationshipManager reached via
 * IEntityWithRelationships, keyed by a qualified relationship name and a target role name. The
 * static factory sets every non-nullable scalar in one call and leaves the nullable ones unset.
 */
using System;
using System.ComponentModel;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;
namespace Quarevel.SELLARIO.v6.AppHost.Services
{
	/// <summary>
	/// Entity for one application configuration row, mapped to the tblApplicationConfiguration type
	/// in the sellario6farmModel conceptual model. The name and namespace in this attribute must match
	/// the model exactly, or the ObjectContext cannot map query results onto this class.
	/// IsReference = true makes DataContract serialization keep object identity, so the cycles
	/// created by navigation properties (a configuration, its principals, and their link back)
	/// serialize instead of recursing without end.
	/// </summary>
	[EdmEntityTypeAttribute (NamespaceName = "sellario6farmModel", Name = "tblApplicationConfiguration")]
	[Serializable()]
	[DataContractAttribute (IsReference = true)]
	public class tblApplicationConfiguration: EntityObject
	{
		/// <summary>
		/// The ObjectContext uses this parameterless constructor when it materializes rows, and the
		/// factory uses it too. Fields start at their defaults: Guids are Guid.Empty, strings and
		/// nullable Guids are null, and flags are false until something sets them.
		/// </summary>
		public tblApplicationConfiguration ()
		{
		}

		/// <summary>
		/// Holds the entity key. Once the ObjectContext tracks the entity, this value is its
		/// identity, so it is expected to stay fixed.
		/// </summary>
		private global::System.Guid _GUID;

		private global::System.String _Name;

		private global::System.String _Description;

		private global::System.Guid _VersionGUID;

		private global::System.Guid _ApplicationGUID;

		private global::System.Guid _OwnerGUID;

		private global::System.Guid _ReleaseGUID;

		private global::System.Guid _EditionGUID;

		private global::System.Guid _SystemGUID;

		/// <summary>
		/// Null means no value is stored, which the IsNullable = true on BasedOnGUID permits.
		/// </summary>
		private Nullable<global::System.Guid> _BasedOnGUID;

		private global::System.String _SeriesType;

		private global::System.String _MasterPageType;

		private Nullable<global::System.Guid> _CustomMasterPage;

		private global::System.String _Audience;

		private global::System.String _CompanySize;
		/// <summary>
		/// These four flags are non-nullable in the model. A row built with the constructor alone
		/// therefore carries false for each until it is assigned.
		/// </summary>
		private bool _IsModulSecurityActive;

		private bool _IsFormSecurityActive;

		private bool _IsItemSecurityActive;

		private bool _IsAutomatedConfiguration;


		/// <summary>
		/// Builds a detached entity with all twelve columns the model marks as non-nullable. The
		/// object initializer runs each property setter in turn, so Name goes through
		/// SetValidValue, and a null name throws before anything is returned. Description,
		/// BasedOnGUID, SeriesType, MasterPageType, CustomMasterPage, Audience and CompanySize stay
		/// null and can be set afterwards. The result is not attached to any context here; it must
		/// be added before saving.
		/// </summary>
		public static tblApplicationConfiguration CreatetblApplicationConfiguration (global::System.Guid gUID, global::System.String name, global::System.Guid versionGUID, global::System.Guid applicationGUID, global::System.Guid ownerGUID, global::System.Guid releaseGUID, global::System.Guid editionGUID, global::System.Guid systemGUID, global::System.Boolean isModulSecurityActive, global::System.Boolean isFormSecurityActive, global::System.Boolean isItemSecurityActive, global::System.Boolean isAutomatedConfiguration)
		{
			tblApplicationConfiguration tblApplicationConfiguration = new tblApplicationConfiguration () {GUID = gUID, Name = name, VersionGUID = versionGUID, ApplicationGUID = applicationGUID, OwnerGUID = ownerGUID, ReleaseGUID = releaseGUID, EditionGUID = editionGUID, SystemGUID = systemGUID, IsModulSecurityActive = isModulSecurityActive, IsFormSecurityActive = isFormSecurityActive, IsItemSecurityActive = isItemSecurityActive, IsAutomatedConfiguration = isAutomatedConfiguration
			};
			return tblApplicationConfiguration;
		}

		/// <summary>
		/// EntityKeyProperty = true makes GUID the key the ObjectContext uses to recognise this
		/// entity and to resolve relationships to it.
		/// </summary>
		[EdmScalarPropertyAttribute (EntityKeyProperty = true, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid GUID {
			get {
				return this._GUID;
			}
			set {
				// The key setter is the only one that compares before reporting. Assigning the
				// value the entity already holds, for example while populating an object that is
				// already tracked, leaves change tracking untouched rather than reporting a key
				// change.
				if (this._GUID != value) {
					// The change must be reported before the field is overwritten so that the base
					// class can still see the original value, and reported as changed only after
					// the write.
					this.ReportPropertyChanging ("GUID");
					// For a Guid, SetValidValue hands the value back unchanged, and Guid.Empty
					// passes as well.
					this._GUID = StructuralObject.SetValidValue (value);
					this.ReportPropertyChanged ("GUID");
				}
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.String Name {
			get {
				return this._Name;
			}
			set {
				// Unlike GUID, this setter reports on every assignment, even when the new name
				// equals the old one.
				this.ReportPropertyChanging ("Name");
				// The false argument marks the column as non-nullable, so a null string throws a
				// ConstraintException here. An empty string is accepted.
				this._Name = StructuralObject.SetValidValue (value, false);
				this.ReportPropertyChanged ("Name");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public global::System.String Description {
			get {
				return this._Description;
			}
			set {
				this.ReportPropertyChanging ("Description");
				// Passing true lets Description be cleared to null without an exception.
				this._Description = StructuralObject.SetValidValue (value, true);
				this.ReportPropertyChanged ("Description");
			}
		}

		/// <summary>
		/// Being a non-nullable Guid, VersionGUID cannot fail validation; Guid.Empty is stored like
		/// any other value.
		/// </summary>
		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid VersionGUID {
			get {
				return this._VersionGUID;
			}
			set {
				this.ReportPropertyChanging ("VersionGUID");
				this._VersionGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("VersionGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid ApplicationGUID {
			get {
				return this._ApplicationGUID;
			}
			set {
				this.ReportPropertyChanging ("ApplicationGUID");
				this._ApplicationGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("ApplicationGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid OwnerGUID {
			get {
				return this._OwnerGUID;
			}
			set {
				this.ReportPropertyChanging ("OwnerGUID");
				this._OwnerGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("OwnerGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid ReleaseGUID {
			get {
				return this._ReleaseGUID;
			}
			set {
				this.ReportPropertyChanging ("ReleaseGUID");
				this._ReleaseGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("ReleaseGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid EditionGUID {
			get {
				return this._EditionGUID;
			}
			set {
				this.ReportPropertyChanging ("EditionGUID");
				this._EditionGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("EditionGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public global::System.Guid SystemGUID {
			get {
				return this._SystemGUID;
			}
			set {
				this.ReportPropertyChanging ("SystemGUID");
				this._SystemGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("SystemGUID");
			}
		}

		/// <summary>
		/// A nullable Guid setter accepts null and keeps it as "no value".
		/// </summary>
		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public Nullable<global::System.Guid> BasedOnGUID {
			get {
				return this._BasedOnGUID;
			}
			set {
				this.ReportPropertyChanging ("BasedOnGUID");
				this._BasedOnGUID = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("BasedOnGUID");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public global::System.String SeriesType {
			get {
				return this._SeriesType;
			}
			set {
				this.ReportPropertyChanging ("SeriesType");
				this._SeriesType = StructuralObject.SetValidValue (value, true);
				this.ReportPropertyChanged ("SeriesType");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public global::System.String MasterPageType {
			get {
				return this._MasterPageType;
			}
			set {
				this.ReportPropertyChanging ("MasterPageType");
				this._MasterPageType = StructuralObject.SetValidValue (value, true);
				this.ReportPropertyChanged ("MasterPageType");
			}
		}

		/// <summary>
		/// Although its name suggests a page, this column stores only an optional Guid; null means
		/// none is set.
		/// </summary>
		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public Nullable<global::System.Guid> CustomMasterPage {
			get {
				return this._CustomMasterPage;
			}
			set {
				this.ReportPropertyChanging ("CustomMasterPage");
				this._CustomMasterPage = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("CustomMasterPage");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public global::System.String Audience {
			get {
				return this._Audience;
			}
			set {
				this.ReportPropertyChanging ("Audience");
				this._Audience = StructuralObject.SetValidValue (value, true);
				this.ReportPropertyChanged ("Audience");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = true)]
		[DataMemberAttribute ()]
		public global::System.String CompanySize {
			get {
				return this._CompanySize;
			}
			set {
				this.ReportPropertyChanging ("CompanySize");
				this._CompanySize = StructuralObject.SetValidValue (value, true);
				this.ReportPropertyChanged ("CompanySize");
			}
		}

		/// <summary>
		/// A bool cannot be null, so SetValidValue returns it unchanged and this setter cannot
		/// throw.
		/// </summary>
		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public bool IsModulSecurityActive {
			get {
				return this._IsModulSecurityActive;
			}
			set {
				this.ReportPropertyChanging ("IsModulSecurityActive");
				this._IsModulSecurityActive = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("IsModulSecurityActive");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public bool IsFormSecurityActive {
			get {
				return this._IsFormSecurityActive;
			}
			set {
				this.ReportPropertyChanging ("IsFormSecurityActive");
				this._IsFormSecurityActive = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("IsFormSecurityActive");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public bool IsItemSecurityActive {
			get {
				return this._IsItemSecurityActive;
			}
			set {
				this.ReportPropertyChanging ("IsItemSecurityActive");
				this._IsItemSecurityActive = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("IsItemSecurityActive");
			}
		}

		[EdmScalarPropertyAttribute (EntityKeyProperty = false, IsNullable = false)]
		[DataMemberAttribute ()]
		public bool IsAutomatedConfiguration {
			get {
				return this._IsAutomatedConfiguration;
			}
			set {
				this.ReportPropertyChanging ("IsAutomatedConfiguration");
				this._IsAutomatedConfiguration = StructuralObject.SetValidValue (value);
				this.ReportPropertyChanged ("IsAutomatedConfiguration");
			}
		}

		
		/// <summary>
		/// XmlIgnore and SoapIgnore keep the XML and SOAP serializers from walking into related
		/// entities. DataMember keeps the collection in DataContract graphs, where the IsReference
		/// setting on the class handles the back links.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblAppConfigPrincipal")]
		public EntityCollection<tblAppConfigPrincipal> tblAppConfigPrincipal {
			get {
				// The relationship name must be namespace-qualified and match the attribute above,
				// and the second argument is the target role. If either string differs from the
				// model, the manager cannot find the relationship.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblAppConfigPrincipal> ("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblAppConfigPrincipal");
			}
			set {
				// A null assignment is ignored, so the collection can never be detached this way.
				// A non-null value is passed to InitializeRelatedCollection, which is meant for a
				// collection created outside the manager, such as one produced by deserialization.
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblAppConfigPrincipal> ("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblAppConfigPrincipal", value);
				}
			}
		}
		
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "FK_tblApplicationConfiguration_tblApplication", "tblApplication")]
		public tblApplication tblApplication {
			get {
				// Value is null when no related row is set or when the reference has not been
				// loaded yet. A tracked entity needs Load on the reference, or an Include in the
				// query, before this returns the application.
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication> ("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplication").Value;
			}
			// Writing Value links this configuration to the given application, and writing null
			// removes the link.
			set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication> ("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplication").Value = value;
			}
		}

		
		/// <summary>
		/// The EntityReference itself exposes Load, IsLoaded and EntityKey. Browsable(false) hides
		/// it from property grids and designers, while DataMember lets the reference travel with
		/// DataContract serialization even when the related entity is not loaded.
		/// </summary>
		[BrowsableAttribute (false)]
		[DataMemberAttribute ()]
		public EntityReference<tblApplication> tblApplicationReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplication> ("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplication");
			}
			set {
				// As with the collections, a null assignment is ignored and a non-null reference
				// is handed to the manager through InitializeRelatedReference.
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblApplication> ("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplication", value);
				}
			}
		}
		
		/// <summary>
		/// Works the same way as tblApplication, but through the release relationship. Its Value
		/// stays null until the release is loaded or assigned.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "FK_tblApplicationConfiguration_tblRelease", "tblRelease")]
		public tblRelease tblRelease {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblRelease> ("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblRelease").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblRelease> ("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblRelease").Value = value;
			}
		}

		
		/// <summary>
		/// Gives direct access to the release reference, for instance to call Load or read its
		/// EntityKey without pulling in the release.
		/// </summary>
		[BrowsableAttribute (false)]
		[DataMemberAttribute ()]
		public EntityReference<tblRelease> tblReleaseReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblRelease> ("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblRelease");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblRelease> ("sellario6farmModel.FK_tblApplicationConfiguration_tblRelease", "tblRelease", value);
				}
			}
		}
		
		/// <summary>
		/// Same pattern again, this time for the version relationship. Reading it on a tracked
		/// entity with nothing loaded returns null rather than querying.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "FK_tblApplicationConfiguration_tblVersion", "tblVersion")]
		public tblVersion tblVersion {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersion> ("sellario6farmModel.FK_tblApplicationConfiguration_tblVersion", "tblVersion").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersion> ("sellario6farmModel.FK_tblApplicationConfiguration_tblVersion", "tblVersion").Value = value;
			}
		}

		
		/// <summary>
		/// Exposes the version EntityReference under the same relationship string as tblVersion, so
		/// both properties always see the same link.
		/// </summary>
		[BrowsableAttribute (false)]
		[DataMemberAttribute ()]
		public EntityReference<tblVersion> tblVersionReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblVersion> ("sellario6farmModel.FK_tblApplicationConfiguration_tblVersion", "tblVersion");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblVersion> ("sellario6farmModel.FK_tblApplicationConfiguration_tblVersion", "tblVersion", value);
				}
			}
		}
		
		/// <summary>
		/// Holds the column form configurations tied to this configuration through
		/// FK_tblColumnFormConfig_tblApplicationConfiguration. An entity that is not tracked only
		/// sees the rows added to this collection in memory.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "FK_tblColumnFormConfig_tblApplicationConfiguration", "tblColumnFormConfig")]
		public EntityCollection<tblColumnFormConfig> tblColumnFormConfig {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblColumnFormConfig> ("sellario6farmModel.FK_tblColumnFormConfig_tblApplicationConfiguration", "tblColumnFormConfig");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblColumnFormConfig> ("sellario6farmModel.FK_tblColumnFormConfig_tblApplicationConfiguration", "tblColumnFormConfig", value);
				}
			}
		}

		
		/// <summary>
		/// This relationship name does not follow the FK_ pattern of the others. The string still
		/// has to match the model exactly, including in the matching tblEditionReference property.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "tblApplicationConfiguration_fk", "tblEdition")]
		public tblEdition tblEdition {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblEdition> ("sellario6farmModel.tblApplicationConfiguration_fk", "tblEdition").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblEdition> ("sellario6farmModel.tblApplicationConfiguration_fk", "tblEdition").Value = value;
			}
		}

		
		/// <summary>
		/// Shares the relationship string and role with tblEdition, so loading through this
		/// reference fills the value that tblEdition returns.
		/// </summary>
		[BrowsableAttribute (false)]
		[DataMemberAttribute ()]
		public EntityReference<tblEdition> tblEditionReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblEdition> ("sellario6farmModel.tblApplicationConfiguration_fk", "tblEdition");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblEdition> ("sellario6farmModel.tblApplicationConfiguration_fk", "tblEdition", value);
				}
			}
		}
		
		/// <summary>
		/// Uses the relationship name ending in _fk2. Both this property and tblSystemReference
		/// must keep the same string.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "tblApplicationConfiguration_fk2", "tblSystem")]
		public tblSystem tblSystem {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystem> ("sellario6farmModel.tblApplicationConfiguration_fk2", "tblSystem").Value;
			}
			set {
				((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystem> ("sellario6farmModel.tblApplicationConfiguration_fk2", "tblSystem").Value = value;
			}
		}

		
		/// <summary>
		/// Exposes the system EntityReference; its Value is the entity that tblSystem returns.
		/// </summary>
		[BrowsableAttribute (false)]
		[DataMemberAttribute ()]
		public EntityReference<tblSystem> tblSystemReference {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblSystem> ("sellario6farmModel.tblApplicationConfiguration_fk2", "tblSystem");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblSystem> ("sellario6farmModel.tblApplicationConfiguration_fk2", "tblSystem", value);
				}
			}
		}
		
		/// <summary>
		/// Holds the deployments related through tblDeployment_fk. Adding a deployment here, on an
		/// attached entity, links it to this configuration when changes are saved.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "tblDeployment_fk", "tblDeployment")]
		public EntityCollection<tblDeployment> tblDeployment {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblDeployment> ("sellario6farmModel.tblDeployment_fk", "tblDeployment");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblDeployment> ("sellario6farmModel.tblDeployment_fk", "tblDeployment", value);
				}
			}
		}
		
		/// <summary>
		/// Uses the relationship name ending in _fk3 with role tblFormRelated; these must match the
		/// model for the collection to resolve.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "tblFormRelated_fk3", "tblFormRelated")]
		public EntityCollection<tblFormRelated> tblFormRelated {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblFormRelated> ("sellario6farmModel.tblFormRelated_fk3", "tblFormRelated");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblFormRelated> ("sellario6farmModel.tblFormRelated_fk3", "tblFormRelated", value);
				}
			}
		}

		
		/// <summary>
		/// Holds the module form configurations linked to this configuration. Like the other
		/// collections it is created lazily by the manager and cannot be cleared by assigning null.
		/// </summary>
		[XmlIgnoreAttribute ()]
		[SoapIgnoreAttribute ()]
		[DataMemberAttribute ()]
		[EdmRelationshipNavigationPropertyAttribute ("sellario6farmModel", "tblAppModulFormConfig_fk", "tblAppModulFormConfig")]
		public EntityCollection<tblAppModulFormConfig> tblAppModulFormConfig {
			get {
				return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblAppModulFormConfig> ("sellario6farmModel.tblAppModulFormConfig_fk", "tblAppModulFormConfig");
			}
			set {
				if ((value != null)) {
					((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblAppModulFormConfig> ("sellario6farmModel.tblAppModulFormConfig_fk", "tblAppModulFormConfig", value);
				}
			}
		}
	}
}
