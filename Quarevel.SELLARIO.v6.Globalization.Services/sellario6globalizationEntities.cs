namespace Quarevel.SELLARIO.v6.Globalization.Services {
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects;

    /// <summary>
    /// The object context of the globalization database: the label texts per language.
    /// </summary>
    public class sellario6globalizationEntities : ObjectContext {
        private ObjectSet<tblLabel> _tblLabel;

        /// <summary>
        /// Initialize a new sellario6globalizationEntities object.
        /// </summary>
        public sellario6globalizationEntities(EntityConnection connection) :
                base(connection, "sellario6globalizationEntities") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        public ObjectSet<tblLabel> tblLabel {
            get {
                if ((this._tblLabel == null)) {
                    this._tblLabel = base.CreateObjectSet<tblLabel>("tblLabel");
                }
                return this._tblLabel;
            }
        }
    }
}
