namespace Quarevel.SELLARIO.v6.Storage.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;

    /// <summary>
    /// The object context of the storage database: the stored files.
    /// </summary>
    public class sellario6storageEntities : ObjectContext {
        private ObjectSet<tblFile> _tblFile;

        /// <summary>
        /// Initialize a new sellario6storageEntities object.
        /// </summary>
        public sellario6storageEntities(EntityConnection connection) :
                base(connection, "sellario6storageEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblFile> tblFile {
            get {
                if ((this._tblFile == null)) {
                    this._tblFile = base.CreateObjectSet<tblFile>("tblFile");
                }
                return this._tblFile;
            }
        }
    }
}
