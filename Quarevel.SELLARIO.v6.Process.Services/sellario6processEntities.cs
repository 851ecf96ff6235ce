/*
 * Gives one ObjectContext over the process database, with a typed ObjectSet for each of its six
 * tables. Callers query and add rows through these sets, then call SaveChanges on the same context
 * to write what it tracks. Because each set belongs to one context, entities read from one context
 * are not tracked by another.
 */
namespace Quarevel.SELLARIO.v6.Process.Services {
    using System.Data.EntityClient;
    using System.Data.Objects;


    /// <summary>
    /// Entity Framework context of the process (workflow) database; MBSv6ProcessContext.GetContext builds it
    /// on the configured server and database. Each entity set is created on first access and then reused.
    /// </summary>
    public class sellario6processEntities : ObjectContext {
        private ObjectSet<tblBusinessProcess> _tblBusinessProcesses;
        private ObjectSet<tblRole> _tblRoles;
        private ObjectSet<tblStep> _tblSteps;
        private ObjectSet<tblConnection> _tblConnections;
        private ObjectSet<tblProcessInstance> _tblProcessInstances;
        private ObjectSet<tblProcessInstanceStep> _tblProcessInstanceSteps;

        /// <summary>
        /// The second argument names the entity container. The set names given to CreateObjectSet
        /// below are resolved within this container.
        /// </summary>
        public sellario6processEntities(EntityConnection connection) : 
                base(connection, "sellario6processEntities") {
            // With lazy loading on, a navigation property loads its related rows the first time it
            // is read. This works only while the context is still undisposed.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblBusinessProcess> tblBusinessProcesses {
            get {
                // Each set is created once per context and cached. The string must equal the
                // entity set name in the container, or CreateObjectSet throws.
                if ((this._tblBusinessProcesses == null)) {
                    this._tblBusinessProcesses = base.CreateObjectSet<tblBusinessProcess>("tblBusinessProcesses");
                }
                return this._tblBusinessProcesses;
            }
        }

        public ObjectSet<tblRole> tblRoles {
            get {
                if ((this._tblRoles == null)) {
                    this._tblRoles = base.CreateObjectSet<tblRole>("tblRoles");
                }
                return this._tblRoles;
            }
        }

        public ObjectSet<tblStep> tblSteps {
            get {
                if ((this._tblSteps == null)) {
                    this._tblSteps = base.CreateObjectSet<tblStep>("tblSteps");
                }
                return this._tblSteps;
            }
        }

        public ObjectSet<tblConnection> tblConnections {
            get {
                if ((this._tblConnections == null)) {
                    this._tblConnections = base.CreateObjectSet<tblConnection>("tblConnections");
                }
                return this._tblConnections;
            }
        }

        public ObjectSet<tblProcessInstance> tblProcessInstances {
            get {
                if ((this._tblProcessInstances == null)) {
                    this._tblProcessInstances = base.CreateObjectSet<tblProcessInstance>("tblProcessInstances");
                }
                return this._tblProcessInstances;
            }
        }

        public ObjectSet<tblProcessInstanceStep> tblProcessInstanceSteps {
            get {
                if ((this._tblProcessInstanceSteps == null)) {
                    this._tblProcessInstanceSteps = base.CreateObjectSet<tblProcessInstanceStep>("tblProcessInstanceSteps");
                }
                return this._tblProcessInstanceSteps;
            }
        }
    }
}
