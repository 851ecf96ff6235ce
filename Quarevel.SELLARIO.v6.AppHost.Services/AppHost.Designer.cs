namespace Quarevel.SELLARIO.v6.AppHost.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public partial class sellario6farmEntities : ObjectContext {
        #region Constructors
        
        /// <summary>
        /// Initializes a new sellario6farmEntities object using the connection string found in the 'sellario6farmEntities' section of the application configuration file.
        /// </summary>
        public sellario6farmEntities() : 
                base("name=sellario6farmEntities", "sellario6farmEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        
        /// <summary>
        /// Initialize a new sellario6farmEntities object.
        /// </summary>
        public sellario6farmEntities(string connectionString) : 
                base(connectionString, "sellario6farmEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        
        /// <summary>
        /// Initialize a new sellario6farmEntities object.
        /// </summary>
        public sellario6farmEntities(EntityConnection connection) : 
                base(connection, "sellario6farmEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
            OnContextCreated();
        }
        #endregion
        #region Partial Methods
        
        partial void OnContextCreated();
        
        #endregion
        #region ObjectSet Properties
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblAppConfigPrincipal> tblAppConfigPrincipal {
            get {
                if ((_tblAppConfigPrincipal == null)) {
                    _tblAppConfigPrincipal = base.CreateObjectSet<tblAppConfigPrincipal>("tblAppConfigPrincipal");
                }
                return _tblAppConfigPrincipal;
            }
        }
        private ObjectSet<tblAppConfigPrincipal> _tblAppConfigPrincipal;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblSystemType> tblSystemType {
            get {
                if ((_tblSystemType == null)) {
                    _tblSystemType = base.CreateObjectSet<tblSystemType>("tblSystemType");
                }
                return _tblSystemType;
            }
        }
        private ObjectSet<tblSystemType> _tblSystemType;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblDeployment> tblDeployment {
            get {
                if ((_tblDeployment == null)) {
                    _tblDeployment = base.CreateObjectSet<tblDeployment>("tblDeployment");
                }
                return _tblDeployment;
            }
        }
        private ObjectSet<tblDeployment> _tblDeployment;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblFormRelated> tblFormRelated {
            get {
                if ((_tblFormRelated == null)) {
                    _tblFormRelated = base.CreateObjectSet<tblFormRelated>("tblFormRelated");
                }
                return _tblFormRelated;
            }
        }
        private ObjectSet<tblFormRelated> _tblFormRelated;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblApplication> tblApplication {
            get {
                if ((_tblApplication == null)) {
                    _tblApplication = base.CreateObjectSet<tblApplication>("tblApplication");
                }
                return _tblApplication;
            }
        }
        private ObjectSet<tblApplication> _tblApplication;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblEdition> tblEdition {
            get {
                if ((_tblEdition == null)) {
                    _tblEdition = base.CreateObjectSet<tblEdition>("tblEdition");
                }
                return _tblEdition;
            }
        }
        private ObjectSet<tblEdition> _tblEdition;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblRelease> tblRelease {
            get {
                if ((_tblRelease == null)) {
                    _tblRelease = base.CreateObjectSet<tblRelease>("tblRelease");
                }
                return _tblRelease;
            }
        }
        private ObjectSet<tblRelease> _tblRelease;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblVersion> tblVersion {
            get {
                if ((_tblVersion == null)) {
                    _tblVersion = base.CreateObjectSet<tblVersion>("tblVersion");
                }
                return _tblVersion;
            }
        }
        private ObjectSet<tblVersion> _tblVersion;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblColumn> tblColumn {
            get {
                if ((_tblColumn == null)) {
                    _tblColumn = base.CreateObjectSet<tblColumn>("tblColumn");
                }
                return _tblColumn;
            }
        }
        private ObjectSet<tblColumn> _tblColumn;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblSystem> tblSystem {
            get {
                if ((_tblSystem == null)) {
                    _tblSystem = base.CreateObjectSet<tblSystem>("tblSystem");
                }
                return _tblSystem;
            }
        }
        private ObjectSet<tblSystem> _tblSystem;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblModul> tblModul {
            get {
                if ((_tblModul == null)) {
                    _tblModul = base.CreateObjectSet<tblModul>("tblModul");
                }
                return _tblModul;
            }
        }
        private ObjectSet<tblModul> _tblModul;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblColumnFormConfig> tblColumnFormConfig {
            get {
                if ((_tblColumnFormConfig == null)) {
                    _tblColumnFormConfig = base.CreateObjectSet<tblColumnFormConfig>("tblColumnFormConfig");
                }
                return _tblColumnFormConfig;
            }
        }
        private ObjectSet<tblColumnFormConfig> _tblColumnFormConfig;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblTaxonomy> tblTaxonomy {
            get {
                if ((_tblTaxonomy == null)) {
                    _tblTaxonomy = base.CreateObjectSet<tblTaxonomy>("tblTaxonomy");
                }
                return _tblTaxonomy;
            }
        }
        private ObjectSet<tblTaxonomy> _tblTaxonomy;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblPredicate> tblPredicate {
            get {
                if ((_tblPredicate == null)) {
                    _tblPredicate = base.CreateObjectSet<tblPredicate>("tblPredicate");
                }
                return _tblPredicate;
            }
        }
        private ObjectSet<tblPredicate> _tblPredicate;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblExtensibleReference> tblExtensibleReference {
            get {
                if ((_tblExtensibleReference == null)) {
                    _tblExtensibleReference = base.CreateObjectSet<tblExtensibleReference>("tblExtensibleReference");
                }
                return _tblExtensibleReference;
            }
        }
        private ObjectSet<tblExtensibleReference> _tblExtensibleReference;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblApplicationConfiguration> tblApplicationConfiguration {
            get {
                if ((_tblApplicationConfiguration == null)) {
                    _tblApplicationConfiguration = base.CreateObjectSet<tblApplicationConfiguration>("tblApplicationConfiguration");
                }
                return _tblApplicationConfiguration;
            }
        }
        private ObjectSet<tblApplicationConfiguration> _tblApplicationConfiguration;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblAppModulFormConfig> tblAppModulFormConfig {
            get {
                if ((_tblAppModulFormConfig == null)) {
                    _tblAppModulFormConfig = base.CreateObjectSet<tblAppModulFormConfig>("tblAppModulFormConfig");
                }
                return _tblAppModulFormConfig;
            }
        }
        private ObjectSet<tblAppModulFormConfig> _tblAppModulFormConfig;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblFavorites> tblFavorites {
            get {
                if ((_tblFavorites == null)) {
                    _tblFavorites = base.CreateObjectSet<tblFavorites>("tblFavorites");
                }
                return _tblFavorites;
            }
        }
        private ObjectSet<tblFavorites> _tblFavorites;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblBackup> tblBackup {
            get {
                if ((_tblBackup == null)) {
                    _tblBackup = base.CreateObjectSet<tblBackup>("tblBackup");
                }
                return _tblBackup;
            }
        }
        private ObjectSet<tblBackup> _tblBackup;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblFarm> tblFarm {
            get {
                if ((_tblFarm == null)) {
                    _tblFarm = base.CreateObjectSet<tblFarm>("tblFarm");
                }
                return _tblFarm;
            }
        }
        private ObjectSet<tblFarm> _tblFarm;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblPropertyBag> tblPropertyBag {
            get {
                if ((_tblPropertyBag == null)) {
                    _tblPropertyBag = base.CreateObjectSet<tblPropertyBag>("tblPropertyBag");
                }
                return _tblPropertyBag;
            }
        }
        private ObjectSet<tblPropertyBag> _tblPropertyBag;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblForm> tblForm {
            get {
                if ((_tblForm == null)) {
                    _tblForm = base.CreateObjectSet<tblForm>("tblForm");
                }
                return _tblForm;
            }
        }
        private ObjectSet<tblForm> _tblForm;
        #endregion
        #region AddTo Methods
        /// <summary>
        /// Deprecated Method for adding a new object to the tblAppConfigPrincipal EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblAppConfigPrincipal(tblAppConfigPrincipal tblAppConfigPrincipal) {
            base.AddObject("tblAppConfigPrincipal", tblAppConfigPrincipal);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblSystemType EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblSystemType(tblSystemType tblSystemType) {
            base.AddObject("tblSystemType", tblSystemType);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblDeployment EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblDeployment(tblDeployment tblDeployment) {
            base.AddObject("tblDeployment", tblDeployment);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblFormRelated EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblFormRelated(tblFormRelated tblFormRelated) {
            base.AddObject("tblFormRelated", tblFormRelated);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblApplication EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblApplication(tblApplication tblApplication) {
            base.AddObject("tblApplication", tblApplication);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblEdition EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblEdition(tblEdition tblEdition) {
            base.AddObject("tblEdition", tblEdition);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblRelease EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblRelease(tblRelease tblRelease) {
            base.AddObject("tblRelease", tblRelease);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblVersion EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblVersion(tblVersion tblVersion) {
            base.AddObject("tblVersion", tblVersion);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblColumn EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblColumn(tblColumn tblColumn) {
            base.AddObject("tblColumn", tblColumn);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblSystem EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblSystem(tblSystem tblSystem) {
            base.AddObject("tblSystem", tblSystem);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblModul EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblModul(tblModul tblModul) {
            base.AddObject("tblModul", tblModul);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblColumnFormConfig EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblColumnFormConfig(tblColumnFormConfig tblColumnFormConfig) {
            base.AddObject("tblColumnFormConfig", tblColumnFormConfig);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblTaxonomy EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblTaxonomy(tblTaxonomy tblTaxonomy) {
            base.AddObject("tblTaxonomy", tblTaxonomy);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblPredicate EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblPredicate(tblPredicate tblPredicate) {
            base.AddObject("tblPredicate", tblPredicate);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblExtensibleReference EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblExtensibleReference(tblExtensibleReference tblExtensibleReference) {
            base.AddObject("tblExtensibleReference", tblExtensibleReference);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblApplicationConfiguration EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblApplicationConfiguration(tblApplicationConfiguration tblApplicationConfiguration) {
            base.AddObject("tblApplicationConfiguration", tblApplicationConfiguration);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblAppModulFormConfig EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblAppModulFormConfig(tblAppModulFormConfig tblAppModulFormConfig) {
            base.AddObject("tblAppModulFormConfig", tblAppModulFormConfig);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblFavorites EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblFavorites(tblFavorites tblFavorites) {
            base.AddObject("tblFavorites", tblFavorites);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblBackup EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblBackup(tblBackup tblBackup) {
            base.AddObject("tblBackup", tblBackup);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblFarm EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblFarm(tblFarm tblFarm) {
            base.AddObject("tblFarm", tblFarm);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblPropertyBag EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblPropertyBag(tblPropertyBag tblPropertyBag) {
            base.AddObject("tblPropertyBag", tblPropertyBag);
        }
        /// <summary>
        /// Deprecated Method for adding a new object to the tblForm EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblForm(tblForm tblForm) {
            base.AddObject("tblForm", tblForm);
        }
        #endregion
    }

    #endregion

    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblAppConfigPrincipal")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tblAppConfigPrincipal : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblAppConfigPrincipal object.
        /// </summary>
        /// <param name="applicationConfigGUID">Initial value of the ApplicationConfigGUID property.</param>
        /// <param name="principalGUID">Initial value of the PrincipalGUID property.</param>
        public static tblAppConfigPrincipal CreatetblAppConfigPrincipal(global::System.Guid applicationConfigGUID, global::System.Guid principalGUID) {
            tblAppConfigPrincipal tblAppConfigPrincipal = new tblAppConfigPrincipal();
            tblAppConfigPrincipal.ApplicationConfigGUID = applicationConfigGUID;
            tblAppConfigPrincipal.PrincipalGUID = principalGUID;
            return tblAppConfigPrincipal;
        }
        #endregion
        #region Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid ApplicationConfigGUID {
            get {
                return _ApplicationConfigGUID;
            }
            set {
                if (_ApplicationConfigGUID != value) {
                    OnApplicationConfigGUIDChanging(value);
                    ReportPropertyChanging("ApplicationConfigGUID");
                    _ApplicationConfigGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("ApplicationConfigGUID");
                    OnApplicationConfigGUIDChanged();
                }
            }
        }
        private global::System.Guid _ApplicationConfigGUID;
        partial void OnApplicationConfigGUIDChanging(global::System.Guid value);
        partial void OnApplicationConfigGUIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid PrincipalGUID {
            get {
                return _PrincipalGUID;
            }
            set {
                if (_PrincipalGUID != value) {
                    OnPrincipalGUIDChanging(value);
                    ReportPropertyChanging("PrincipalGUID");
                    _PrincipalGUID = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("PrincipalGUID");
                    OnPrincipalGUIDChanged();
                }
            }
        }
        private global::System.Guid _PrincipalGUID;
        partial void OnPrincipalGUIDChanging(global::System.Guid value);
        partial void OnPrincipalGUIDChanged();
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblApplicationConfiguration")]
        public tblApplicationConfiguration tblApplicationConfiguration {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblApplicationConfiguration").Value;
            }
            set {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblApplicationConfiguration").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [BrowsableAttribute(false)]
        [DataMemberAttribute()]
        public EntityReference<tblApplicationConfiguration> tblApplicationConfigurationReference {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblApplicationConfiguration");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<tblApplicationConfiguration>("sellario6farmModel.FK_tblAppConfigPrincipal_tblApplicationConfiguration", "tblApplicationConfiguration", value);
                }
            }
        }
        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="sellario6farmModel", Name="tblApplication")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class tblApplication : EntityObject {
        #region Factory Method
        
        /// <summary>
        /// Create a new tblApplication object.
        /// </summary>
        /// <param name="gUID">Initial value of the GUID property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="ownerGUID">Initial value of the OwnerGUID property.</param>
        public static tblApplication CreatetblApplication(global::System.Guid gUID, global::System.String name, global::System.Guid ownerGUID) {
            tblApplication tblApplication = new tblApplication();
            tblApplication.GUID = gUID;
            tblApplication.Name = name;
            tblApplication.OwnerGUID = ownerGUID;
            return tblApplication;
        }
        #endregion
        #region Primitive Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid GUID {
            get {
                return this._GUID;
            }
            set {
                if (this._GUID != value) {
                    OnGUIDChanging(value);
                    this.ReportPropertyChanging("GUID");
                    this._GUID = StructuralObject.SetValidValue(value);
                    this.ReportPropertyChanged("GUID");
                    OnGUIDChanged();
                }
            }
        }
        private global::System.Guid _GUID;
        partial void OnGUIDChanging(global::System.Guid value);
        partial void OnGUIDChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.String Description {
            get {
                return _Description;
            }
            set {
                OnDescriptionChanging(value);
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true);
                ReportPropertyChanged("Description");
                OnDescriptionChanged();
            }
        }
        private global::System.String _Description;
        partial void OnDescriptionChanging(global::System.String value);
        partial void OnDescriptionChanged();
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid OwnerGUID {
            get {
                return _OwnerGUID;
            }
            set {
                OnOwnerGUIDChanging(value);
                ReportPropertyChanging("OwnerGUID");
                _OwnerGUID = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("OwnerGUID");
                OnOwnerGUIDChanged();
            }
        }
        private global::System.Guid _OwnerGUID;
        partial void OnOwnerGUIDChanging(global::System.Guid value);
        partial void OnOwnerGUIDChanged();
        #endregion
        #region Navigation Properties
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "tblModul_fk", "tblModul")]
        public EntityCollection<tblModul> tblModul {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblModul>("sellario6farmModel.tblModul_fk", "tblModul");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblModul>("sellario6farmModel.tblModul_fk", "tblModul", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("sellario6farmModel", "FK_tblApplicationConfiguration_tblApplication", "tblApplicationConfiguration")]
        public EntityCollection<tblApplicationConfiguration> tblApplicationConfiguration {
            get {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplicationConfiguration");
            }
            set {
                if ((value != null)) {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<tblApplicationConfiguration>("sellario6farmModel.FK_tblApplicationConfiguration_tblApplication", "tblApplicationConfiguration", value);
                }
            }
        }
        #endregion
    }

    #endregion

    #region ComplexTypes
    #endregion
}
