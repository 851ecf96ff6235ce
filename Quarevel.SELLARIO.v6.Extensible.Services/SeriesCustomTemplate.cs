/*
 * Reads, creates, updates and deletes template rows in the tblTemplates entity set, scoped to a
 * principal GUID, and maps each row into a SeriesCustomTemplate. Every data method opens its own
 * context from SELLARIOExtensibleDataContext.GetContext in a using block, and returns null, false
 * or an empty list when that context is null. Reads project a row into a new object and copy the
 * XAML column into both Template and XAML. CreateItem, UpdateItem and DeleteItem reread through
 * GetItem after SaveChanges, so their results reflect what was stored. Two further methods return
 * fixed XAML DataTemplate markup that binds Title and Description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Objects;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    /// <summary>
    /// One template row held in memory. GUID, Title, Description and Template are set by the
    /// queries but not declared here, so they come from SELLARIOBaseObject; the fields below hold
    /// the remaining columns.
    /// </summary>
    public class SeriesCustomTemplate : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// Backing fields start as empty strings, false and Guid.Empty, so an object built without
        /// a query never returns null from them unless a caller assigns null.
        /// </summary>
        private string _TemplateType = string.Empty;
        private string _XAML = string.Empty;
        private string _Key = string.Empty;
        private bool _IsMarketplaceAllowed = false;
        private string _MPKey = string.Empty;
        private string _FilePath = string.Empty;
        /// <summary>
        /// The queries fill this from the row's PrincipalGUID. UpdateItem pairs it with GUID to
        /// find the row, so it must be set before an update.
        /// </summary>
        private Guid _MandantGUID = Guid.Empty;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        public string TemplateType
        {
            get { return _TemplateType; }
            set { _TemplateType = value; }
        }
        public string XAML
        {
            get { return _XAML; }
            set { _XAML = value; }
        }
        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }
        public bool IsMarketplaceAllowed
        {
            get { return _IsMarketplaceAllowed; }
            set { _IsMarketplaceAllowed = value; }
        }
        /// <summary>
        /// Mirrors the MPKey column. CreateItem fills that column from its ExtKey argument.
        /// </summary>
        public string MPKey
        {
            get { return _MPKey; }
            set { _MPKey = value; }
        }
        /// <summary>
        /// No query in this class sets FilePath, so it stays empty unless a caller assigns it.
        /// </summary>
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }
        #region Methods

        /// <summary>
        /// Returns templates of one principal and one type, sorted by Title, optionally narrowed by
        /// Matchcode. Both branches build the same projection and differ only in the filter.
        /// </summary>
        public static List<SeriesCustomTemplate> GetAllItems(Guid principalGUID, string templateType, string Matchcode = null)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<SeriesCustomTemplate> templates;
                    // A null or empty Matchcode, the default, applies no text filter.
                    if (string.IsNullOrEmpty(Matchcode))
                    {
                        templates = context.tblTemplates.Where(
                        query2 => query2.PrincipalGUID == principalGUID
                        && query2.TemplateType == templateType).Select(query => new SeriesCustomTemplate()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            TemplateType = query.TemplateType,
                            Template = query.XAML,
                            XAML = query.XAML,
                            Key = query.ResourceKey,
                            IsMarketplaceAllowed = query.IsMarketplace,
                            MPKey = query.MPKey
                        });
                        // OrderBy is applied to the IQueryable before ToList, so the sort is part
                        // of the database query.
                        return templates.OrderBy(item => item.Title).ToList();
                    }
                    else
                    {
                        // Name and Description are lowercased before Contains, but Matchcode is
                        // used as given. For example, Matchcode "inv" matches a Name of "Invoice",
                        // while "Inv" matches no row. A row is kept when either column contains
                        // the text.
                        templates = context.tblTemplates.Where(
                        query2 => query2.PrincipalGUID == principalGUID
                        && query2.TemplateType == templateType
                        && (
                        query2.Name.ToLower().Contains(Matchcode)
                        ||
                        query2.Description.ToLower().Contains(Matchcode)
                        )
                        ).Select(query => new SeriesCustomTemplate()
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            TemplateType = query.TemplateType,
                            Template = query.XAML,
                            XAML = query.XAML,
                            Key = query.ResourceKey,
                            IsMarketplaceAllowed = query.IsMarketplace,
                            MPKey = query.MPKey
                        });
                        return templates.OrderBy(item => item.Title).ToList();
                    }
                }
            }
            // Reached only when GetContext returned null.
            return new List<SeriesCustomTemplate>();
        }
        /// <summary>
        /// Looks up one template by its GUID and principal. A GUID that belongs to another
        /// principal yields null, the same as a missing row, because FirstOrDefault returns null
        /// when nothing matches.
        /// </summary>
        public static SeriesCustomTemplate GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    SeriesCustomTemplate item;
                    item = (from query in context.tblTemplates where query.GUID == guid && query.PrincipalGUID == principalGUID select new SeriesCustomTemplate { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, TemplateType = query.TemplateType, Template = query.XAML, XAML = query.XAML, Key = query.ResourceKey, IsMarketplaceAllowed = query.IsMarketplace, MPKey = query.MPKey }).FirstOrDefault();
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Finds a template by ResourceKey within one principal. If several rows share the key,
        /// FirstOrDefault returns one of them with no ordering applied. Returns null when nothing
        /// matches or the context is null.
        /// </summary>
        public static SeriesCustomTemplate GetItemByKey(string key, Guid principalGUID)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    SeriesCustomTemplate item;
                    item = context.tblTemplates.Where(query => query.ResourceKey == key && query.PrincipalGUID == principalGUID).Select(query => new SeriesCustomTemplate { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, TemplateType = query.TemplateType, Template = query.XAML, XAML = query.XAML, Key = query.ResourceKey, IsMarketplaceAllowed = query.IsMarketplace, MPKey = query.MPKey }).FirstOrDefault();
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// Inserts a row with a fresh GUID and IsMarketplace set to false. ExtKey, empty by
        /// default, goes into MPKey. Any exception is caught and its stack trace is appended to the
        /// errors log, and the method then returns null.
        /// </summary>
        public static SeriesCustomTemplate CreateItem(string name, string description, string RessourceKey, Guid principalGUID, string templateType, string XAML, string ExtKey = "")
        {
            try
            {
                using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
                {
                    if (context != null)
                    {
                        tblTemplates newItem = new tblTemplates();
                        newItem.GUID = Guid.NewGuid();
                        newItem.Name = name;
                        newItem.Description = description;
                        newItem.PrincipalGUID = principalGUID;
                        newItem.TemplateType = templateType;
                        newItem.XAML = XAML;
                        newItem.ResourceKey = RessourceKey;
                        newItem.IsMarketplace = false;
                        newItem.MPKey = ExtKey;
                        context.tblTemplates.AddObject(newItem);
                        context.SaveChanges();
                        // GetItem opens a second context and rereads the saved row, so the
                        // returned object reflects the stored values rather than the arguments.
                        return GetItem(newItem.GUID, principalGUID);
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
            return null;
        }
        /// <summary>
        /// Writes back only Name, Description and IsMarketplace. Changes a caller made to XAML,
        /// Key, TemplateType or MPKey on the item are ignored. The row is matched on item.GUID and
        /// item.MandantGUID. There is no try block here, so exceptions from the query or
        /// SaveChanges reach the caller.
        /// </summary>
        public static SeriesCustomTemplate UpdateItem(SeriesCustomTemplate item)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    var obj = (from query in context.tblTemplates where query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID select query).FirstOrDefault();
                    if (obj != null)
                    {
                        obj.Name = item.Title;
                        obj.Description = item.Description;
                        obj.IsMarketplace = item.IsMarketplaceAllowed;
                        context.SaveChanges();
                        // Returns the row as reread after saving, through a separate context.
                        return GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }
            // Reached when the context is null or no row matches the GUID and principal pair. The
            // same log text is written in both cases.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }
        /// <summary>
        /// Returns true only when the row existed, was deleted, and a follow-up GetItem no longer
        /// finds it. It returns false for a missing row, a null context or a caught exception,
        /// which is logged with its stack trace.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
                {
                    if (context != null)
                    {
                        var template = (from query in context.tblTemplates where query.GUID == guid && query.PrincipalGUID == principalGUID select query).FirstOrDefault();
                        if (template != null)
                        {
                            context.DeleteObject(template);
                            context.SaveChanges();
                            // GetItem runs on a new context, so this check queries the stored data
                            // rather than the change tracker of the context that performed the
                            // delete.
                            if (GetItem(guid, principalGUID) == null)
                                return true;
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
            }
            return false;
        }


        /// <summary>
        /// Returns a DataTemplate string: a two-by-two grid with bold labels "Title" and
        /// "Description" in the Auto-width first column and the bound Title and Description values
        /// in the star-width second column, trimmed with ellipses.
        /// </summary>
        public static string GetListTemplate()
        {
            // This empty value is overwritten on the next assignment before it is ever read.
            string template = string.Empty;

            template = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='Title' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding Title}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Description' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";


            return template;
        }
        /// <summary>
        /// Returns a fixed DataTemplate string with the same grid layout as GetListTemplate,
        /// binding Title and Description.
        /// </summary>
        public static string GetRelatedListTemplate()
        {
            string template = string.Empty;
            template = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='Auto'/><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='Title' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding Title}' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='Description' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";


            return template;
        }
        #endregion

    }

}
