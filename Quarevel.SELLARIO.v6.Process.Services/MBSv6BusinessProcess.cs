/*
 * Reads and writes the business process records of one tenant (principal), mapping each table row
 * to an MBSv6BusinessProcess whose Title comes from Name and whose MandantGUID comes from
 * PrincipalGUID. Static methods query the process table through the context returned by
 * MBSv6ProcessContext.GetContext: top-level rows, all rows with an optional text search, rows of
 * one business hierarchy, children of one parent, or one row by GUID. Create, delete and update
 * change a row and then call GetItem to report the stored state. Instances form a tree:
 * ChildItemsCollection reloads an item's children on every read, and the XAML template binds to it
 * so a tree view can expand level by level.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// A business process as shown in the tree and edited by callers; every static query below
    /// builds instances with the same field mapping, so a new column has to be added to each
    /// projection to appear everywhere.
    /// </summary>
    public class MBSv6BusinessProcess : SELLARIOBaseObject, IPrincipal
    {
        private Guid _MandantGUID = new Guid();
        private Guid _ReferenceGUID = new Guid();
        private Guid _AppConfigGUID = new Guid();
        private Guid? _SystemGUID = null;
        private Guid? _BusinessHierarchyGUID = null;
        private String _ExpectedResult = null;
        private String _PreConditions = null;
        private String _PostConditions = null;
                
        /// <summary>
        /// Holds the child processes handed out by ChildItemsCollection; its contents are replaced
        /// from the database on every read of that property.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _Collection = new System.Collections.ObjectModel.ObservableCollection<IMBSBaseObject>();

        public Guid MandantGUID
        {
            get
            {
                return _MandantGUID;
            }
            set
            {
                _MandantGUID = value;
            }
        }
        public Guid ReferenceGUID
        {
            get
            {
                return _ReferenceGUID;
            }
            set
            {
                _ReferenceGUID = value;
            }
        }
        public Guid AppConfigGUID
        {
            get
            {
                return _AppConfigGUID;
            }
            set
            {
                _AppConfigGUID = value;
            }
        }
        public Guid? SystemGUID
        {
            get
            {
                return _SystemGUID;
            }
            set
            {
                _SystemGUID = value;
            }
        }

        public Guid? BusinessHierarchyGUID
        {
            get
            {
                return _BusinessHierarchyGUID;
            }
            set
            {
                _BusinessHierarchyGUID = value;
            }
        }
        public String ExpectedResult
        {
            get
            {
                return _ExpectedResult;
            }
            set
            {
                _ExpectedResult = value;
            }
        }
        public String PreConditions
        {
            get
            {
                return _PreConditions;
            }
            set
            {
                _PreConditions = value;
            }
        }
        public String PostConditions
        {
            get
            {
                return _PostConditions;
            }
            set
            {
                _PostConditions = value;
            }
        }
      
        /// <summary>
        /// Returns only root processes of the tenant, those whose ParentGUID is null, sorted by
        /// Title; when no context is available an empty list is returned instead.
        /// </summary>
        public static IEnumerable<MBSv6BusinessProcess> GetAllMainItems(Guid principalGUID, string Matchcode = "")
        {
            IQueryable<MBSv6BusinessProcess> items;

            var context = MBSv6ProcessContext.GetContext();
            if (context != null)
            {
                items = from query in context.tblBusinessProcesses
                        where (query.PrincipalGUID == principalGUID) && (query.ParentGUID == null)
                        select new MBSv6BusinessProcess
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            AppConfigGUID = query.ApplicationGUID,
                            SystemGUID = query.SystemGUID,
                            ParentGUID = query.ParentGUID,
                            BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                            ExpectedResult =query.ExpectedResult,
                            PreConditions = query.PreConditions,
                            PostConditions = query.PostConditions,
                        };

                // The ordered query is returned without being run, so the database is read only
                // when the caller enumerates the result, using the context obtained above.
                return items.OrderBy(item => item.Title);
            }
            return new List<MBSv6BusinessProcess>();
        }

        /// <summary>
        /// Unlike the other list methods this one runs the query inside the using block and returns
        /// a materialised list, so the context can be disposed before the caller sees the data.
        /// </summary>
        public static List<MBSv6BusinessProcess> GetAllItems(Guid principalGUID, string Matchcode = "")
        {
            List<MBSv6BusinessProcess> query_result = new List<MBSv6BusinessProcess>();
            IQueryable<MBSv6BusinessProcess> items;

            using (var context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    // A null or empty Matchcode returns every process of the tenant sorted by
                    // Title.
                    if (String.IsNullOrEmpty(Matchcode))
                    {
                        items = from query in context.tblBusinessProcesses
                             where (query.PrincipalGUID == principalGUID)
                             select new MBSv6BusinessProcess
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID,
                                 AppConfigGUID = query.ApplicationGUID,
                                 SystemGUID = query.SystemGUID,
                                 ParentGUID = query.ParentGUID,
                                  BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                                   ExpectedResult =query.ExpectedResult,
                                 PreConditions = query.PreConditions,
                                 PostConditions = query.PostConditions,
                             };

                        query_result = items.OrderBy(item => item.Title).ToList();
           

                    }
                    else
                    {
                        // Both sides are lower-cased, so the search ignores case: Matchcode
                        // "Order" matches a Name of "Sales order" or a Description containing
                        // "ORDER", and a row is kept if either field contains the text.
                        items = from query in context.tblBusinessProcesses
                             where (query.PrincipalGUID == principalGUID) && ((query.Name.ToLower().Contains(Matchcode.ToLower())) || (query.Description.ToLower().Contains(Matchcode.ToLower())) )
                             select new MBSv6BusinessProcess
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID,
                                 AppConfigGUID = query.ApplicationGUID,
                                 SystemGUID = query.SystemGUID,
                                 ParentGUID = query.ParentGUID,
                                  BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                                   ExpectedResult =query.ExpectedResult,
                                 PreConditions = query.PreConditions,
                                 PostConditions = query.PostConditions,
                             };

                        query_result = items.OrderBy(item => item.Title).ToList();

                        
                    }
                    
                    
                    // When nothing matched, whether from an empty tenant or a search without hits,
                    // a second query takes up to 12 of the tenant's processes, so a search with no
                    // hits still returns a short list.
                    if(query_result.Count ==0)
                    {

                        items = from query in context.tblBusinessProcesses
                             where (query.PrincipalGUID == principalGUID)
                             select new MBSv6BusinessProcess
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID,
                                 AppConfigGUID = query.ApplicationGUID,
                                 SystemGUID = query.SystemGUID,
                                 ParentGUID = query.ParentGUID,
                                  BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                                   ExpectedResult =query.ExpectedResult,
                                 PreConditions = query.PreConditions,
                                 PostConditions = query.PostConditions,
                             };

                        query_result = items.Take(12).OrderBy(item => item.Title).ToList();

                        


                    }
                }
            }

            // Stays an empty list when GetContext returns null, because query_result is set before
            // the context is checked.
            return query_result;
        }
        /// <summary>
        /// Filters by an exact match on BusinessHierarchyGUID; passing null for businessHierarchy
        /// is compared against the nullable column as written, and the result is sorted by Title.
        /// </summary>
        public static IEnumerable<MBSv6BusinessProcess> GetAllItemsByBusinessHierarchy( Guid principalGUID,  Guid? businessHierarchy, string Matchcode = "")
        {
            IQueryable<MBSv6BusinessProcess> items;

            var context = MBSv6ProcessContext.GetContext();
            if (context != null)
            {
                        items = from query in context.tblBusinessProcesses
                        where (query.PrincipalGUID == principalGUID) && (query.BusinessHierarchyGUID == businessHierarchy)
                        select new MBSv6BusinessProcess
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            AppConfigGUID = query.ApplicationGUID,
                            SystemGUID = query.SystemGUID,
                            ParentGUID = query.ParentGUID,
                            BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                            ExpectedResult =query.ExpectedResult,
                            PreConditions = query.PreConditions,
                            PostConditions = query.PostConditions,
                        };

                return items.OrderBy(item => item.Title);
            }
            return new List<MBSv6BusinessProcess>();
        }
        /// <summary>
        /// Used by LoadItems to fill a node's children and by DeleteItem to test whether a process
        /// still has children; both the tenant and the parent must match.
        /// </summary>
        public static IEnumerable<MBSv6BusinessProcess> GetAllChildItems(Guid principalGUID, Guid parentGUID , string Matchcode = "")
        {
            IQueryable<MBSv6BusinessProcess> items;

            var context = MBSv6ProcessContext.GetContext();
            if (context != null)
            {
                  items = from query in context.tblBusinessProcesses
                        where (query.PrincipalGUID == principalGUID) && (query.ParentGUID == parentGUID)
                        select new MBSv6BusinessProcess
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            AppConfigGUID = query.ApplicationGUID,
                            SystemGUID = query.SystemGUID,
                            ParentGUID = query.ParentGUID,
                            BusinessHierarchyGUID =query.BusinessHierarchyGUID,
                            ExpectedResult =query.ExpectedResult,
                            PreConditions = query.PreConditions,
                            PostConditions = query.PostConditions,
                        };

                return items.OrderBy(item => item.Title);
            }
            return new List<MBSv6BusinessProcess>();
        }

        /// <summary>
        /// Looks up one process by its GUID within the tenant, so a GUID belonging to another
        /// principal yields null.
        /// </summary>
        public static MBSv6BusinessProcess GetItem(Guid guid, Guid principalGUID)
        {
            MBSv6BusinessProcess item;
            var context = MBSv6ProcessContext.GetContext();
            if (context != null)
            {
                var query = from PrincipalList in context.tblBusinessProcesses
                            where (PrincipalList.GUID == guid) && (PrincipalList.PrincipalGUID == principalGUID)
                            select new MBSv6BusinessProcess
                            {
                                GUID = PrincipalList.GUID,
                                Title = PrincipalList.Name,
                                Description = PrincipalList.Description,
                                MandantGUID = PrincipalList.PrincipalGUID,
                                AppConfigGUID = PrincipalList.ApplicationGUID,
                                SystemGUID = PrincipalList.SystemGUID,
                                ParentGUID = PrincipalList.ParentGUID,
                                BusinessHierarchyGUID = PrincipalList.BusinessHierarchyGUID,
                                ExpectedResult = PrincipalList.ExpectedResult,
                                PreConditions = PrincipalList.PreConditions,
                                PostConditions = PrincipalList.PostConditions,
                            };
                // FirstOrDefault returns null when no row matches; the callers CreateItem,
                // DeleteItem and UpdateItem rely on this null to tell whether a row exists.
                item = query.FirstOrDefault();
                return item;
            }
            return null;
        }
        /// <summary>
        /// Every get queries the database again, so a bound tree shows current children but costs
        /// one query per read.
        /// </summary>
        public ObservableCollection<IMBSBaseObject> ChildItemsCollection
        {
            get
            {
                LoadItems();
                return _Collection;
            }
            set
            {
                // A collection assigned here is still cleared and refilled from the database on
                // the next get.
                _Collection = value;
            }
        }

        // Methods
        private void LoadItems()
        {
          

            // Clear Collection Items
            this._Collection.Clear();


            if (this != null)
            {
                // Children are loaded with this item's MandantGUID as tenant and its own GUID as
                // parent, one level deep; grandchildren load when the child's own
                // ChildItemsCollection is read.
                foreach (var item in MBSv6BusinessProcess.GetAllChildItems(MandantGUID, this.GUID))
                {
           
                    _Collection.Add(item);
                }
            }
        }
     
        /// <summary>
        /// Inserts a new process under the given parent (processGUID, which may be null for a root)
        /// unless the tenant already has a process with the same name; returns the stored item, or
        /// null on a duplicate or an exception.
        /// </summary>
        public static MBSv6BusinessProcess CreateItem(string name, string description, Guid? processGUID, Guid principalGUID, Guid appConfigGUID)
        {
            try
            {
                sellario6processEntities context = MBSv6ProcessContext.GetContext();

                // The uniqueness check covers only the name within one principal, so two tenants
                // may each have a process with the same name.
                tblBusinessProcess target_item = (from process_guids in context.tblBusinessProcesses
                                  where process_guids.Name == name && process_guids.PrincipalGUID == principalGUID
                                  select process_guids).FirstOrDefault();

                if (target_item == null)
                {

                    tblBusinessProcess item = new tblBusinessProcess();
                    // A fresh GUID is generated for the new row; hierarchy, system, expected
                    // result and pre- and post-conditions are not set here and can be filled in
                    // later through UpdateItem.
                    item.GUID = Guid.NewGuid();
                    item.Name = name ;
                    item.Description = description;
                    item.PrincipalGUID = principalGUID;
                    item.ApplicationGUID = appConfigGUID;
                    item.ParentGUID = processGUID;

                    context.tblBusinessProcesses.AddObject(item);
                    context.SaveChanges();
                    context.Dispose();
                    // The stored row is read back through GetItem so the caller receives the
                    // values as persisted, including the new GUID.
                    return GetItem(item.GUID, principalGUID);
                }
                else
                {
                    // A duplicate name is logged and reported to the caller only by the null
                    // return value.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                    return null;
                }

            }
            catch (Exception ex)
            {
                // Any exception during lookup or save, for example from the database, is logged as
                // its stack trace and turned into a null result.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }

        }

        /// <summary>
        /// Returns true only when the row was found, deleted, and no longer found afterwards; a
        /// process that still has children, or that does not exist for this tenant, returns false
        /// and nothing is deleted.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                 // The child check and the lookup below are both scoped to principalGUID.
                 if (GetAllChildItems(principalGUID, guid).Count() != 0)
                {
                    return false;
                }
                
                 sellario6processEntities context = MBSv6ProcessContext.GetContext();

                // get item for delete
                tblBusinessProcess item = (from query in context.tblBusinessProcesses where query.GUID == guid && query.PrincipalGUID == principalGUID select query).FirstOrDefault();

                // search item
                if (item != null)
                {
                    // The delete is only marked here; it reaches the database with SaveChanges on
                    // the next line.
                    context.DeleteObject(item);  // do it

                    context.SaveChanges();
                    context.Dispose();
                    // The row is looked up again after saving, and the method returns true only
                    // when GetItem no longer finds it.
                    return GetItem(guid, principalGUID) == null ? true : false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and fall through to the false result below.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
            return false;

        }

        /// <summary>
        /// The record is located by its GUID and item.MandantGUID. Tenant, application and system are
        /// never written here. A wrong MandantGUID on the item finds no record, so nothing is saved
        /// and the method returns null.
        /// </summary>
        public static MBSv6BusinessProcess UpdateItem(MBSv6BusinessProcess item)
        {
            // The using block disposes the context on every path, including the early return after
            // a successful save.
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    // get item for update
                    tblBusinessProcess query_item = (from query in context.tblBusinessProcesses
                                       where query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID
                                       select query).FirstOrDefault();

                    if (query_item != null)
                    {
                        // update all properties
                        query_item.Name = item.Title;
                        query_item.Description = item.Description;

                        // Assigning ParentGUID moves the process within the tree; a null value
                        // makes it a root process, which GetAllMainItems then returns.
                        query_item.ParentGUID = item.ParentGUID;

                        query_item.BusinessHierarchyGUID = item.BusinessHierarchyGUID;
                        query_item.ExpectedResult = item.ExpectedResult;
                        query_item.PreConditions = item.PreConditions;
                        query_item.PostConditions = item.PostConditions;

                        // All assigned fields are written in one SaveChanges call.
                        context.SaveChanges();

                        // The item is re-read so the caller receives the persisted values rather
                        // than the object it passed in.
                        return MBSv6BusinessProcess.GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }

            // Reached when there is no context or when no row matches the GUID and MandantGUID of
            // the item.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }
        /// <summary>
        /// Builds the tree template used for MBSv6BusinessProcess items: each node shows its Title
        /// as text, and ItemsSource is bound to ChildItemsCollection, so expanding a node loads its
        /// children through LoadItems.
        /// </summary>
        public static HierarchicalDataTemplate GetHierarchicalDataTemplate()
        {
            string xmlString = "<HierarchicalDataTemplate  xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'  xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  xmlns:process='clr-namespace:Quarevel.SELLARIO.v6.Process.Services;assembly=Quarevel.SELLARIO.Series.Infrastructure'  xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure'  DataType='{x:Type process:MBSv6BusinessProcess}' ItemsSource='{Binding Path=ChildItemsCollection}'> <TextBlock Text='{Binding Title}' FontSize='14' Foreground='{x:Static infra:SeriesColors.GlobalForeground}' VerticalAlignment='Center' /> </HierarchicalDataTemplate>";
            
            // create a XAML String and return it
            try
            {
                // XamlReader.Parse resolves the process and infra namespaces from the named
                // assembly at runtime; if parsing fails or the result is not a
                // HierarchicalDataTemplate, the method returns null, and callers must handle that.
                return XamlReader.Parse(xmlString) as HierarchicalDataTemplate;
            }
            catch
            {
                return null;
            }
        }


    }
}
