namespace Quarevel.SELLARIO.v6.Security.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Data.Metadata.Edm;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    public class sellario6securityEntities : ObjectContext {
        /// <summary>
        /// Each entity set is created on first access and cached here, so one context always hands
        /// out the same ObjectSet instance for a given set.
        /// </summary>
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblGroup> _tblGroup;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermission> _tblPermission;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermissionLevel> _tblPermissionLevel;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblSecurityReference> _tblSecurityReference;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblMandant> _tblMandant;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblLogIns> _tblLogIns;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblDirectUserPermission> _tblDirectUserPermission;
        private ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblUser> _tblUser;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public sellario6securityEntities() : 
                base("name=sellario6securityEntities", "sellario6securityEntities") {
            // Lazy loading lets navigation properties such as tblUser or tblMandant load their
            // related rows on first read, which needs the context to stay undisposed while they
            // are read.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new sellario6securityEntities object.
        /// </summary>
        public sellario6securityEntities(string connectionString) : 
                base(connectionString, "sellario6securityEntities") {
            // Every constructor sets lazy loading, so the behaviour does not depend on which
            // constructor built the context.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new sellario6securityEntities object.
        /// </summary>
        public sellario6securityEntities(EntityConnection connection) : 
                base(connection, "sellario6securityEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblGroup> tblGroup {
            get {
                if ((this._tblGroup == null)) {
                    // The string must match the entity set name in the model's container; a
                    // mismatch fails only at runtime, when the property is first read.
                    this._tblGroup = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblGroup>("tblGroup");
                }
                return this._tblGroup;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermission> tblPermission {
            get {
                if ((this._tblPermission == null)) {
                    this._tblPermission = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermission>("tblPermission");
                }
                return this._tblPermission;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermissionLevel> tblPermissionLevel {
            get {
                if ((this._tblPermissionLevel == null)) {
                    this._tblPermissionLevel = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblPermissionLevel>("tblPermissionLevel");
                }
                return this._tblPermissionLevel;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblSecurityReference> tblSecurityReference {
            get {
                if ((this._tblSecurityReference == null)) {
                    this._tblSecurityReference = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblSecurityReference>("tblSecurityReference");
                }
                return this._tblSecurityReference;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblMandant> tblMandant {
            get {
                if ((this._tblMandant == null)) {
                    this._tblMandant = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblMandant>("tblMandant");
                }
                return this._tblMandant;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblLogIns> tblLogIns {
            get {
                if ((this._tblLogIns == null)) {
                    this._tblLogIns = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblLogIns>("tblLogIns");
                }
                return this._tblLogIns;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblDirectUserPermission> tblDirectUserPermission {
            get {
                if ((this._tblDirectUserPermission == null)) {
                    this._tblDirectUserPermission = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblDirectUserPermission>("tblDirectUserPermission");
                }
                return this._tblDirectUserPermission;
            }
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblUser> tblUser {
            get {
                if ((this._tblUser == null)) {
                    this._tblUser = base.CreateObjectSet<Quarevel.SELLARIO.v6.Security.Services.tblUser>("tblUser");
                }
                return this._tblUser;
            }
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblGroup EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblGroup(tblGroup tblGroup) {
            // The set name passed here must match the model; the object is only marked as Added
            // and is not written until SaveChanges runs.
            base.AddObject("tblGroup", tblGroup);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblPermission EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblPermission(tblPermission tblPermission) {
            base.AddObject("tblPermission", tblPermission);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblPermissionLevel EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblPermissionLevel(tblPermissionLevel tblPermissionLevel) {
            base.AddObject("tblPermissionLevel", tblPermissionLevel);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblSecurityReference EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblSecurityReference(tblSecurityReference tblSecurityReference) {
            base.AddObject("tblSecurityReference", tblSecurityReference);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblMandant EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblMandant(tblMandant tblMandant) {
            base.AddObject("tblMandant", tblMandant);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblLogIns EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblLogIns(tblLogIns tblLogIns) {
            base.AddObject("tblLogIns", tblLogIns);
        }
        
        /// <summary>
        /// Deprecated Method for adding a new object to the tblDirectUserPermission EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblDirectUserPermission(tblDirectUserPermission tblDirectUserPermission) {
            base.AddObject("tblDirectUserPermission", tblDirectUserPermission);
        }
        
        /// <summary>
        /// Deprecated Method for adding a new object to the tblUser EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblUser(tblUser tblUser) {
            base.AddObject("tblUser", tblUser);
        }
        
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectResult<GetSecurity4Object_Result> GetSecurity4Object(Nullable<global::System.Guid> referenceGUID, Nullable<global::System.Guid> mandantGUID, Nullable<global::System.Guid> userGUID, Nullable<global::System.Int32> permission) {
            // Each nullable argument becomes either a typed value or a typed parameter with no
            // value, so the procedure still receives all four parameters and gets a database null
            // for any that is missing.
            ObjectParameter referenceGUIDParameter;
            if ((referenceGUID.HasValue == true)) {
                referenceGUIDParameter = new ObjectParameter("referenceGUID", referenceGUID);
            }
            else {
                // The type must be given when there is no value, because Entity Framework cannot
                // infer the parameter type from a null.
                referenceGUIDParameter = new ObjectParameter("referenceGUID", typeof(global::System.Guid));
            }
            ObjectParameter mandantGUIDParameter;
            if ((mandantGUID.HasValue == true)) {
                mandantGUIDParameter = new ObjectParameter("mandantGUID", mandantGUID);
            }
            else {
                mandantGUIDParameter = new ObjectParameter("mandantGUID", typeof(global::System.Guid));
            }
            ObjectParameter userGUIDParameter;
            if ((userGUID.HasValue == true)) {
                userGUIDParameter = new ObjectParameter("userGUID", userGUID);
            }
            else {
                userGUIDParameter = new ObjectParameter("userGUID", typeof(global::System.Guid));
            }
            ObjectParameter permissionParameter;
            if ((permission.HasValue == true)) {
                permissionParameter = new ObjectParameter("permission", permission);
            }
            else {
                permissionParameter = new ObjectParameter("permission", typeof(global::System.Int32));
            }
            // The parameter names and their order must match the function import called
            // GetSecurity4Object; the result is read once as the caller enumerates it.
            return base.ExecuteFunction<GetSecurity4Object_Result>("GetSecurity4Object", referenceGUIDParameter, mandantGUIDParameter, userGUIDParameter, permissionParameter);
        }
    }
}
