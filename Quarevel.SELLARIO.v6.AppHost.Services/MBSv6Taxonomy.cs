/*
 * Reads and writes taxonomy rows of one principal through a context from GetContext, and exposes
 * them as a tree for a WPF view. Every query filters by the principal GUID and maps a tblTaxonomy
 * row onto MBSv6Taxonomy (Name to Title, PrincipalGUID to MandantGUID). It then orders by Title
 * and builds the list before the context is disposed. A row whose ParentGUID is null is a root,
 * and only rows without children can be deleted. Create, delete and update save in one context and
 * then read the row back through GetItem in a fresh one. For display, the template from
 * GetHierarchicalDataTemplate binds each node's children to ChildItemsCollection, which queries
 * them again on every read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Data.Objects.SqlClient;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using System.Windows.Data;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    #region Taxonomy

    /// <summary>
    /// Holds one taxonomy row: the GUID, Title and Description set by the queries below come from
    /// the base object, while the parent link and the principal are kept here.
    /// </summary>
    public class MBSv6Taxonomy : SELLARIOBaseObject
    {

        #region Properties
        /// <summary>
        /// Null marks a root item; otherwise it holds the GUID of the parent row.
        /// </summary>
        private Guid? _ParentGUID;
        public Guid? ParentGUID
        {
            get { return _ParentGUID; }
            set { _ParentGUID = value; }
        }

        /// <summary>
        /// Filled from the row's PrincipalGUID; UpdateItem and the tree loading use it as the
        /// principal of this item.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        #endregion Properties

        #region Methods

        public static IEnumerable<MBSv6Taxonomy> GetAllMainItems(Guid principalGUID, string Matchcode = null)
        {
            var db = new { principalGUID, Matchcode };

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // Null (the default here) and an empty string both skip the text filter, so
                    // every root of the principal is returned.
                    if (String.IsNullOrEmpty(db.Matchcode))
                    {
                        // Roots only: rows whose ParentGUID is null.
                        var result = context.tblTaxonomy
                              .Where(
                                     query => query.PrincipalGUID == (Guid)db.principalGUID
                                      && query.ParentGUID == (Guid?)null
                                    )
                              .Select(query =>
                                 new MBSv6Taxonomy()
                                 {
                                     GUID = query.GUID,
                                     Title = query.Name,
                                     Description = query.Description,
                                     MandantGUID = (Guid)query.PrincipalGUID,
                                     ParentGUID = query.ParentGUID,
                                 }
                              ).OrderBy(item => item.Title);

                        // ToList runs the query while the context is still open; a deferred query
                        // returned from here would only run after the using block had disposed the
                        // context.
                        return result.ToList();
                    }
                    else
                    {

                        // Both sides are lowered, so the match is a case-insensitive substring
                        // test on Name or Description: Matchcode "BOX" finds a root named
                        // "Shoebox".
                        var result = context.tblTaxonomy
                           .Where(
                                  query => query.PrincipalGUID == (Guid)db.principalGUID
                                   && query.ParentGUID == (Guid?)null
                                   && ((query.Name.ToLower().Contains(db.Matchcode.ToLower()))
                                    || (query.Description.ToLower().Contains(db.Matchcode.ToLower()))
                                      )
                                 )
                           .Select(query =>
                              new MBSv6Taxonomy()
                              {
                                  GUID = query.GUID,
                                  Title = query.Name,
                                  Description = query.Description,
                                  MandantGUID = (Guid)query.PrincipalGUID,
                                  ParentGUID = query.ParentGUID,
                              }
                           ).OrderBy(item => item.Title);

                        return result.ToList();
                    }

                }
                else
                {
                    // With no context the caller gets an empty list rather than null, so it can
                    // enumerate without a check.
                    return new List<MBSv6Taxonomy>();
                }
            }
        }

        /// <summary>
        /// Works like GetAllMainItems but with no ParentGUID condition, so it returns roots and
        /// nested rows of every depth as one flat list ordered by Title.
        /// </summary>
        public static IEnumerable<MBSv6Taxonomy> GetAllItems(Guid principalGUID, string Matchcode = "")
        {
            var db = new { principalGUID, Matchcode };

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    if (String.IsNullOrEmpty(db.Matchcode))
                    {
                        var result = context.tblTaxonomy
                              .Where(
                                     query => query.PrincipalGUID == (Guid)db.principalGUID
                                    )
                              .Select(query =>
                                 new MBSv6Taxonomy()
                                 {
                                     GUID = query.GUID,
                                     Title = query.Name,
                                     Description = query.Description,
                                     MandantGUID = (Guid)query.PrincipalGUID,
                                     ParentGUID = query.ParentGUID,
                                 }
                              ).OrderBy(item => item.Title);

                        return result.ToList();
                    }
                    else
                    {

                        var result = context.tblTaxonomy
                           .Where(
                                  query => query.PrincipalGUID == (Guid)db.principalGUID
                                   && ((query.Name.ToLower().Contains(db.Matchcode.ToLower()))
                                    || (query.Description.ToLower().Contains(db.Matchcode.ToLower()))
                                      )
                                 )
                           .Select(query =>
                              new MBSv6Taxonomy()
                              {
                                  GUID = query.GUID,
                                  Title = query.Name,
                                  Description = query.Description,
                                  MandantGUID = (Guid)query.PrincipalGUID,
                                  ParentGUID = query.ParentGUID,
                              }
                           ).OrderBy(item => item.Title);

                        return result.ToList();
                    }

                }
                else
                {
                    return new List<MBSv6Taxonomy>();
                }
            }
        }

        /// <summary>
        /// A category keeps no business hierarchy (tblTaxonomy has no column for it), so the
        /// categories of the principal are filtered by the match code alone, as in GetAllItems; an
        /// empty one keeps them all. Ordered by title.
        /// </summary>
        public static IEnumerable<MBSv6Taxonomy> GetAllItemsByBusinessHierarchy(Guid principalGUID, Guid? businessHierarchy, string Matchcode = "")
        {
            // Null becomes an empty string, and the code is lowered once here, so the single query
            // below can test for the empty code and needs to lower only the columns.
            var db = new { principalGUID, Matchcode = (Matchcode ?? string.Empty).ToLower() };

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var result = context.tblTaxonomy
                          .Where(
                                 query => query.PrincipalGUID == (Guid)db.principalGUID
                                   && (db.Matchcode == "" || query.Name.ToLower().Contains(db.Matchcode) || query.Description.ToLower().Contains(db.Matchcode))
                                )
                          .Select(query =>
                             new MBSv6Taxonomy()
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = (Guid)query.PrincipalGUID,
                                 ParentGUID = query.ParentGUID,
                             }
                          ).OrderBy(item => item.Title);

                    return result.ToList();
                }
                else
                {
                    return new List<MBSv6Taxonomy>();
                }
            }
        }

        public static IEnumerable<MBSv6Taxonomy> GetAllChildItems(Guid principalGUID, Guid parentGUID, string Matchcode = "")
        {
            var db = new { principalGUID, parentGUID };

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // Comparing ParentGUID with a concrete GUID leaves out roots, whose ParentGUID
                    // is null; rows of another principal are excluded even when they name this
                    // parent.
                    var result = context.tblTaxonomy
                          .Where(
                                 query => query.PrincipalGUID == (Guid)db.principalGUID
                                  && query.ParentGUID == (Guid)db.parentGUID
                                )
                          .Select(query =>
                             new MBSv6Taxonomy()
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = (Guid)query.PrincipalGUID,
                                 ParentGUID = query.ParentGUID,
                             }
                          ).OrderBy(item => item.Title);

                    return result.ToList();
                }
                else
                {
                    return new List<MBSv6Taxonomy>();
                }
            }
        }

        /// <summary>
        /// Returns null when the row does not exist, when it belongs to another principal, and when
        /// no context is available.
        /// </summary>
        public static MBSv6Taxonomy GetItem(Guid guid, Guid principalGUID)
        {
            var db = new { guid, principalGUID };
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblTaxonomy
                            .Where(query => query.GUID == (Guid)db.guid && query.PrincipalGUID == (Guid)db.principalGUID)
                            .Select(query =>
                                   new MBSv6Taxonomy
                                   {
                                       GUID = query.GUID,
                                       Title = query.Name,
                                       Description = query.Description,
                                       MandantGUID = (Guid)query.PrincipalGUID,
                                       ParentGUID = query.ParentGUID,
                                   }
                                   ).FirstOrDefault();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// taxonomyGUID becomes the new row's ParentGUID, so null creates a root item.
        /// </summary>
        public static MBSv6Taxonomy CreateItem(string name, string description, Guid? taxonomyGUID, Guid principalGUID)
        {
            var db = new { name, principalGUID };

            try
            {
                using (var context = SELLARIOFarmContext.GetContext())
                {
                    // Names must be unique per principal: an existing row with the same Name for
                    // this principal, at any level of the tree, stops the insert.
                    var item = context.tblTaxonomy.Where(query => query.Name == db.name && query.PrincipalGUID == db.principalGUID).FirstOrDefault();
                    if (item == null)
                    {
                        var itemToCreate = new tblTaxonomy();
                        // The GUID is generated here rather than by the database, so it is known
                        // for the read-back below.
                        itemToCreate.GUID = Guid.NewGuid();
                        itemToCreate.Name = db.name;
                        itemToCreate.Description = description;
                        itemToCreate.PrincipalGUID = db.principalGUID;
                        itemToCreate.ParentGUID = taxonomyGUID;

                        context.tblTaxonomy.AddObject(itemToCreate);
                        context.SaveChanges();
                        context.Dispose();
                        // The new row is read again through GetItem with its own context, so the
                        // caller gets the row as stored, mapped like every query here.
                        return MBSv6Taxonomy.GetItem(itemToCreate.GUID, db.principalGUID);
                    }
                    else
                    {
                        // A duplicate name is not an exception: it is written to the errors log,
                        // and the caller gets null, the same result as a failure.
                        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                        return null;
                    }
                }
            }
            catch (Exception exc)
            {
                // Any exception, including the one raised when GetContext gives null, ends as a
                // logged stack trace and a null result.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", exc.StackTrace.ToString());
                return null;
            }
        }

        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            var db = new { guid };
            try
            {
                // Deletion is refused for any row that still has children, so a subtree has to be
                // removed from the leaves upward; the empty match code keeps all children.
                var items = MBSv6Taxonomy.GetAllChildItems(principalGUID, db.guid, "");

                if (items.Count() != 0)
                { 
                    return false;
                }
                else
                {


                    using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                    {
                        // The lookup, like the child check and the final check, is scoped to
                        // principalGUID.
                        var item = context.tblTaxonomy.Where(query => query.GUID == db.guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                        if (item != null)
                        {
                            context.DeleteObject(item);
                            context.SaveChanges();
                            context.Dispose();

                            // After saving, a fresh lookup checks that the row is gone; true is
                            // returned only if GetItem finds nothing.
                            if (MBSv6Taxonomy.GetItem(db.guid, principalGUID) == null)
                                return true;
                            else
                                return false;
                        }
                    }
                }

            }
            catch (Exception exc)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", exc.StackTrace.ToString());
                return false;
            }
            // Reached when no row with this GUID exists for the principal, so deleting an unknown
            // item reports false.
            return false;
        }

        /// <summary>
        /// Title, Description and ParentGUID are copied onto the stored row of the tenant
        /// MandantGUID; a row of another tenant is left unchanged and the method returns null.
        /// </summary>
        public static MBSv6Taxonomy UpdateItem(MBSv6Taxonomy item)
        {

            var db = new { item };
            using (var context = SELLARIOFarmContext.GetContext())
            {
                // The lookup is by GUID and MandantGUID. A null context here throws instead of returning
                // null, because this method has no try/catch.
                var _item = context.tblTaxonomy.Where(query => query.GUID == db.item.GUID && query.PrincipalGUID == db.item.MandantGUID).FirstOrDefault();

                if (_item != null)
                {
                    _item.Name = db.item.Title;
                    _item.Description = db.item.Description;
                    // ParentGUID is copied even when null, so an update can move an item under
                    // another parent or make it a root that GetAllMainItems then lists.
                    _item.ParentGUID = db.item.ParentGUID;

                    context.SaveChanges();
                    context.Dispose();
                    // Read back with a new context, so the caller receives the values as saved.
                    return MBSv6Taxonomy.GetItem(db.item.GUID, db.item.MandantGUID);
                }
                else
                {
                    // A missing row for this GUID and MandantGUID is logged with a fixed message
                    // and yields null.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
                    return null;
                }
            }
        }

        #endregion Methods

        #region Tree

        /// <summary>
        /// Backing list for the tree; the same instance is cleared and refilled on each read of
        /// ChildItemsCollection, so views bound to it see reset and add notifications rather than a
        /// new object.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _Collection = new ObservableCollection<IMBSBaseObject>();
        /// <summary>
        /// Every get runs LoadItems, which queries the database again; a collection assigned
        /// through the setter is refilled with the children on the next read.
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
                _Collection = value;
            }
        }

        /// <summary>
        /// Fills the collection with the direct children of this item, using its MandantGUID as
        /// principal and its GUID as parent; deeper levels load only when their own
        /// ChildItemsCollection is read.
        /// </summary>
        private void LoadItems()
        {
            // Clearing first keeps results from earlier reads from piling up.
            _Collection.Clear();

            if (this != null)
            {
                var items = MBSv6Taxonomy.GetAllChildItems(this.MandantGUID, this.GUID);

                foreach (var item in items)
                {

                    _Collection.Add(item);
                }

            }
        }

        /// <summary>
        /// Builds a WPF template at run time from XAML. Each MBSv6Taxonomy node shows its Title in
        /// a TextBlock, and its ItemsSource is bound to ChildItemsCollection, so a tree view
        /// descends one level per node through LoadItems. The text colour comes from a static
        /// GlobalForeground value.
        /// </summary>
        public static HierarchicalDataTemplate GetHierarchicalDataTemplate()
        {
            string xamlTemplate =
@"<HierarchicalDataTemplate   
xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'  
xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  
xmlns:process='clr-namespace:Quarevel.SELLARIO.v6.AppHost.Services;assembly=Quarevel.SELLARIO.Series.Infrastructure'  
xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure'  
DataType='{x:Type process:MBSv6Taxonomy}' ItemsSource='{Binding Path=ChildItemsCollection}'>
<TextBlock Text='{Binding Title}' FontSize='14' Foreground='{x:Static infra:SeriesColors.GlobalForeground}' VerticalAlignment='Center' />
</HierarchicalDataTemplate>";

            try
            {
                // XamlReader.Parse throws if the markup, or a CLR namespace or assembly it names,
                // cannot be resolved; that case yields null, so callers must check the result
                // before assigning the template.
                return XamlReader.Parse(xamlTemplate) as HierarchicalDataTemplate;
            }
            catch
            {
                return null;
            }

        }

        #endregion Tree
    }
    #endregion Taxonomy

}
