/*
 * Reads and writes rows of tblAppModulFormConfig for one tenant and maps them to this serializable
 * object, where the row's PrincipalGUID appears as MandantGUID. Each static method gets its own
 * context from SELLARIOFarmContext.GetContext, and every lookup filters on both the row GUID and
 * the tenant GUID. The write methods save their change and then call GetItem on a fresh context,
 * so callers get the stored state back, or null when the row is not found. GetItemByForm builds a
 * store query with numbered placeholders instead of using the shared Projection, and
 * GetListTemplate supplies XAML that binds to this class's own properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Linq.Expressions;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    [Serializable]
    public partial class MBSv6AppPackage : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// The three text fields start empty and are never filled by the query methods here,
        /// because neither Projection nor the GetItemByForm mapping assigns them.
        /// </summary>
        private string _ConfigText = String.Empty;
        private Guid _MandantGUID;
        private Guid _AppConfigGUID;
        private Guid _ModulGUID;
        private Guid _FormGUID;
        private string _ModulText = String.Empty;
        private string _FormText = String.Empty;
        private string _ItemsSourceBinding = String.Empty;
        private string _SelectedItemBinding = String.Empty;
        private string _ListType = String.Empty;
        private string _PageLayout = String.Empty;
        /// <summary>
        /// Position within one application configuration; GetAllItems sorts on it in ascending
        /// order, and PushUp and PushDown move it by one.
        /// </summary>
        private int _OrderPosition = 0;
        /// <summary>
        /// Null means no custom page layout is assigned; CreateItem leaves it unset, and UpdateItem
        /// or UpdateCustomPageLayout can set or clear it.
        /// </summary>
        private Guid? _CustomPageLayout = null;

        [System.Data.Linq.Mapping.Column(Name = "MandantGUID", Storage = "MandantGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid MandantGUID { get { return _MandantGUID; } set { _MandantGUID = value; } }

        [System.Data.Linq.Mapping.Column(Name = "AppConfigGUID", Storage = "AppConfigGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid AppConfigGUID { get { return _AppConfigGUID; } set { _AppConfigGUID = value; } }
        public String ConfigText { get { return _ConfigText; } set { _ConfigText = value; } }

        [System.Data.Linq.Mapping.Column(Name = "ModulGUID", Storage = "ModulGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid ModulGUID { get { return _ModulGUID; } set { _ModulGUID = value; } }
        public String ModulText { get { return _ModulText; } set { _ModulText = value; } }

        [System.Data.Linq.Mapping.Column(Name = "FormGUID", Storage = "FormGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid FormGUID { get { return _FormGUID; } set { _FormGUID = value; } }
        public String FormText { get { return _FormText; } set { _FormText = value; } }

        [System.Data.Linq.Mapping.Column(Name = "ItemsSourceBinding", Storage = "ItemsSourceBinding", DbType = "nvarchar(50) NULL")]
        public string ItemsSourceBinding { get { return _ItemsSourceBinding; } set { _ItemsSourceBinding = value; } }

        [System.Data.Linq.Mapping.Column(Name = "SelectedItemBinding", Storage = "SelectedItemBinding", DbType = "nvarchar(50) NULL")]
        public string SelectedItemBinding { get { return _SelectedItemBinding; } set { _SelectedItemBinding = value; } }

        [System.Data.Linq.Mapping.Column(Name = "ListTypeValue", Storage = "ListTypeValue", DbType = "nvarchar(50) NULL")]
        public string ListTypeValue { get { return _ListType; } set { _ListType = value; } }

        [System.Data.Linq.Mapping.Column(Name = "PageLayoutValue", Storage = "PageLayoutValue", DbType = "nvarchar(50) NULL")]
        public string PageLayoutValue { get { return _PageLayout; } set { _PageLayout = value; } }

        [System.Data.Linq.Mapping.Column(Name = "OrderPosition", Storage = "OrderPosition", DbType = "int NOT NULL")]
        public int OrderPosition { get { return _OrderPosition; } set { _OrderPosition = value; } }
        [System.Data.Linq.Mapping.Column(Name = "CustomPageLayoutGUID", Storage = "CustomPageLayoutGUID", DbType = "UniqueIdentifier NULL")]
        public Guid? CustomPageLayoutGUID { get { return _CustomPageLayout; } set { _CustomPageLayout = value; } }

        /// <summary>
        /// Counts every row of the tenant across all application configurations, not only those of
        /// one configuration.
        /// </summary>
        public static int GetAllItemsSize(Guid principalGUID)
        { 
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                return db != null ? db.tblAppModulFormConfig.Where(item => item.PrincipalGUID == principalGUID).Count() : 1;
            }
        }
        
        /// <summary>
        /// Kept as an expression tree rather than a compiled delegate so that Select(Projection) is
        /// translated into the database query and only the listed columns are read; GetItem and
        /// GetAllItems both use it, so a new mapped column must be added here to reach either of
        /// them.
        /// </summary>
        private static readonly System.Linq.Expressions.Expression<Func<tblAppModulFormConfig, MBSv6AppPackage>> Projection =
            query => new MBSv6AppPackage
            {
                GUID = query.GUID,
                Title = query.Title,
                MandantGUID = query.PrincipalGUID,
                AppConfigGUID = query.ApplicationConfigGUID,
                ModulGUID = query.ModulGUID,
                FormGUID = query.FormGUID,
                ItemsSourceBinding = query.ItemsSourceBinding,
                SelectedItemBinding = query.SelectedItemBinding,
                ListTypeValue = query.ListTypeValue,
                PageLayoutValue = query.PageLayoutValue,
                CustomPageLayoutGUID = query.CustomPageLayoutGUID,
                OrderPosition = query.OrderPosition
            };

        /// <summary>
        /// Null when the entry does not exist or belongs to another tenant.
        /// </summary>
        public static MBSv6AppPackage GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                // Filtering on the tenant as well as on the GUID means a GUID from another tenant
                // returns null, just like a missing one.
                return db != null ? db.tblAppModulFormConfig.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).Select(Projection).FirstOrDefault() : null;
            }
        }

        /// <summary>
        /// The entries of one application configuration, in their order position.
        /// </summary>
        public static List<MBSv6AppPackage> GetAllItems(MBSv6AppConfig appConfig)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    // The sort runs on the projected OrderPosition in ascending order, so an entry
                    // with position 1 comes before one with position 3; entries with equal
                    // positions have no guaranteed order among themselves.
                    return db.tblAppModulFormConfig.Where(query => query.PrincipalGUID == appConfig.MandantGUID && query.ApplicationConfigGUID == appConfig.GUID).Select(Projection).OrderBy(item => item.OrderPosition).ToList();
                }
            }
            // Reached only when no context was obtained, so callers get an empty list instead of
            // null.
            return new List<MBSv6AppPackage>();
        }

        /// <summary>
        /// Returns the tenant's entries that match both the module and the form and belong to any
        /// of the given application configurations.
        /// </summary>
        public static List<MBSv6AppPackage> GetItemByForm(Guid principalGUID, List<Guid> appConfigGUIDs, Guid modulGUID, Guid formGUID)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();
            if (db != null)
            {

                // An empty configuration list returns null rather than an empty list, so callers
                // must check for null.
                if (appConfigGUIDs.Count == 0)
                    return null;

                // Placeholders {0} to {2} are taken by tenant, module and form, so each
                // configuration GUID goes into the slot index + 2. For two GUIDs a and b, the
                // parameters become [principal, modul, form, a, b] and the condition becomes
                // "amfc.ApplicationConfigGUID = {3} OR amfc.ApplicationConfigGUID = {4}".
                string condition = "";
                int index = 1;
                int count = appConfigGUIDs.Count;

                List<object> parameters = new List<object>();
                parameters.Add(principalGUID);
                parameters.Add(modulGUID);
                parameters.Add(formGUID);

                while (index <= count)
                {
                    condition = condition + " amfc.ApplicationConfigGUID = {" + (index + 2).ToString() + "} ";
                    parameters.Add(appConfigGUIDs[index - 1]);
                    // The OR is appended only between terms, so the last term has none and the
                    // parenthesized condition stays valid.
                    if (index < count)
                    {
                        condition = condition + " OR ";
                    }
                    index = index + 1;
                }

                // Each column alias matches a property name of this class, because
                // ExecuteStoreQuery fills the result objects by matching column names to property
                // names; renaming a property without changing its alias leaves that value unset.
                string queryString = "SELECT amfc.GUID as GUID," +
                " amfc.Title as Title," +
                " amfc.ApplicationConfigGUID as AppConfigGUID," +
                " amfc.ModulGUID as ModulGUID," +
                " amfc.FormGUID as FormGUID," +
                " amfc.PrincipalGUID as MandantGUID," +
                " amfc.ItemsSourceBinding as ItemsSourceBinding," +
                " amfc.SelectedItemBinding as SelectedItemBinding," +
                " amfc.PageLayoutValue as PageLayoutValue," +
                " amfc.ListTypeValue as ListTypeValue," +
                " amfc.CustomPageLayoutGUID as CustomPageLayoutGUID," +
                " amfc.OrderPosition as OrderPosition " +
                " FROM tblAppModulFormConfig as amfc " +
                " WHERE amfc.PrincipalGUID = {0} " +
                " AND amfc.ModulGUID = {1} " +
                " AND amfc.FormGUID = {2} " +
                " AND (" + condition + ") ";

                // The store results are copied into new objects field by field; the text
                // properties stay empty, just as they do with Projection.
                var config = db.ExecuteStoreQuery<MBSv6AppPackage>(queryString, parameters.ToArray())
                              .Select(query => 
                                  new MBSv6AppPackage
                                  {                                  
                                      GUID = query.GUID,
                                      Title = query.Title,
                                      MandantGUID = query.MandantGUID,
                                      AppConfigGUID = query.AppConfigGUID,
                                      ModulGUID = query.ModulGUID,
                                      FormGUID = query.FormGUID,
                                      ItemsSourceBinding = query.ItemsSourceBinding,
                                      SelectedItemBinding = query.SelectedItemBinding,
                                      ListTypeValue = query.ListTypeValue,
                                      PageLayoutValue = query.PageLayoutValue,
                                      CustomPageLayoutGUID = query.CustomPageLayoutGUID,
                                      OrderPosition = query.OrderPosition
                                  });
                return config.ToList();
            }
            else return null;
        }

        /// <summary>
        /// Creates an entry with fixed binding names "Items" and "SelectedItem", order position 1
        /// and no custom page layout, then returns it as re-read through GetItem.
        /// </summary>
        public static MBSv6AppPackage CreateItem(string title, Guid appConfigGUID, Guid modulGUID, Guid formGUID, Guid principalGUID, string pageLayout, string listtype)
        {
            try
            {
                // A null context or a failing save throws here and lands in the catch block, which
                // logs the failure and returns null instead of passing the exception on.
                sellario6farmEntities db = SELLARIOFarmContext.GetContext();
                Guid newGUID = System.Guid.NewGuid();
                tblAppModulFormConfig newItem = new tblAppModulFormConfig();

                newItem.GUID = newGUID;
                newItem.Title = title;
                newItem.ApplicationConfigGUID = appConfigGUID;
                newItem.PrincipalGUID = principalGUID;
                newItem.ListTypeValue = listtype;
                newItem.PageLayoutValue = pageLayout;
                newItem.ItemsSourceBinding = "Items";
                newItem.SelectedItemBinding = "SelectedItem";
                newItem.ModulGUID = modulGUID;
                newItem.FormGUID = formGUID;
                // Every new entry starts at position 1, so several new entries in one
                // configuration share the same position until PushUp or PushDown changes them.
                newItem.OrderPosition = 1;

                db.tblAppModulFormConfig.AddObject(newItem);
                db.SaveChanges();
                db.Dispose();
                
                // Re-reading confirms the insert through a separate context and returns the entry
                // in the same shape as GetItem.
                return MBSv6AppPackage.GetItem(newGUID, principalGUID);
            }
            catch (Exception)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "creating item takes a mistake.");
                return null;
            }
        }

        /// <summary>
        /// Deletes only when the GUID belongs to the given tenant; a GUID from another tenant is
        /// treated the same as a missing one.
        /// </summary>
        public static bool DeleteItem(Guid GUID, Guid principalGUID)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();
            tblAppModulFormConfig item = db.tblAppModulFormConfig.Where(query => query.GUID == GUID && query.PrincipalGUID == principalGUID).FirstOrDefault();

            if (item != null)
            {
                db.DeleteObject(item);
                db.SaveChanges();
                db.Dispose();
                // After the delete is saved, GetItem queries a new context, and true is returned
                // only if the row can no longer be found there.
                if (MBSv6AppPackage.GetItem(GUID, principalGUID) == null)
                {
                    return true;
                }
                else
                {
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
                    return false;
                }
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
                return false;
            } 
        }

        /// <summary>
        /// Copies every editable field from the given object onto the stored row, found by
        /// item.GUID and item.MandantGUID. OrderPosition, the tenant and the GUID itself are left
        /// unchanged, so positions are changed only through PushUp and PushDown.
        /// </summary>
        public static MBSv6AppPackage UpdateItem(MBSv6AppPackage item)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            tblAppModulFormConfig existItem = db.tblAppModulFormConfig.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();

            if (existItem != null)
            {
                existItem.Title = item.Title;
                existItem.PageLayoutValue = item.PageLayoutValue;
                existItem.ListTypeValue = item.ListTypeValue;
                existItem.ItemsSourceBinding = item.ItemsSourceBinding;
                existItem.SelectedItemBinding = item.SelectedItemBinding;
                existItem.ApplicationConfigGUID = item.AppConfigGUID;
                existItem.ModulGUID = item.ModulGUID;
                existItem.FormGUID = item.FormGUID;
                // A null CustomPageLayoutGUID on the incoming object clears the stored layout,
                // because the value is copied as it is.
                existItem.CustomPageLayoutGUID = item.CustomPageLayoutGUID;

                db.SaveChanges();
                db.Dispose();
                // Returns the row as re-read after saving, not the object that was passed in.
                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                return null;
            }
        }
        /// <summary>
        /// Changes only the custom page layout reference and leaves all other stored fields as they
        /// were, even if they differ on the passed object.
        /// </summary>
        public static MBSv6AppPackage UpdateCustomPageLayout(MBSv6AppPackage item)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            tblAppModulFormConfig existItem = db.tblAppModulFormConfig.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();

            if (existItem != null)
            {
                existItem.CustomPageLayoutGUID = item.CustomPageLayoutGUID;

                db.SaveChanges();
                db.Dispose();
                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                return null;
            }
        }
        /// <summary>
        /// Raises the position by one with no upper limit; since GetAllItems sorts ascending, a
        /// higher number moves the entry later in that list, for example from 2 to 3.
        /// </summary>
        public static MBSv6AppPackage PushUp(MBSv6AppPackage item)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                tblAppModulFormConfig existItem = db.tblAppModulFormConfig.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                if (existItem != null)
                {
                    existItem.OrderPosition = existItem.OrderPosition + 1;
                    db.SaveChanges();
                    // GetItem opens a second context while this one is still open, so the result
                    // reflects the committed save.
                    return GetItem(item.GUID, item.MandantGUID);
                }
                else return null;
            }
        }
        /// <summary>
        /// Lowers the position by one but never below 0; at position 0 nothing changes and
        /// SaveChanges has no pending edit to write.
        /// </summary>
        public static MBSv6AppPackage PushDown(MBSv6AppPackage item)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                tblAppModulFormConfig existItem = db.tblAppModulFormConfig.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                if (existItem != null)
                {
                    if (existItem.OrderPosition > 0)
                    {
                        existItem.OrderPosition = existItem.OrderPosition - 1;
                    }
                    db.SaveChanges();
                    return GetItem(item.GUID, item.MandantGUID);
                }
                else return null;
            }
        }
        /// <summary>
        /// Returns a XAML DataTemplate using single-quoted attributes. It has two rows: the title
        /// spans columns 1 to 3 in the first row, and the list type and page layout share the
        /// second row. Its bindings name Title, ListTypeValue and PageLayoutValue, so renaming
        /// those properties breaks the template without a compile error.
        /// </summary>
        public static string GetListTemplate()
        {
            string content = string.Empty;
            content = "<DataTemplate><Border ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='Title' FontWeight='Bold' Margin='3' /><TextBlock Grid.Column='1' Grid.Row='0' Grid.ColumnSpan='3' Text='{Binding Title}'  Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='List Type' FontWeight='Bold' Margin='3' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding ListTypeValue}'  Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='2' Grid.Row='1' Text='Page Layout' FontWeight='Bold' Margin='3' /><TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding PageLayoutValue}'  Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return content;
        }
    }
}
