/*
 * Keeps a search index of content items, with entries in tblSearch and their categories in
 * tblSearchTaxonomy linked by SearchGUID, and answers filtered, paged searches over it. Each
 * public method opens its own context through SELLARIOSearchContext.GetContext and disposes it on
 * return. The read methods build their filter through Query, load the entries, and expand them
 * into hit objects through ToHits and FromEntry, so an entry with three categories yields three
 * hits. GetAllItemsSize and the paging in GetAllItemsSecure count entries, not hits, so a page can
 * hold more than pageSize hits. The commands write or remove one entry or one category assignment
 * per call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;

namespace Quarevel.SELLARIO.v6.Search.Services
{
    /// <summary>
    /// A search hit: the search entry of a content item of a form (ContentTypeGUID), once per
    /// category of the item (TaxonomyGUID and Taxonomy), or once without a category. The static
    /// members keep the entries (tblSearch, tblSearchTaxonomy) and search them.
    /// </summary>
    [Serializable]
    public class MBSv6DynamicSearch : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID { get { return _MandantGUID; } set { _MandantGUID = value; } }

        private Guid _ContentTypeGUID;
        public Guid ContentTypeGUID { get { return _ContentTypeGUID; } set { _ContentTypeGUID = value; } }

        private Guid _AppConfigGUID;
        public Guid AppConfigGUID { get { return _AppConfigGUID; } set { _AppConfigGUID = value; } }

        /// <summary>
        /// Null when the hit carries no category; set together with Taxonomy from the same
        /// tblSearchTaxonomy row.
        /// </summary>
        private Guid? _TaxonomyGUID;
        public Guid? TaxonomyGUID { get { return _TaxonomyGUID; } set { _TaxonomyGUID = value; } }

        private string _Taxonomy = string.Empty;
        public string Taxonomy { get { return _Taxonomy; } set { _Taxonomy = value; } }
        #endregion

        #region Queries
        /// <summary>
        /// Entries of the principal in the given configurations (all when the list is empty),
        /// optionally of one form, whose title or description contains the matchcode; with a
        /// list of allowed GUIDs only those.
        /// </summary>
        private static IQueryable<tblSearch> Query(sellario6searchEntities context, string matchcode, Guid principalGUID, Guid? contentTypeGUID, List<Guid> appConfigGUIDs, List<Guid> allowedGUIDs)
        {
            // Every query is limited to the principal, and each filter below is added with AND.
            IQueryable<tblSearch> entries = context.tblSearch.Where(entry => entry.PrincipalGUID == principalGUID);
            if (contentTypeGUID.HasValue)
            {
                // The predicate captures a plain Guid taken from the nullable parameter rather
                // than the parameter itself.
                Guid contentType = contentTypeGUID.Value;
                entries = entries.Where(entry => entry.ContentTypeGUID == contentType);
            }
            // A null or empty list leaves the configurations unfiltered.
            if (appConfigGUIDs != null && appConfigGUIDs.Count > 0)
            {
                entries = entries.Where(entry => appConfigGUIDs.Contains(entry.AppConfigGUID));
            }
            if (!string.IsNullOrEmpty(matchcode))
            {
                // A null or empty matchcode adds no text filter. Otherwise an entry matches when
                // the matchcode appears in either its title or its description.
                entries = entries.Where(entry => entry.Title.Contains(matchcode) || entry.Description.Contains(matchcode));
            }
            // Null means no restriction. An empty list is not null, so it filters out every entry,
            // unlike an empty appConfigGUIDs, which filters nothing.
            if (allowedGUIDs != null)
            {
                entries = entries.Where(entry => allowedGUIDs.Contains(entry.GUID));
            }
            return entries;
        }

        /// <summary>
        /// One hit per category of each entry (only the given category when one is given), or
        /// one hit without a category, keeping the order of the entries.
        /// </summary>
        private static List<MBSv6DynamicSearch> ToHits(sellario6searchEntities context, List<tblSearch> entries, Guid? taxonomyGUID)
        {
            // Loads the categories of all the given entries in one query and matches them to
            // entries in memory, instead of running one query per entry.
            List<Guid> guids = entries.Select(entry => entry.GUID).ToList();
            List<tblSearchTaxonomy> terms = context.tblSearchTaxonomy.Where(term => guids.Contains(term.SearchGUID)).ToList();
            List<MBSv6DynamicSearch> hits = new List<MBSv6DynamicSearch>();
            foreach (tblSearch entry in entries)
            {
                // Only this entry's categories, and only the requested one when taxonomyGUID is
                // set, ordered by name. For example, categories "B" and "A" give two hits, A
                // first.
                List<tblSearchTaxonomy> entryTerms = terms.Where(term => term.SearchGUID == entry.GUID && (!taxonomyGUID.HasValue || term.TaxonomyGUID == taxonomyGUID.Value)).OrderBy(term => term.Name).ToList();
                // An entry with no category, or none that matches, still produces one hit with
                // TaxonomyGUID null and Taxonomy empty.
                if (entryTerms.Count == 0)
                {
                    hits.Add(FromEntry(entry, null));
                }
                foreach (tblSearchTaxonomy term in entryTerms)
                {
                    hits.Add(FromEntry(entry, term));
                }
            }
            return hits;
        }

        private static MBSv6DynamicSearch FromEntry(tblSearch entry, tblSearchTaxonomy term)
        {
            MBSv6DynamicSearch item = new MBSv6DynamicSearch();
            item.GUID = entry.GUID;
            item.Title = entry.Title;
            item.Description = entry.Description;
            item.MandantGUID = entry.PrincipalGUID;
            item.ContentTypeGUID = entry.ContentTypeGUID;
            // ParentGUID is the form's GUID, so all hits of one form share a parent.
            item.ParentGUID = entry.ContentTypeGUID;
            item.AppConfigGUID = entry.AppConfigGUID;
            item.CreatedBy = entry.CreatedBy;
            item.CreatedAt = entry.CreatedAt;
            item.ModifiedBy = entry.ModifiedBy;
            item.ModifiedAt = entry.ModifiedAt;
            // Without a category the hit keeps the default Taxonomy value of string.Empty.
            if (term != null)
            {
                item.TaxonomyGUID = term.TaxonomyGUID;
                item.Taxonomy = term.Name;
            }
            return item;
        }

        /// <summary>
        /// Every hit for the matchcode, sorted by title, without security.
        /// </summary>
        public static List<MBSv6DynamicSearch> GetAllItems(string matchcode, Guid principalGUID, List<Guid> appConfigGUIDs)
        {
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                // Sorting happens before ToHits, which keeps the entry order and only orders the
                // categories within each entry.
                List<tblSearch> entries = Query(context, matchcode, principalGUID, null, appConfigGUIDs, null).OrderBy(entry => entry.Title).ToList();
                return ToHits(context, entries, null);
            }
        }

        /// <summary>
        /// The hits of one page of entries, optionally of one form and one category. orderBy
        /// names the sort keys (0 title, 1 created, 2 modified; value "DESC" for descending); each
        /// refine pair (form, category) keeps the entries of that form having that category,
        /// Guid.Empty matching any. With security on only entries the user may reach with the
        /// permission are listed.
        /// </summary>
        public static List<MBSv6DynamicSearch> GetAllItemsSecure(Guid userGUID, int permission, string matchcode, Guid principalGUID, Guid? contentTypeGUID, Guid? taxonomyGUID, List<Guid> appConfigGUIDs, List<KeyValuePair<int, string>> orderBy, List<KeyValuePair<Guid, Guid>> refine, int pageSize, int currentPage, bool withSecurity)
        {
            // The allowed list is fetched before the search context opens. It is null when
            // security is off, which tells Query not to restrict by GUID.
            List<Guid> allowed = withSecurity ? MBSv6DynamicContent.GetAllowedGUIDs(principalGUID, userGUID, permission) : null;
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                IQueryable<tblSearch> entries = Query(context, matchcode, principalGUID, contentTypeGUID, appConfigGUIDs, allowed);
                if (taxonomyGUID.HasValue)
                {
                    Guid taxonomy = taxonomyGUID.Value;
                    // Keeps only entries that have the category. ToHits is later given the same
                    // GUID, so each returned hit shows that category alone.
                    entries = entries.Where(entry => context.tblSearchTaxonomy.Any(term => term.SearchGUID == entry.GUID && term.TaxonomyGUID == taxonomy));
                }
                if (refine != null)
                {
                    foreach (KeyValuePair<Guid, Guid> pair in refine)
                    {
                        // Copies the pair into locals so each pass's predicate uses its own
                        // values. All pairs are combined with AND, so two pairs naming different
                        // non-empty forms, such as (A, Empty) and (B, Empty), leave no entries.
                        Guid contentType = pair.Key;
                        Guid taxonomy = pair.Value;
                        entries = entries.Where(entry => (contentType == Guid.Empty || entry.ContentTypeGUID == contentType)
                            && (taxonomy == Guid.Empty || context.tblSearchTaxonomy.Any(term => term.SearchGUID == entry.GUID && term.TaxonomyGUID == taxonomy)));
                    }
                }

                // Stays null until the first sort key is applied. The first key uses OrderBy and
                // every later key uses ThenBy.
                IOrderedQueryable<tblSearch> ordered = null;
                if (orderBy != null)
                {
                    foreach (KeyValuePair<int, string> sort in orderBy)
                    {
                        // Any value other than "DESC", compared without regard to case, sorts
                        // ascending. Keys other than 1 and 2 sort by title.
                        bool descending = string.Equals(sort.Value, "DESC", StringComparison.OrdinalIgnoreCase);
                        if (sort.Key == 1)
                        {
                            ordered = ordered == null ? (descending ? entries.OrderByDescending(entry => entry.CreatedAt) : entries.OrderBy(entry => entry.CreatedAt)) : (descending ? ordered.ThenByDescending(entry => entry.CreatedAt) : ordered.ThenBy(entry => entry.CreatedAt));
                        }
                        else if (sort.Key == 2)
                        {
                            ordered = ordered == null ? (descending ? entries.OrderByDescending(entry => entry.ModifiedAt) : entries.OrderBy(entry => entry.ModifiedAt)) : (descending ? ordered.ThenByDescending(entry => entry.ModifiedAt) : ordered.ThenBy(entry => entry.ModifiedAt));
                        }
                        else
                        {
                            ordered = ordered == null ? (descending ? entries.OrderByDescending(entry => entry.Title) : entries.OrderBy(entry => entry.Title)) : (descending ? ordered.ThenByDescending(entry => entry.Title) : ordered.ThenBy(entry => entry.Title));
                        }
                    }
                }
                // Title ascending is always added as the last key, or used as the only one. For
                // example, orderBy [(2, "desc")] sorts by ModifiedAt descending, then by Title.
                ordered = ordered == null ? entries.OrderBy(entry => entry.Title) : ordered.ThenBy(entry => entry.Title);

                // Pages start at 1, and 0 or a negative page is treated as 1. For example,
                // pageSize 20 and currentPage 3 skip 40 entries. The page is cut from entries
                // before they are expanded into hits.
                int skip = pageSize * (Math.Max(currentPage, 1) - 1);
                return ToHits(context, ordered.Skip(skip).Take(pageSize).ToList(), taxonomyGUID);
            }
        }

        /// <summary>
        /// The number of entries (not hits per category) for the matchcode.
        /// </summary>
        public static int GetAllItemsSize(Guid userGUID, int permission, string matchcode, Guid principalGUID, Guid? contentTypeGUID, List<Guid> appConfigGUIDs, bool withSecurity)
        {
            List<Guid> allowed = withSecurity ? MBSv6DynamicContent.GetAllowedGUIDs(principalGUID, userGUID, permission) : null;
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                // Applies the Query filters only. No category or refine filter is added here, and
                // the count is of entries.
                return Query(context, matchcode, principalGUID, contentTypeGUID, appConfigGUIDs, allowed).Count();
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Writes the search entry of a content item (its GUID is the item's), or refreshes its
        /// title and description when it exists. Returns the entry's GUID, Guid.Empty when saving
        /// fails.
        /// </summary>
        public static Guid CreateItem(Guid guid, string title, string description, Guid contentTypeGUID, Guid appConfigGUID, Guid principalGUID, Guid userGUID)
        {
            try
            {
                using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
                {
                    // The lookup is by GUID alone. An existing entry keeps its principal, form,
                    // configuration and creator, and only its text and modification data change.
                    tblSearch entry = context.tblSearch.Where(query => query.GUID == guid).FirstOrDefault();
                    if (entry == null)
                    {
                        entry = new tblSearch();
                        entry.GUID = guid;
                        entry.PrincipalGUID = principalGUID;
                        entry.ContentTypeGUID = contentTypeGUID;
                        entry.AppConfigGUID = appConfigGUID;
                        entry.CreatedBy = userGUID;
                        entry.CreatedAt = DateTime.Now;
                        context.tblSearch.AddObject(entry);
                    }
                    // A null title is stored as empty, while the description is stored as given.
                    entry.Title = title ?? string.Empty;
                    entry.Description = description;
                    entry.ModifiedBy = userGUID;
                    entry.ModifiedAt = DateTime.Now;
                    context.SaveChanges();
                    return entry.GUID;
                }
            }
            catch (Exception ex)
            {
                // Logs only the message and returns Guid.Empty, so callers tell failure apart from
                // success by that value.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Removes the entry of a content item with its categories; false when there is none.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                // The entry must belong to the principal. Its categories are then found by
                // SearchGUID alone.
                tblSearch entry = context.tblSearch.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (entry == null)
                {
                    return false;
                }
                // Category rows are marked for deletion before the entry, and everything is
                // removed in the single SaveChanges below.
                foreach (tblSearchTaxonomy term in context.tblSearchTaxonomy.Where(query => query.SearchGUID == guid).ToList())
                {
                    context.DeleteObject(term);
                }
                context.DeleteObject(entry);
                context.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Gives the entry the category, as the content item has it. An existing assignment is
        /// kept.
        /// </summary>
        public static bool AssignRelatedTaxonomy(Guid contentGUID, Guid taxonomyGUID, Guid tableGUID, string name)
        {
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                // Checking for the pair first means repeated calls create no duplicate assignment.
                // The result is true both when a row is added and when one already exists.
                if (!context.tblSearchTaxonomy.Any(query => query.SearchGUID == contentGUID && query.TaxonomyGUID == taxonomyGUID))
                {
                    tblSearchTaxonomy term = new tblSearchTaxonomy();
                    term.GUID = Guid.NewGuid();
                    term.SearchGUID = contentGUID;
                    term.TaxonomyGUID = taxonomyGUID;
                    term.TableGUID = tableGUID;
                    term.Name = name ?? string.Empty;
                    context.tblSearchTaxonomy.AddObject(term);
                    context.SaveChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes every assignment of this category to the entry. SaveChanges runs even when none
        /// was found.
        /// </summary>
        public static void RemoveRelatedTaxonomybyContentItem(Guid contentGUID, Guid taxonomyGUID)
        {
            using (sellario6searchEntities context = SELLARIOSearchContext.GetContext())
            {
                foreach (tblSearchTaxonomy term in context.tblSearchTaxonomy.Where(query => query.SearchGUID == contentGUID && query.TaxonomyGUID == taxonomyGUID).ToList())
                {
                    context.DeleteObject(term);
                }
                context.SaveChanges();
            }
        }
        #endregion

        /// <summary>
        /// Hit list item: title in bold, description, and the category below.
        /// </summary>
        public static string GetListTemplate()
        {
            // XAML item template whose bindings Title, Description and Taxonomy must match the
            // property names of this class.
            return "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='2' Text='{Binding Taxonomy}' Margin='3' FontStyle='Italic' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
        }
    }
}
