/*
 * Exposes the content database through an Entity Framework object context with three entity sets:
 * content items, the links between them and their category links. Each set property creates its
 * ObjectSet on first read and keeps it in a field, so later reads on the same context return that
 * same instance. The constructor binds the context to the given connection and to the container
 * named sellario6contentEntities.
 */
namespace Quarevel.SELLARIO.v6.Content.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;

    /// <summary>
    /// The object context of the content database: content items, the links between them and
    /// their categories.
    /// </summary>
    public class sellario6contentEntities : ObjectContext {
        /// <summary>
        /// Each entity set is created on first access and cached here.
        /// </summary>
        private ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent> _tblDynamicContent;
        private ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblReferences> _tblReferences;
        private ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblTaxonomyReference> _tblTaxonomyReference;

        /// <summary>
        /// Initialize a new sellario6contentEntities object.
        /// </summary>
        public sellario6contentEntities(EntityConnection connection) :
                base(connection, "sellario6contentEntities") {
            // With lazy loading on, navigation properties such as an item's references load from
            // the database when first read, so queries need no explicit Include.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent> tblDynamicContent {
            get {
                if ((this._tblDynamicContent == null)) {
                    // The name passed here must match an entity set in the container's model; a
                    // name the model lacks makes CreateObjectSet throw.
                    this._tblDynamicContent = base.CreateObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblDynamicContent>("tblDynamicContent");
                }
                return this._tblDynamicContent;
            }
        }

        public ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblReferences> tblReferences {
            get {
                if ((this._tblReferences == null)) {
                    this._tblReferences = base.CreateObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblReferences>("tblReferences");
                }
                return this._tblReferences;
            }
        }

        public ObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblTaxonomyReference> tblTaxonomyReference {
            get {
                if ((this._tblTaxonomyReference == null)) {
                    // Only the first read of the set creates it; later reads skip this branch and
                    // reuse the cached set.
                    this._tblTaxonomyReference = base.CreateObjectSet<Quarevel.SELLARIO.v6.Content.Services.tblTaxonomyReference>("tblTaxonomyReference");
                }
                return this._tblTaxonomyReference;
            }
        }
    }
}
