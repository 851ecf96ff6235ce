using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    /// <summary>
    /// A content item of a form (ContentTypeGUID) of a principal (MandantGUID). The value of the
    /// column at position n of the form is held in Prop{n}. A deleted item first goes to the
    /// trash (Status 1) and can be moved back; DeleteItem removes it for good. The static
    /// members load and store it through tblDynamicContent.
    /// </summary>
    [Serializable]
    public class MBSv6DynamicContent : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// Number of value slots (Prop1 ... Prop25) of a content item.
        /// </summary>
        public const int PropCount = 25;
        public const int StatusLive = 0;
        public const int StatusTrash = 1;

        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID { get { return _MandantGUID; } set { _MandantGUID = value; } }

        private Guid _ContentTypeGUID;
        public Guid ContentTypeGUID { get { return _ContentTypeGUID; } set { _ContentTypeGUID = value; } }

        private Guid _AppConfigGUID;
        public Guid AppConfigGUID { get { return _AppConfigGUID; } set { _AppConfigGUID = value; } }

        private int _Status = StatusLive;
        public int Status { get { return _Status; } set { _Status = value; } }

        /// <summary>
        /// The predicate (verb) to link this item with when it is assigned to another item; not
        /// stored with the item itself.
        /// </summary>
        private Guid? _HelperPredicateGUID;
        public Guid? HelperPredicateGUID { get { return _HelperPredicateGUID; } set { _HelperPredicateGUID = value; } }

        private string _Prop1, _Prop2, _Prop3, _Prop4, _Prop5, _Prop6, _Prop7, _Prop8, _Prop9, _Prop10,
            _Prop11, _Prop12, _Prop13, _Prop14, _Prop15, _Prop16, _Prop17, _Prop18, _Prop19, _Prop20,
            _Prop21, _Prop22, _Prop23, _Prop24, _Prop25;
        public string Prop1 { get { return _Prop1; } set { _Prop1 = value; } }
        public string Prop2 { get { return _Prop2; } set { _Prop2 = value; } }
        public string Prop3 { get { return _Prop3; } set { _Prop3 = value; } }
        public string Prop4 { get { return _Prop4; } set { _Prop4 = value; } }
        public string Prop5 { get { return _Prop5; } set { _Prop5 = value; } }
        public string Prop6 { get { return _Prop6; } set { _Prop6 = value; } }
        public string Prop7 { get { return _Prop7; } set { _Prop7 = value; } }
        public string Prop8 { get { return _Prop8; } set { _Prop8 = value; } }
        public string Prop9 { get { return _Prop9; } set { _Prop9 = value; } }
        public string Prop10 { get { return _Prop10; } set { _Prop10 = value; } }
        public string Prop11 { get { return _Prop11; } set { _Prop11 = value; } }
        public string Prop12 { get { return _Prop12; } set { _Prop12 = value; } }
        public string Prop13 { get { return _Prop13; } set { _Prop13 = value; } }
        public string Prop14 { get { return _Prop14; } set { _Prop14 = value; } }
        public string Prop15 { get { return _Prop15; } set { _Prop15 = value; } }
        public string Prop16 { get { return _Prop16; } set { _Prop16 = value; } }
        public string Prop17 { get { return _Prop17; } set { _Prop17 = value; } }
        public string Prop18 { get { return _Prop18; } set { _Prop18 = value; } }
        public string Prop19 { get { return _Prop19; } set { _Prop19 = value; } }
        public string Prop20 { get { return _Prop20; } set { _Prop20 = value; } }
        public string Prop21 { get { return _Prop21; } set { _Prop21 = value; } }
        public string Prop22 { get { return _Prop22; } set { _Prop22 = value; } }
        public string Prop23 { get { return _Prop23; } set { _Prop23 = value; } }
        public string Prop24 { get { return _Prop24; } set { _Prop24 = value; } }
        public string Prop25 { get { return _Prop25; } set { _Prop25 = value; } }
        #endregion

        #region Mapping
        /// <summary>
        /// Copies the value slots Prop1 ... Prop25 between an item and a row; both name them
        /// alike.
        /// </summary>
        private static void CopyProps(object source, object target)
        {
            for (int i = 1; i <= PropCount; i++)
            {
                string name = "Prop" + i;
                PropertyInfo from = source.GetType().GetProperty(name);
                PropertyInfo to = target.GetType().GetProperty(name);
                to.SetValue(target, from.GetValue(source, null), null);
            }
        }

        private static MBSv6DynamicContent FromEntity(tblDynamicContent row)
        {
            MBSv6DynamicContent item = new MBSv6DynamicContent();
            item.GUID = row.GUID;
            item.Title = row.Title;
            item.Description = row.Description;
            item.MandantGUID = row.PrincipalGUID;
            item.ContentTypeGUID = row.ContentTypeGUID;
            item.ParentGUID = row.ContentTypeGUID;
            item.AppConfigGUID = row.AppConfigGUID;
            item.Status = row.Status;
            item.CreatedBy = row.CreatedBy;
            item.CreatedAt = row.CreatedAt;
            item.ModifiedBy = row.ModifiedBy;
            item.ModifiedAt = row.ModifiedAt;
            CopyProps(row, item);
            return item;
        }

        /// <summary>
        /// Orders by the value slots named in sortItems (key: slot number, 0 for the title; value:
        /// "DESC" for descending), then by title.
        /// </summary>
        private static IQueryable<tblDynamicContent> Sort(IQueryable<tblDynamicContent> query, List<KeyValuePair<int, string>> sortItems)
        {
            IOrderedQueryable<tblDynamicContent> ordered = null;
            if (sortItems != null)
            {
                foreach (KeyValuePair<int, string> sortItem in sortItems)
                {
                    string name = sortItem.Key <= 0 || sortItem.Key > PropCount ? "Title" : "Prop" + sortItem.Key;
                    ParameterExpression row = Expression.Parameter(typeof(tblDynamicContent), "row");
                    Expression<Func<tblDynamicContent, string>> key = Expression.Lambda<Func<tblDynamicContent, string>>(Expression.Property(row, name), row);
                    bool descending = string.Equals(sortItem.Value, "DESC", StringComparison.OrdinalIgnoreCase);
                    if (ordered == null)
                    {
                        ordered = descending ? query.OrderByDescending(key) : query.OrderBy(key);
                    }
                    else
                    {
                        ordered = descending ? ordered.ThenByDescending(key) : ordered.ThenBy(key);
                    }
                }
            }
            return ordered == null ? query.OrderBy(row => row.Title) : ordered.ThenBy(row => row.Title);
        }

        /// <summary>
        /// The GUIDs of the objects the user reaches through a group whose permission level holds
        /// a permission of at least the given order.
        /// </summary>
        internal static List<Guid> GetAllowedGUIDs(Guid principalGUID, Guid userGUID, int permission)
        {
            return SELLARIOSecurityReference.SecurityList(principalGUID, userGUID)
                .Where(reference => reference.PermOrder >= permission)
                .Select(reference => reference.ReferenceGUID)
                .Distinct()
                .ToList();
        }
        #endregion

        #region Queries
        /// <summary>
        /// Null when the GUID does not exist or belongs to another principal.
        /// </summary>
        public static MBSv6DynamicContent GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                tblDynamicContent row = context.tblDynamicContent.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                return row == null ? null : FromEntity(row);
            }
        }

        /// <summary>
        /// One page of the items of a form in the given configurations (all when the list is
        /// empty) with the given status, live by default. matchcode filters title and
        /// description; relatedItemGUID, unless empty, keeps the items linked from that item;
        /// each fixed column (item, predicate) keeps the items linked from that item with that
        /// predicate (any predicate for an empty one); taxonomyGUID, unless empty, keeps the items of
        /// that category. With security on only items the user may reach with the permission are
        /// listed.
        /// </summary>
        public static List<MBSv6DynamicContent> GetAllItems(Guid userGUID, int permission, string matchcode, Guid principalGUID, Guid contentTypeGUID, Guid relatedItemGUID, List<Guid> appConfigGUIDs, List<KeyValuePair<int, string>> sortItems, List<KeyValuePair<Guid, Guid>> fixedColumns, int pageSize, int currentPage, bool withSecurity, int status = StatusLive, Guid taxonomyGUID = default(Guid))
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                IQueryable<tblDynamicContent> query = context.tblDynamicContent.Where(row => row.PrincipalGUID == principalGUID && row.ContentTypeGUID == contentTypeGUID && row.Status == status);
                query = Filter(context, query, userGUID, permission, matchcode, principalGUID, appConfigGUIDs, withSecurity);

                if (relatedItemGUID != Guid.Empty)
                {
                    query = query.Where(row => context.tblReferences.Any(link => link.LeftGUID == relatedItemGUID && link.RightGUID == row.GUID));
                }
                return Page(Sort(Link(context, query, fixedColumns, taxonomyGUID), sortItems), pageSize, currentPage);
            }
        }

        /// <summary>
        /// The number of live items of the form that GetAllItems pages through without related
        /// item, with the same fixed columns and category.
        /// </summary>
        public static int GetAllItemsSize(Guid userGUID, int permission, string matchcode, Guid principalGUID, Guid contentTypeGUID, List<Guid> appConfigGUIDs, bool withSecurity, List<KeyValuePair<Guid, Guid>> fixedColumns, Guid taxonomyGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                IQueryable<tblDynamicContent> query = context.tblDynamicContent.Where(row => row.PrincipalGUID == principalGUID && row.ContentTypeGUID == contentTypeGUID && row.Status == StatusLive);
                return Link(context, Filter(context, query, userGUID, permission, matchcode, principalGUID, appConfigGUIDs, withSecurity), fixedColumns, taxonomyGUID).Count();
            }
        }

        /// <summary>
        /// Keeps the items linked to every fixed column's item and, unless empty, tagged with the
        /// category.
        /// </summary>
        private static IQueryable<tblDynamicContent> Link(sellario6contentEntities context, IQueryable<tblDynamicContent> query, List<KeyValuePair<Guid, Guid>> fixedColumns, Guid taxonomyGUID)
        {
            if (fixedColumns != null)
            {
                foreach (KeyValuePair<Guid, Guid> fixedColumn in fixedColumns)
                {
                    Guid leftGUID = fixedColumn.Key;
                    Guid predicateGUID = fixedColumn.Value;
                    query = query.Where(row => context.tblReferences.Any(link => link.LeftGUID == leftGUID && link.RightGUID == row.GUID && (predicateGUID == Guid.Empty || link.PredicateGUID == predicateGUID)));
                }
            }
            if (taxonomyGUID != Guid.Empty)
            {
                query = query.Where(row => context.tblTaxonomyReference.Any(term => term.ContentGUID == row.GUID && term.TaxonomyGUID == taxonomyGUID));
            }
            return query;
        }

        /// <summary>
        /// One page of the trash: items of every form with status trash, filtered as GetAllItems
        /// does.
        /// </summary>
        public static List<MBSv6DynamicContent> GetAllItems4Trash(Guid userGUID, int permission, string matchcode, Guid principalGUID, List<Guid> appConfigGUIDs, int pageSize, int currentPage, bool withSecurity)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                IQueryable<tblDynamicContent> query = context.tblDynamicContent.Where(row => row.PrincipalGUID == principalGUID && row.Status == StatusTrash);
                query = Filter(context, query, userGUID, permission, matchcode, principalGUID, appConfigGUIDs, withSecurity);
                return Page(Sort(query, null), pageSize, currentPage);
            }
        }

        private static IQueryable<tblDynamicContent> Filter(sellario6contentEntities context, IQueryable<tblDynamicContent> query, Guid userGUID, int permission, string matchcode, Guid principalGUID, List<Guid> appConfigGUIDs, bool withSecurity)
        {
            if (appConfigGUIDs != null && appConfigGUIDs.Count > 0)
            {
                query = query.Where(row => appConfigGUIDs.Contains(row.AppConfigGUID));
            }
            if (!string.IsNullOrEmpty(matchcode))
            {
                query = query.Where(row => row.Title.Contains(matchcode) || row.Description.Contains(matchcode));
            }
            if (withSecurity)
            {
                List<Guid> allowed = GetAllowedGUIDs(principalGUID, userGUID, permission);
                query = query.Where(row => allowed.Contains(row.GUID));
            }
            return query;
        }

        /// <summary>
        /// Page numbers start at 1; a page below 1 counts as the first.
        /// </summary>
        private static List<MBSv6DynamicContent> Page(IQueryable<tblDynamicContent> query, int pageSize, int currentPage)
        {
            int skip = pageSize * (Math.Max(currentPage, 1) - 1);
            return query.Skip(skip).Take(pageSize).ToList().Select(row => FromEntity(row)).ToList();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Stores a new item made by the user in the form and configuration; it keeps its GUID
        /// when one is set. Returns the stored item, or null when saving fails.
        /// </summary>
        public static MBSv6DynamicContent CreateItem(MBSv6DynamicContent item, Guid userGUID)
        {
            try
            {
                using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
                {
                    tblDynamicContent row = new tblDynamicContent();
                    row.GUID = item.GUID == Guid.Empty ? Guid.NewGuid() : item.GUID;
                    row.PrincipalGUID = item.MandantGUID;
                    row.ContentTypeGUID = item.ContentTypeGUID;
                    row.AppConfigGUID = item.AppConfigGUID;
                    row.Title = item.Title ?? string.Empty;
                    row.Description = item.Description;
                    row.Status = StatusLive;
                    row.CreatedBy = userGUID;
                    row.CreatedAt = DateTime.Now;
                    row.ModifiedBy = userGUID;
                    row.ModifiedAt = row.CreatedAt;
                    CopyProps(item, row);
                    context.tblDynamicContent.AddObject(row);
                    context.SaveChanges();
                    return FromEntity(row);
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes title, description and values. Null when the item is not found for
        /// item.MandantGUID.
        /// </summary>
        public static MBSv6DynamicContent UpdateItem(MBSv6DynamicContent item, Guid userGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                tblDynamicContent row = context.tblDynamicContent.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                if (row == null)
                {
                    return null;
                }
                row.Title = item.Title ?? string.Empty;
                row.Description = item.Description;
                row.ModifiedBy = userGUID;
                row.ModifiedAt = DateTime.Now;
                CopyProps(item, row);
                context.SaveChanges();
                return FromEntity(row);
            }
        }

        /// <summary>
        /// Puts the item into the trash; false when it is not found.
        /// </summary>
        public static bool MoveToTrash(Guid guid, Guid principalGUID)
        {
            return SetStatus(guid, principalGUID, StatusTrash);
        }

        /// <summary>
        /// Takes the item out of the trash back into its form; false when it is not found.
        /// </summary>
        public static bool MoveBackToTable(Guid guid, Guid principalGUID)
        {
            return SetStatus(guid, principalGUID, StatusLive);
        }

        private static bool SetStatus(Guid guid, Guid principalGUID, int status)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                tblDynamicContent row = context.tblDynamicContent.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (row == null)
                {
                    return false;
                }
                row.Status = status;
                context.SaveChanges();
                return true;
            }
        }

        /// <summary>
        /// Removes the item for good with its links to other items and its categories. True only
        /// when a fresh read no longer finds it.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                tblDynamicContent row = context.tblDynamicContent.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (row == null)
                {
                    return false;
                }
                foreach (tblReferences link in context.tblReferences.Where(query => query.LeftGUID == guid || query.RightGUID == guid).ToList())
                {
                    context.DeleteObject(link);
                }
                foreach (tblTaxonomyReference term in context.tblTaxonomyReference.Where(query => query.ContentGUID == guid).ToList())
                {
                    context.DeleteObject(term);
                }
                context.DeleteObject(row);
                context.SaveChanges();
            }
            return GetItem(guid, principalGUID) == null;
        }

        /// <summary>
        /// Links the item (right) to the parent item (left) as an item of the given form, with an
        /// optional predicate. An existing link is kept. False when saving fails.
        /// </summary>
        public static bool AssignRelatedItem(Guid parentGUID, Guid itemGUID, Guid contentTypeGUID, Guid? predicateGUID)
        {
            try
            {
                using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
                {
                    tblReferences link = context.tblReferences.Where(query => query.LeftGUID == parentGUID && query.RightGUID == itemGUID && query.RelatedContentTypeGUID == contentTypeGUID).FirstOrDefault();
                    if (link == null)
                    {
                        link = new tblReferences();
                        link.LeftGUID = parentGUID;
                        link.RightGUID = itemGUID;
                        link.RelatedContentTypeGUID = contentTypeGUID;
                        context.tblReferences.AddObject(link);
                    }
                    link.PredicateGUID = predicateGUID;
                    context.SaveChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
                return false;
            }
        }
        #endregion

        #region Taxonomy
        /// <summary>
        /// Gives the item the category; the form (table) is kept so categories can be listed per
        /// form. An existing assignment is kept.
        /// </summary>
        public static bool AssignRelatedTaxonomy(Guid contentGUID, Guid taxonomyGUID, Guid tableGUID, string name)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                if (!context.tblTaxonomyReference.Any(query => query.ContentGUID == contentGUID && query.TaxonomyGUID == taxonomyGUID && query.TableGUID == tableGUID))
                {
                    tblTaxonomyReference term = new tblTaxonomyReference();
                    term.ContentGUID = contentGUID;
                    term.TaxonomyGUID = taxonomyGUID;
                    term.TableGUID = tableGUID;
                    term.Name = name ?? string.Empty;
                    context.tblTaxonomyReference.AddObject(term);
                    context.SaveChanges();
                }
                return true;
            }
        }

        public static void RemoveRelatedTaxonomybyContentItem(Guid contentGUID, Guid taxonomyGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                foreach (tblTaxonomyReference term in context.tblTaxonomyReference.Where(query => query.ContentGUID == contentGUID && query.TaxonomyGUID == taxonomyGUID).ToList())
                {
                    context.DeleteObject(term);
                }
                context.SaveChanges();
            }
        }

        /// <summary>
        /// The categories of the item, by name.
        /// </summary>
        public static List<MBSv6DTORelatedTaxonomy> GetRelatedTaxonomyByContentItem(Guid contentGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                return ToDTO(context.tblTaxonomyReference.Where(query => query.ContentGUID == contentGUID).ToList());
            }
        }

        /// <summary>
        /// The categories used by the items of the form (table), each once, by name.
        /// </summary>
        public static List<MBSv6DTORelatedTaxonomy> GetRelatedTaxonomyByTable(Guid tableGUID)
        {
            using (sellario6contentEntities context = SELLARIOContentContext.GetContext())
            {
                return ToDTO(context.tblTaxonomyReference.Where(query => query.TableGUID == tableGUID).ToList());
            }
        }

        internal static List<MBSv6DTORelatedTaxonomy> ToDTO(List<tblTaxonomyReference> terms)
        {
            List<MBSv6DTORelatedTaxonomy> result = new List<MBSv6DTORelatedTaxonomy>();
            foreach (tblTaxonomyReference term in terms.OrderBy(item => item.Name))
            {
                if (!result.Any(item => item.GUID == term.TaxonomyGUID))
                {
                    result.Add(new MBSv6DTORelatedTaxonomy { GUID = term.TaxonomyGUID, Title = term.Name });
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Two-row list item bound to Title in bold and Description below.
        /// </summary>
        public static string GetListTemplate()
        {
            return "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
        }
    }
}
