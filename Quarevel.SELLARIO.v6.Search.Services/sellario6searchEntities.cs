/*
 * Entity Framework object context over the search database. It is given a ready EntityConnection
 * and binds it to the entity container named sellario6searchEntities. It then exposes the
 * tblSearch and tblSearchTaxonomy entity sets as queryable ObjectSets.
 * SELLARIOSearchContext.GetContext builds that connection from its static Server and Database
 * values.
 */
namespace Quarevel.SELLARIO.v6.Search.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;

    /// <summary>
    /// The object context of the search database: one entry per content item and its categories.
    /// </summary>
    public class sellario6searchEntities : ObjectContext {
        private ObjectSet<tblSearch> _tblSearch;
        private ObjectSet<tblSearchTaxonomy> _tblSearchTaxonomy;

        /// <summary>
        /// Initialize a new sellario6searchEntities object.
        /// </summary>
        public sellario6searchEntities(EntityConnection connection) :
                base(connection, "sellario6searchEntities") {
            // With lazy loading on, related objects load on first access of a navigation property,
            // so the context must still be open at that moment.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblSearch> tblSearch {
            get {
                // Each set is created on first read and cached for the life of this context, so
                // later reads return the same ObjectSet. The string must equal the entity set name
                // in the model's container.
                if ((this._tblSearch == null)) {
                    this._tblSearch = base.CreateObjectSet<tblSearch>("tblSearch");
                }
                return this._tblSearch;
            }
        }

        public ObjectSet<tblSearchTaxonomy> tblSearchTaxonomy {
            get {
                // Same create-once rule as tblSearch. A second context gets its own ObjectSet
                // instances, so objects loaded in one are not tracked by the other.
                if ((this._tblSearchTaxonomy == null)) {
                    this._tblSearchTaxonomy = base.CreateObjectSet<tblSearchTaxonomy>("tblSearchTaxonomy");
                }
                return this._tblSearchTaxonomy;
            }
        }
    }
}
