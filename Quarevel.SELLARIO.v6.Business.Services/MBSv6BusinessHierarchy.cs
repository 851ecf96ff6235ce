/*
 * Maps rows of the business hierarchy table to MBSv6BusinessHierarchy objects and offers static
 * methods to read, create, update and delete them, to attach type strings to a node, and to build
 * a WPF tree template for showing them. Each method that touches the database gets its own context
 * from MBSv6BusinessContext.GetContext. Nodes form a tree through ParentGUID: roots have no
 * parent, and ChildItemsCollection queries a node's children whenever it is read, so a tree bound
 * through the template loads the hierarchy level by level. CreateItem and UpdateItem re-read the
 * row through GetItem after saving, so callers receive the stored state or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Documents;

using System.Windows.Controls;
using System.Windows.Markup;
using System.IO;

using Quarevel.SELLARIO.General.Infrastructure;



namespace Quarevel.SELLARIO.v6.Business.Services
{
    /// <summary>
    /// Carries one hierarchy node. GUID, title, description and parent live in the base object. The
    /// other string properties hold free-text business model fields copied to and from table
    /// columns. A few of those columns have different names: ValuePropositions maps to
    /// ValueProposition, CustomerRelationships to CustomerRelations, and KeyActivities to
    /// KeyActivitiesProcess.
    /// </summary>
    public class MBSv6BusinessHierarchy : SELLARIOBaseObject, IPrincipal
    {

        /// <summary>
        /// The first five string fields start as empty strings, while the later business model
        /// fields start as null. So an instance built with new and never loaded can return either
        /// for an unset field; loaded instances take whatever the column holds, null included.
        /// </summary>
        private string _HierarchyType = String.Empty;
        private string _Owner = String.Empty;
        private string _BusinessJustification = String.Empty;
        private string _Solutions = String.Empty;
        private string _MarketSegments = String.Empty;
        private Guid _MandantGUID = new Guid();
        private Guid _ReferenceGUID = new Guid();
        private Guid _AppConfigGUID = new Guid();
        /// <summary>
        /// Filled from the row's SystemGUID column by the queries; no method here writes it back to
        /// the table.
        /// </summary>
        private Guid? _SystemGUID = null;



        #region public properties

        /// <summary>
        /// Holds the child nodes handed out by ChildItemsCollection. The same instance is cleared
        /// and refilled on every read of that property, so anything bound to it sees the refill as
        /// change notifications rather than as a new collection.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _Collection = new ObservableCollection<IMBSBaseObject>();

        /// <summary>
        /// Filled from the row's PrincipalGUID column. LoadItems and UpdateItem pass it on as the
        /// principal when querying children or re-reading the node, so it must match the row's
        /// principal for those lookups to find anything.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        public Guid ReferenceGUID
        {
            get { return _ReferenceGUID; }
            set { _ReferenceGUID = value; }
        }

        /// <summary>
        /// Filled from the ApplicationGUID column; CreateItem stores it, while UpdateItem leaves
        /// that column as it is.
        /// </summary>
        public Guid AppConfigGUID
        {
            get { return _AppConfigGUID; }
            set { _AppConfigGUID = value; }
        }

        public Guid? SystemGUID
        {
            get { return _SystemGUID; }
            set { _SystemGUID = value; }
        }

        /// <summary>
        /// Filled from the BusinessType column and shown right-aligned in the tree template next to
        /// the title.
        /// </summary>
        public string HierarchyType 
        {
            get { return _HierarchyType; }
            set { _HierarchyType = value; }
        }


        public string Owner
        {
            get { return _Owner; }
            set { _Owner = value; }
        }


        public string BusinessJustification
        {
            get { return _BusinessJustification; }
            set { _BusinessJustification = value; }
        }


        public string Solutions
        {
            get { return _Solutions; }
            set { _Solutions = value; }
        }


        public string MarketSegments
        {
            get { return _MarketSegments; }
            set { _MarketSegments = value; }
        }


        private string _CustomerSegments;

        public string CustomerSegments
        {
            get { return _CustomerSegments; }
            set { _CustomerSegments = value; }
        }


        private string _ValuePropositions;

        public string ValuePropositions
        {
            get { return _ValuePropositions; }
            set { _ValuePropositions = value; }
        }


        private string _Channels;

        public string Channels
        {
            get { return _Channels; }
            set { _Channels = value; }
        }


        private string _CustomerRelationships;

        public string CustomerRelationships
        {
            get { return _CustomerRelationships; }
            set { _CustomerRelationships = value; }
        }


        private string _IncomeRevenueStreams;

        public string IncomeRevenueStreams
        {
            get { return _IncomeRevenueStreams; }
            set { _IncomeRevenueStreams = value; }
        }


        private string _KeyResources;

        public string KeyResources
        {
            get { return _KeyResources; }
            set { _KeyResources = value; }
        }


        private string _KeyActivities;

        public string KeyActivities
        {
            get { return _KeyActivities; }
            set { _KeyActivities = value; }
        }


        private string _KeyPartnerships;

        public string KeyPartnerships
        {
            get { return _KeyPartnerships; }
            set { _KeyPartnerships = value; }
        }


        private string _CostStructure;

        public string CostStructure
        {
            get { return _CostStructure; }
            set { _CostStructure = value; }
        }


        private string _InvestProtection;

        public string InvestProtection
        {
            get { return _InvestProtection; }
            set { _InvestProtection = value; }
        }
        


        /// <summary>
        /// Returns the root nodes of a principal, those whose ParentGUID is null, ordered by title.
        /// The result is an unexecuted query, so the database is hit only when the caller
        /// enumerates it, and again on each further enumeration. The context is not disposed here,
        /// since disposing it before enumeration would make that enumeration fail. A null context
        /// gives an empty list.
        /// </summary>
        public static IEnumerable<MBSv6BusinessHierarchy> GetAllMainItems(Guid principalGUID, string Matchcode = "")
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            if (context != null)
            {
                // The comparison with null becomes an IS NULL test in the generated SQL, so only
                // rows without a parent match.
                IQueryable<MBSv6BusinessHierarchy> query =
                     from t in context.tblBusinessHierarchies
                     where (t.PrincipalGUID == principalGUID && t.ParentGUID == null)
                     select new MBSv6BusinessHierarchy
                     {
                         // This projection of columns onto properties is repeated in every
                         // hierarchy query of this class, so a column added to one projection must
                         // be added to all of them and to UpdateItem to keep the objects
                         // consistent.
                         GUID = t.GUID,
                         Title = t.Name,
                         Description = t.Description,
                         MandantGUID = t.PrincipalGUID,
                         AppConfigGUID = t.ApplicationGUID,
                         SystemGUID = t.SystemGUID,
                         HierarchyType = t.BusinessType,
                         ParentGUID = t.ParentGUID,
                         Owner = t.Owner,
                         BusinessJustification = t.BusinessJustification,
                         Solutions = t.Solutions,
                         MarketSegments = t.MarketSegments,
                         CustomerSegments = t.CustomerSegments,
                         ValuePropositions = t.ValueProposition,
                         Channels = t.Channels,
                         CustomerRelationships = t.CustomerRelations,
                         IncomeRevenueStreams = t.IncomeRevenueStreams,
                         KeyResources = t.KeyResources,
                         KeyActivities = t.KeyActivitiesProcess,
                         KeyPartnerships = t.KeyPartnerships,
                         CostStructure = t.CostStructure,
                         InvestProtection = t.InvestProtection
                     };
                // OrderBy becomes part of the query, so sorting by title happens in the database
                // when the caller enumerates the result.
                return query.OrderBy(item => item.Title);
            }

            return new List<MBSv6BusinessHierarchy>();
        }


        /// <summary>
        /// Get all the items of the principal, filtered by the matchcode if one is given
        /// </summary>
        public static List<MBSv6BusinessHierarchy> GetAllItems(Guid principalGUID, string Matchcode = "")
        {
            // Starts empty so that a null context leads straight to an empty list being returned.
            List<MBSv6BusinessHierarchy> result = new List<MBSv6BusinessHierarchy>();
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            // The finally block disposes the context even when a query throws. Every query below
            // is therefore turned into a list with ToList before that point, because a query left
            // unexecuted could no longer run once the context is gone.
            try
            {
                if (context != null)
                {
                    IQueryable<MBSv6BusinessHierarchy> query = null;

                    // A null or empty matchcode selects all nodes of the principal at every depth,
                    // roots and children alike, unlike GetAllMainItems, which returns only roots.
                    if (String.IsNullOrEmpty(Matchcode))
                    {
                        query =
                            (from t in context.tblBusinessHierarchies
                             where (t.PrincipalGUID == principalGUID)
                             select new MBSv6BusinessHierarchy
                             {
                                 GUID = t.GUID,
                                 Title = t.Name,
                                 Description = t.Description,
                                 MandantGUID = t.PrincipalGUID,
                                 AppConfigGUID = t.ApplicationGUID,
                                 SystemGUID = t.SystemGUID,
                                 HierarchyType = t.BusinessType,
                                 ParentGUID = t.ParentGUID,
                                 Owner = t.Owner,
                                 BusinessJustification = t.BusinessJustification,
                                 Solutions = t.Solutions,
                                 MarketSegments = t.MarketSegments,
                                 CustomerSegments = t.CustomerSegments,
                                 ValuePropositions = t.ValueProposition,
                                 Channels = t.Channels,
                                 CustomerRelationships = t.CustomerRelations,
                                 IncomeRevenueStreams = t.IncomeRevenueStreams,
                                 KeyResources = t.KeyResources,
                                 KeyActivities = t.KeyActivitiesProcess,
                                 KeyPartnerships = t.KeyPartnerships,
                                 CostStructure = t.CostStructure,
                                 InvestProtection = t.InvestProtection
                             });
                        result = query.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        // Matches case-insensitively on a substring of name or description, since
                        // both sides are lowered. For example, matchcode "Shop" matches a node
                        // named "Webshop North". A row that matches on both fields is still
                        // returned once.
                        var test =
                            (from t in context.tblBusinessHierarchies
                             where
                             (
                                 t.PrincipalGUID == principalGUID &&
                                 (
                                     t.Name.ToLower().Contains(Matchcode.ToLower()) ||
                                     t.Description.ToLower().Contains(Matchcode.ToLower())
                                 )
                             )
                             select new MBSv6BusinessHierarchy
                             {
                                 GUID = t.GUID,
                                 Title = t.Name,
                                 Description = t.Description,
                                 MandantGUID = t.PrincipalGUID,
                                 AppConfigGUID = t.ApplicationGUID,
                                 SystemGUID = t.SystemGUID,
                                 HierarchyType = t.BusinessType,
                                 ParentGUID = t.ParentGUID,
                                 Owner = t.Owner,
                                 BusinessJustification = t.BusinessJustification,
                                 Solutions = t.Solutions,
                                 MarketSegments = t.MarketSegments,
                                 CustomerSegments = t.CustomerSegments,
                                 ValuePropositions = t.ValueProposition,
                                 Channels = t.Channels,
                                 CustomerRelationships = t.CustomerRelations,
                                 IncomeRevenueStreams = t.IncomeRevenueStreams,
                                 KeyResources = t.KeyResources,
                                 KeyActivities = t.KeyActivitiesProcess,
                                 KeyPartnerships = t.KeyPartnerships,
                                 CostStructure = t.CostStructure,
                                 InvestProtection = t.InvestProtection
                             });

                        result = test.OrderBy(item => item.Title).ToList();
                    }
                    // When nothing was found, the method falls back to unfiltered nodes of the
                    // principal instead of returning an empty list. That happens when the
                    // matchcode hit no row or when the principal has no nodes, so an empty final
                    // result means the principal has no nodes at all.
                    if (result.Count == 0)
                    {
                        // Take(12) comes before OrderBy. At most twelve rows are taken in the
                        // order the database returns them, and only those are sorted by title;
                        // with 30 nodes the result is 12 of them, not necessarily the first 12 by
                        // title.
                        result =
                            (from t in context.tblBusinessHierarchies
                             where (t.PrincipalGUID == principalGUID)
                             select new MBSv6BusinessHierarchy
                             {
                                 GUID = t.GUID,
                                 Title = t.Name,
                                 Description = t.Description,
                                 MandantGUID = t.PrincipalGUID,
                                 AppConfigGUID = t.ApplicationGUID,
                                 SystemGUID = t.SystemGUID,
                                 HierarchyType = t.BusinessType,
                                 ParentGUID = t.ParentGUID,
                                 Owner = t.Owner,
                                 BusinessJustification = t.BusinessJustification,
                                 Solutions = t.Solutions,
                                 MarketSegments = t.MarketSegments,
                                 CustomerSegments = t.CustomerSegments,
                                 ValuePropositions = t.ValueProposition,
                                 Channels = t.Channels,
                                 CustomerRelationships = t.CustomerRelations,
                                 IncomeRevenueStreams = t.IncomeRevenueStreams,
                                 KeyResources = t.KeyResources,
                                 KeyActivities = t.KeyActivitiesProcess,
                                 KeyPartnerships = t.KeyPartnerships,
                                 CostStructure = t.CostStructure,
                                 InvestProtection = t.InvestProtection
                             }).Take(12).OrderBy(item => item.Title).ToList();

                    }
                    
                }
            }
            finally
            {
                // Runs only after every query above has been turned into a list, so the returned
                // objects no longer depend on this context.
                if (context != null) context.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Returns the direct children of parentGUID within the principal, ordered by title, as a
        /// query that runs when enumerated; as in GetAllMainItems, the context stays open for that.
        /// Grandchildren are not included, so walking the tree takes one call per level, which is
        /// what LoadItems does for each node.
        /// </summary>
        public static IEnumerable<MBSv6BusinessHierarchy> GetAllChildItems(Guid principalGUID, Guid parentGUID, string Matchcode = "")
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            if (context != null)
            {
                IQueryable<MBSv6BusinessHierarchy> query =
                    from t in context.tblBusinessHierarchies
                     where (t.PrincipalGUID == principalGUID && t.ParentGUID == parentGUID)
                     select new MBSv6BusinessHierarchy
                     {
                         GUID = t.GUID,
                         Title = t.Name,
                         Description = t.Description,
                         MandantGUID = t.PrincipalGUID,
                         AppConfigGUID = t.ApplicationGUID,
                         SystemGUID = t.SystemGUID,
                         HierarchyType = t.BusinessType,
                         ParentGUID = t.ParentGUID,
                         Owner = t.Owner,
                         BusinessJustification = t.BusinessJustification,
                         Solutions = t.Solutions,
                         MarketSegments = t.MarketSegments,
                         CustomerSegments = t.CustomerSegments,
                         ValuePropositions = t.ValueProposition,
                         Channels = t.Channels,
                         CustomerRelationships = t.CustomerRelations,
                         IncomeRevenueStreams = t.IncomeRevenueStreams,
                         KeyResources = t.KeyResources,
                         KeyActivities = t.KeyActivitiesProcess,
                         KeyPartnerships = t.KeyPartnerships,
                         CostStructure = t.CostStructure,
                         InvestProtection = t.InvestProtection
                     };

                        return query.OrderBy(item => item.Title);
            }

            return new List<MBSv6BusinessHierarchy>();
        }


        /// <summary>
        /// Looks up a node by GUID within the principal, so a GUID that belongs to another
        /// principal gives null just like an unknown one. FirstOrDefault runs the query at once and
        /// yields null when no row matches.
        /// </summary>
        public static MBSv6BusinessHierarchy GetItem(Guid guid, Guid principalGUID)
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            if (context != null)
            {
                IQueryable<MBSv6BusinessHierarchy> query =
                     from t in context.tblBusinessHierarchies
                     where (t.GUID == guid && t.PrincipalGUID == principalGUID)
                     select new MBSv6BusinessHierarchy
                     {
                         GUID = t.GUID,
                         Title = t.Name,
                         Description = t.Description,
                         MandantGUID = t.PrincipalGUID,
                         AppConfigGUID = t.ApplicationGUID,
                         SystemGUID = t.SystemGUID,
                         HierarchyType = t.BusinessType,
                         ParentGUID = t.ParentGUID,
                         Owner = t.Owner,
                         BusinessJustification = t.BusinessJustification,
                         Solutions = t.Solutions,
                         MarketSegments = t.MarketSegments,
                         CustomerSegments = t.CustomerSegments,
                         ValuePropositions = t.ValueProposition,
                         Channels = t.Channels,
                         CustomerRelationships = t.CustomerRelations,
                         IncomeRevenueStreams = t.IncomeRevenueStreams,
                         KeyResources = t.KeyResources,
                         KeyActivities = t.KeyActivitiesProcess,
                         KeyPartnerships = t.KeyPartnerships,
                         CostStructure = t.CostStructure,
                         InvestProtection = t.InvestProtection
                     };

                        return query.Select(item => item).FirstOrDefault();
            }

            // A null context also yields null, so callers cannot tell this case apart from a
            // missing node.
            return null;
        }


        /// <summary>
        /// Inserts a new node unless the principal already has one with the same name, so names are
        /// unique per principal across the whole tree, not only among siblings. On a duplicate name
        /// or any exception the method logs and returns null, which is its only failure signal.
        /// </summary>
        public static MBSv6BusinessHierarchy CreateItem(string name, string description, string hierarchytype, Guid? parent, Guid principalGUID, Guid appConfigGUID)
        {

            try
            {
                sellario6businessEntities context = MBSv6BusinessContext.GetContext();
                // The database evaluates this name comparison, so whether names differing only in
                // case count as duplicates depends on its string comparison rules.
                tblBusinessHierarchy currentItem = context.tblBusinessHierarchies.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (currentItem == null)
                {
                    currentItem = new tblBusinessHierarchy();
                    // The GUID is generated here rather than by the database, so it is known for
                    // the GetItem call after saving.
                    currentItem.GUID = Guid.NewGuid();
                    currentItem.Name = name;
                    currentItem.Description = description;
                    currentItem.PrincipalGUID = principalGUID;
                    currentItem.ApplicationGUID = appConfigGUID;
                    currentItem.BusinessType = hierarchytype;
                    // A null parent makes the new node a root, which GetAllMainItems then lists.
                    // Owner and the business model fields are not set, so they are saved as null.
                    currentItem.ParentGUID = parent;
                    context.tblBusinessHierarchies.AddObject(currentItem);
                    context.SaveChanges();
                    // The context is disposed before GetItem, which opens its own, so the re-read
                    // reflects what was actually saved.
                    context.Dispose();
                    return GetItem(currentItem.GUID, principalGUID);
                }
                // Reached only when a node with this name already exists under the principal; the
                // message is appended to the error log file.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                return null;
            }
            catch (Exception ex)
            {
                // Any exception from the lookup, insert or save ends here. Only its stack trace is
                // logged, and the exception is not passed on to the caller.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }



        /// <summary>
        /// Deletes a node only when it has no children, so a subtree must be removed from the
        /// leaves up. Returns true only if GetItem no longer finds the node after saving. False
        /// means the node had children, was not found, or an exception was logged.
        /// </summary>
        public static Boolean DeleteItem(Guid guid, Guid principalGUID)
        {

            try
            {

                // Count enumerates the child query, which runs against the database through a
                // context of its own.
                Int32 countChildIteams = GetAllChildItems(principalGUID, guid).Count();
                if(countChildIteams != 0)
                    return false;


                    sellario6businessEntities context = MBSv6BusinessContext.GetContext();
                    tblBusinessHierarchy currentItem = context.tblBusinessHierarchies.Where(query => query.GUID == guid).FirstOrDefault();
                    if (currentItem != null)
                    {
                        context.DeleteObject(currentItem);
                        context.SaveChanges();
                        context.Dispose();
                        // The node is read again through a new context after saving, so true
                        // reflects the stored state rather than the in-memory deletion.
                        if (GetItem(guid, principalGUID) == null)
                            return true;
                        return false;
                    }
                
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }
            // Reached when no row has the given GUID.
            return false;
        }


        /// <summary>
        /// Copies title, description, type, parent and all business model fields from item onto the
        /// stored row with the same GUID, then returns that row re-read through GetItem. The
        /// PrincipalGUID, ApplicationGUID and SystemGUID columns are not written, so this method
        /// cannot change them. When no row has item's GUID, it logs a message and returns null.
        /// </summary>
        public static MBSv6BusinessHierarchy UpdateItem(MBSv6BusinessHierarchy item)
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            tblBusinessHierarchy currentItem = context.tblBusinessHierarchies.Where(query => query.GUID == item.GUID).FirstOrDefault();
            if (currentItem != null) 
            {
                currentItem.Name = item.Title;
                currentItem.Description = item.Description;
                currentItem.BusinessType = item.HierarchyType;
                // Setting ParentGUID moves the node, and with it the children that point to it,
                // under another parent; null makes it a root.
                currentItem.ParentGUID = item.ParentGUID;
                currentItem.Owner = item.Owner;
                currentItem.BusinessJustification = item.BusinessJustification;
                currentItem.Solutions = item.Solutions;
                currentItem.MarketSegments = item.MarketSegments;
                currentItem.CustomerSegments = item.CustomerSegments;
                currentItem.ValueProposition = item.ValuePropositions;
                currentItem.Channels = item.Channels;
                currentItem.CustomerRelations = item.CustomerRelationships;
                currentItem.IncomeRevenueStreams = item.IncomeRevenueStreams;
                currentItem.KeyResources = item.KeyResources;
                currentItem.KeyActivitiesProcess = item.KeyActivities;
                currentItem.KeyPartnerships = item.KeyPartnerships;
                currentItem.CostStructure = item.CostStructure;
                currentItem.InvestProtection = item.InvestProtection;
                context.SaveChanges();
                context.Dispose();
                // The re-read uses item.MandantGUID as the principal. If that value differs from
                // the row's PrincipalGUID, the update is saved but null is returned.
                return GetItem(item.GUID, item.MandantGUID);

            }

            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;

        }

        /// <summary>
        /// Mehrere Hierarchie können einer Hierarchie zugeordnet werden
        /// Zum Beispiel können die Onlineshops einem Zugang zugeordnet werden
        /// </summary>
        public static List<SELLARIOBaseObject> GetRelatedBusinessHierarchyTypes(Guid hierarchyGUID)
        {
            // Each associated type row becomes a base object: Title holds the type string and
            // ParentGUID holds the hierarchy the row belongs to. An unknown hierarchy yields an
            // empty list.
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            try
            {
                if (context != null)
                {
                    IQueryable<SELLARIOBaseObject> result =
                        from t in context.tblAssociatedHierarchyTypes
                        where (t.HierarchyGUID == hierarchyGUID)
                        select new SELLARIOBaseObject
                        {
                            GUID = t.GUID,
                            Title = t.HierarchyType,
                            ParentGUID = t.HierarchyGUID
                        };
                    // ToList runs the query before the finally block disposes the context, so the
                    // caller receives finished objects rather than a query tied to a disposed
                    // context.
                    return result.ToList();
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
            return new List<SELLARIOBaseObject>();
        }




        /// <summary>
        /// Adds a type string to a node's associated types unless that exact string is already
        /// present, so calling it twice with the same value leaves one entry. Nothing happens when
        /// the node does not exist or the context is null.
        /// </summary>
        public static void AssignBusinessHierarchyType(Guid hierarchyGUID, string hierarchyType)
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            try
            {
                if (context != null)
                {
                    tblBusinessHierarchy item = context.tblBusinessHierarchies.Where(query => query.GUID == hierarchyGUID).FirstOrDefault();
                    if (item != null)
                    {
                        
                        // This Where runs in memory over the node's related collection using C#
                        // string equality. The check is therefore ordinal and case-sensitive, so
                        // "Shop" and "shop" would become two entries.
                        tblAssociatedHierarchyType type = item.tblAssociatedHierarchyTypes.Where((entry) => entry.HierarchyType == hierarchyType).FirstOrDefault();
                        if (type == null)
                        {
                            tblAssociatedHierarchyType newItem = new tblAssociatedHierarchyType();
                            newItem.GUID = Guid.NewGuid();
                            newItem.HierarchyType = hierarchyType;
                            newItem.HierarchyGUID = hierarchyGUID;
                            // Adding the entry to the tracked node's collection attaches it to the
                            // context, so SaveChanges inserts it as a new row.
                            item.tblAssociatedHierarchyTypes.Add(newItem);
                            context.SaveChanges();
                        }


                    }
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
        }

        /// <summary>
        /// Removes the associated type entry whose string equals hierarchyType, compared
        /// case-sensitively in memory as in AssignBusinessHierarchyType. A missing node or type
        /// leaves everything unchanged. Only the first match is removed, and entries added through
        /// AssignBusinessHierarchyType are never duplicated.
        /// </summary>
        public static void RemoveBusinessHierarchyType(Guid hierarchyGUID, string hierarchyType)
        {
            sellario6businessEntities context = MBSv6BusinessContext.GetContext();
            try
            {
                if (context != null)
                {
                    tblBusinessHierarchy item = context.tblBusinessHierarchies.Where(query => query.GUID == hierarchyGUID).FirstOrDefault();
                    if (item != null)
                    {
                        tblAssociatedHierarchyType type = item.tblAssociatedHierarchyTypes.Where((entry) => entry.HierarchyType == hierarchyType).FirstOrDefault();
                        if (type != null)
                        {
                            // DeleteObject only marks the row for deletion on the context; the row
                            // leaves the database at SaveChanges.
                            context.DeleteObject(type);
                            context.SaveChanges();
                        }
                    }
                }
            }
            finally
            {
                if (context != null) context.Dispose();
            }
        }


        #endregion

        #region IPrincipal Members


        /// <summary>
        /// Each read queries the database and refills the shared collection with the node's direct
        /// children. The tree template binds ItemsSource here, so each node's children are fetched
        /// through this getter. A collection assigned through the setter is kept, but its contents
        /// are cleared and replaced on the next read.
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

        #endregion

        #region loadItems


        /// <summary>
        /// Clears first so that repeated reads do not pile up duplicates. Children are found with
        /// this node's GUID as parent and MandantGUID as principal, so both must be set for any
        /// child to appear.
        /// </summary>
        private void LoadItems()
        {
            _Collection.Clear();
            if (this != null)
            {
                foreach (MBSv6BusinessHierarchy t in GetAllChildItems(MandantGUID, GUID))
                {
                    _Collection.Add(t);
                }
            }
        }


        #endregion

        /// <summary>
        /// Builds a tree item template from a XAML string at run time. DataType ties it to this
        /// class, so a tree can apply it to these objects, and ItemsSource points at
        /// ChildItemsCollection for the next level. Each row shows the title on the left and the
        /// hierarchy type on the right, with the star column between them taking the remaining
        /// width, at least 50.
        /// </summary>
        public static System.Windows.HierarchicalDataTemplate GetHierarchicalDataTemplate()
        {
            String width = "Width='{Binding ActualWidth, RelativeSource={RelativeSource AncestorType=Border}}'";
            String XamlString =
             "<HierarchicalDataTemplate  " +
             "xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'  " +
             "xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'  " +
             "xmlns:business='clr-namespace:Quarevel.SELLARIO.v6.Business.Services;assembly=Quarevel.SELLARIO.Series.Infrastructure'  " +
             "xmlns:infra='clr-namespace:Quarevel.SELLARIO.Series.Infrastructure;assembly=Quarevel.SELLARIO.Series.Infrastructure'  " +
             "DataType='{x:Type business:MBSv6BusinessHierarchy}' " +
             "ItemsSource='{Binding Path=ChildItemsCollection}'>" +
             "<Grid>" +
             "<Grid.ColumnDefinitions>" +
                 "<ColumnDefinition Width='Auto'/>" +
                 "<ColumnDefinition Width='*' MinWidth='50'/>" +
                 "<ColumnDefinition Width='Auto'/>" +
             "</Grid.ColumnDefinitions>" +
            "<TextBlock Text='{Binding Title}' FontSize='14' Foreground='{x:Static infra:SeriesColors.GlobalForeground}' VerticalAlignment='Center' HorizontalAlignment='Left' Grid.Column='0'/>" +
            "<TextBlock Text='{Binding HierarchyType}' FontSize='12' Foreground='{x:Static infra:SeriesColors.GlobalForeground}' VerticalAlignment='Center' HorizontalAlignment='Right' Grid.Column='2'/>" +
            "</Grid>" +
             "</HierarchicalDataTemplate>";
            try{

                // Parsing resolves the clr-namespace, assembly and x:Static references, so a type
                // or assembly that cannot be loaded throws here. Any such error is swallowed and
                // null is returned, which callers must be ready to handle.
                return XamlReader.Parse(XamlString) as HierarchicalDataTemplate;
            }catch{
                return null;
            }
        }
    }
}
