/*
 * Exposes the tables of the extensible database as six typed entity sets on one Entity Framework
 * ObjectContext. SELLARIOExtensibleDataContext.GetContext passes in an unopened EntityConnection.
 * Callers such as SELLARIOExtensibleDLL and SELLARIOExtensibleInstance query or add rows through
 * the sets and then dispose the context. All sets share the context's change tracking, so one
 * SaveChanges call writes the pending changes made through any of them.
 */
namespace Quarevel.SELLARIO.v6.Extensible.Services {
    using System.Data.EntityClient;
    using System.Data.Objects;


    /// <summary>
    /// Entity Framework context of the extensible database; SELLARIOExtensibleDataContext.GetContext builds it
    /// on the configured server and database. Each entity set is created on first access and then reused.
    /// </summary>
    public class sellario6extensibleEntities : ObjectContext {
        /// <summary>
        /// Each field stays null until its property is first read. From then on, that same
        /// ObjectSet instance is returned for the life of the context.
        /// </summary>
        private ObjectSet<tblExtensibleArtifacts> _tblExtensibleArtifacts;
        private ObjectSet<tblDllBinary> _tblDllBinary;
        private ObjectSet<tblMarketplaceFeature> _tblMarketplaceFeature;
        private ObjectSet<tblSolutionImage> _tblSolutionImage;
        private ObjectSet<tblTemplates> _tblTemplates;
        private ObjectSet<tblFirmwareUpdate> _tblFirmwareUpdate;

        /// <summary>
        /// The second argument is the default entity container name. It must match the container
        /// declared in the csdl metadata that the connection string points to.
        /// </summary>
        public sellario6extensibleEntities(EntityConnection connection) : 
                base(connection, "sellario6extensibleEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblExtensibleArtifacts> tblExtensibleArtifacts {
            get {
                if ((this._tblExtensibleArtifacts == null)) {
                    // The string is the entity set name in the model's container, not the CLR type
                    // name. Renaming the set in the model needs the same change here.
                    this._tblExtensibleArtifacts = base.CreateObjectSet<tblExtensibleArtifacts>("tblExtensibleArtifacts");
                }
                return this._tblExtensibleArtifacts;
            }
        }

        public ObjectSet<tblDllBinary> tblDllBinary {
            get {
                if ((this._tblDllBinary == null)) {
                    // SELLARIOExtensibleDLL.CreateItem adds rows to this set with AddObject, and
                    // SELLARIOExtensibleInstance.LoadBinaries reads it filtered by tenant.
                    this._tblDllBinary = base.CreateObjectSet<tblDllBinary>("tblDllBinary");
                }
                return this._tblDllBinary;
            }
        }

        public ObjectSet<tblMarketplaceFeature> tblMarketplaceFeature {
            get {
                if ((this._tblMarketplaceFeature == null)) {
                    this._tblMarketplaceFeature = base.CreateObjectSet<tblMarketplaceFeature>("tblMarketplaceFeature");
                }
                return this._tblMarketplaceFeature;
            }
        }

        public ObjectSet<tblSolutionImage> tblSolutionImage {
            get {
                if ((this._tblSolutionImage == null)) {
                    this._tblSolutionImage = base.CreateObjectSet<tblSolutionImage>("tblSolutionImage");
                }
                return this._tblSolutionImage;
            }
        }

        public ObjectSet<tblTemplates> tblTemplates {
            get {
                if ((this._tblTemplates == null)) {
                    this._tblTemplates = base.CreateObjectSet<tblTemplates>("tblTemplates");
                }
                return this._tblTemplates;
            }
        }

        public ObjectSet<tblFirmwareUpdate> tblFirmwareUpdate {
            get {
                if ((this._tblFirmwareUpdate == null)) {
                    this._tblFirmwareUpdate = base.CreateObjectSet<tblFirmwareUpdate>("tblFirmwareUpdate");
                }
                return this._tblFirmwareUpdate;
            }
        }
    }
}
