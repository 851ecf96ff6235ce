using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Xml.Serialization;

namespace Quarevel.SELLARIO.v6.Business.Services
{
    #region Contexts

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    internal class sellario6businessEntities : ObjectContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new sellario6businessEntities object using the connection string found in the 'sellario6businessEntities' section of the application configuration file.
        /// </summary>
        public sellario6businessEntities() : base("name=sellario6businessEntities", "sellario6businessEntities")
        {

            // Lazy loading is turned on by every constructor, so navigation properties may issue
            // queries after the context is created.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new sellario6businessEntities object.
        /// </summary>
        public sellario6businessEntities(string connectionString) : base(connectionString, "sellario6businessEntities")
        {

            this.ContextOptions.LazyLoadingEnabled = true;
        }

        /// <summary>
        /// Initialize a new sellario6businessEntities object.
        /// </summary>
        public sellario6businessEntities(EntityConnection connection) : base(connection, "sellario6businessEntities")
        {

            // This constructor is the one GetContext uses. The context disposes the supplied
            // connection when it is disposed.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblBusinessHierarchy> tblBusinessHierarchies
        {
            get
            {
                // Each object set is created on first access and then cached for the life of this
                // context.
                if ((this._tblBusinessHierarchies == null))
                {
                    this._tblBusinessHierarchies = base.CreateObjectSet<tblBusinessHierarchy>("tblBusinessHierarchies");
                }
                return this._tblBusinessHierarchies;
            }
        }
        private ObjectSet<tblBusinessHierarchy> _tblBusinessHierarchies;

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<tblAssociatedHierarchyType> tblAssociatedHierarchyTypes
        {
            get
            {
                if ((this._tblAssociatedHierarchyTypes == null))
                {
                    this._tblAssociatedHierarchyTypes = base.CreateObjectSet<tblAssociatedHierarchyType>("tblAssociatedHierarchyTypes");
                }
                return this._tblAssociatedHierarchyTypes;
            }
        }
        private ObjectSet<tblAssociatedHierarchyType> _tblAssociatedHierarchyTypes;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the tblBusinessHierarchies EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblBusinessHierarchies(tblBusinessHierarchy tblBusinessHierarchy)
        {
            // The entity is added in the Added state. It is inserted on SaveChanges, and a
            // duplicate GUID key fails at that point.
            base.AddObject("tblBusinessHierarchies", tblBusinessHierarchy);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the tblAssociatedHierarchyTypes EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddTotblAssociatedHierarchyTypes(tblAssociatedHierarchyType tblAssociatedHierarchyType)
        {
            // Each added type row needs a HierarchyGUID or relationship that resolves to a
            // hierarchy row, or the insert fails on save.
            base.AddObject("tblAssociatedHierarchyTypes", tblAssociatedHierarchyType);
        }

        #endregion

    }

    #endregion

}
