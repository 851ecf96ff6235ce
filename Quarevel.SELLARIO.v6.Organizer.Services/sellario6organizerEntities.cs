/*
 * Object context over the organizer database that exposes the item, notice and task tables as
 * ObjectSets for LINQ queries. Whoever calls SELLARIOOrganizerContext.GetContext owns the context
 * and disposes it. The name passed to the base constructor is the default entity container. It
 * must match the container in the csdl, ssdl and msl resources that BuildConnectionString names.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services {
    using System.Data.EntityClient;
    using System.Data.Objects;


    /// <summary>
    /// Entity Framework context of the organizer database; SELLARIOOrganizerContext.GetContext builds it
    /// on the configured server and database. Each entity set is created on first access and then reused.
    /// </summary>
    public class sellario6organizerEntities : ObjectContext {
        private ObjectSet<tblOrganizerItem> _tblOrganizerItem;
        private ObjectSet<tblNotice> _tblNotice;
        private ObjectSet<tblTask> _tblTask;

        public sellario6organizerEntities(EntityConnection connection) : 
                base(connection, "sellario6organizerEntities") {
            // Lazy loading fetches related entities on first access. This works only while the
            // context is open, because the query runs on its connection.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblOrganizerItem> tblOrganizerItem {
            get {
                if ((this._tblOrganizerItem == null)) {
                    // The string is the entity set name in the container. CreateObjectSet throws
                    // if the model has no set by that name.
                    this._tblOrganizerItem = base.CreateObjectSet<tblOrganizerItem>("tblOrganizerItem");
                }
                return this._tblOrganizerItem;
            }
        }

        public ObjectSet<tblNotice> tblNotice {
            get {
                if ((this._tblNotice == null)) {
                    this._tblNotice = base.CreateObjectSet<tblNotice>("tblNotice");
                }
                return this._tblNotice;
            }
        }

        public ObjectSet<tblTask> tblTask {
            get {
                if ((this._tblTask == null)) {
                    this._tblTask = base.CreateObjectSet<tblTask>("tblTask");
                }
                return this._tblTask;
            }
        }
    }
}
