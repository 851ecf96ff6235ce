/*
 * Maps rows of the tblFarm table onto MBSv6Farm objects and back, using an Entity Framework
 * ObjectContext from SELLARIOFarmContext.GetContext. Every database query filters by the tenant
 * GUID it is given. Read methods project rows into new instances. CreateItem, UpdateItem and
 * DeleteItem save through one context and then check the result by reading again with GetItem,
 * which opens its own context. DeleteItem first hands each of the farm's systems to
 * MBSv6System.DeleteItem and only then removes the farm row. Failures come back as null or false,
 * sometimes with a line written to the "errors" text log.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// A farm record holding database server settings, mail and proxy settings and a backup path.
    /// GUID, Title and Description are not declared here and come from the base type.
    /// </summary>
    public class MBSv6Farm : SELLARIOBaseObject, IPrincipal, IMBSv6Farm
    {
        /// <summary>
        /// Maps to the PrincipalGUID column. Together with GUID it forms the key that GetItem,
        /// UpdateItem and DeleteItem look up, and it is Guid.Empty until set.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        public string FarmDBServer
        {
            get { return _FarmDBServer; }
            set { _FarmDBServer = value; }
        }

        public string FarmDBName
        {
            get { return _FarmDBName; }
            set { _FarmDBName = value; }
        }

        public string SecurityDBServer
        {
            get { return _SecurityDBServer; }
            set { _SecurityDBServer = value; }
        }

        public string SecurityDBName
        {
            get { return _SecurityDBName; }
            set { _SecurityDBName = value; }
        }

        /// <summary>
        /// Proxy maps to CompanyProxy, Smtp to SmtpServer, and UserName and Password to
        /// MailUserName and MailPassword.
        /// </summary>
        public string Proxy
        {
            get { return _Proxy; }
            set { _Proxy = value; }
        }

        public string Smtp
        {
            get { return _Smtp; }
            set { _Smtp = value; }
        }

        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }

        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        public string BackupPath
        {
            get { return _BackupPath; }
            set { _BackupPath = value; }
        }

        /// <summary>
        /// Strings start as empty so a new or built item has no null settings, but rows read from
        /// the database may still set any of them to null.
        /// </summary>
        private Guid _MandantGUID;
        private string _FarmDBServer = string.Empty;
        private string _FarmDBName = string.Empty;
        private string _SecurityDBServer = string.Empty;
        private string _SecurityDBName = string.Empty;
        private string _Proxy = string.Empty;
        private string _Smtp = string.Empty;
        private string _UserName = string.Empty;
        private string _Password = string.Empty;
        private string _BackupPath = string.Empty;

        /// <summary>
        /// Alle Einträge abfragen
        /// </summary>
        /// <param name="principalGUID">Mandant GUID</param>
        /// <param name="matchcode">Nach welcher Bezeichnung soll der Eintrag gefunden werden</param>
        /// <returns></returns>
        public static List<MBSv6Farm> GetAllItems(Guid principalGUID, string matchcode = null)
        {
            // If no context is obtained, control drops through to the empty list at the end
            // instead of throwing.
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // A null or empty matchcode means no name filter, so every farm of the tenant
                    // is returned.
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        return context.tblFarm.Where(query => query.PrincipalGUID == principalGUID)
                            .Select(query => new MBSv6Farm
                            {
                                GUID = query.GUID,
                                Title = query.Name,
                                Description = query.Description,
                                MandantGUID = query.PrincipalGUID,
                                FarmDBServer = query.FarmDBServer,
                                FarmDBName = query.FarmDBName,
                                SecurityDBServer = query.SecurityDBServer,
                                SecurityDBName = query.SecurityDBName,
                                Proxy = query.CompanyProxy,
                                Smtp = query.SmtpServer,
                                UserName = query.MailUserName,
                                Password = query.MailPassword,
                                BackupPath = query.BackupPath
                            })
                            .OrderBy(item => item.Title)
                            .ToList();
                    }
                    else
                    {
                        // Both sides are lowercased, so the match ignores case and can hit
                        // anywhere in the name. For example, "nord" matches a farm named "Farm
                        // Nord-West".
                        return context.tblFarm.Where(query => query.PrincipalGUID == principalGUID && query.Name.ToLower().Contains(matchcode.ToLower()))
                            .Select(query => new MBSv6Farm
                            {
                                GUID = query.GUID,
                                Title = query.Name,
                                Description = query.Description,
                                MandantGUID = query.PrincipalGUID,
                                FarmDBServer = query.FarmDBServer,
                                FarmDBName = query.FarmDBName,
                                SecurityDBServer = query.SecurityDBServer,
                                SecurityDBName = query.SecurityDBName,
                                Proxy = query.CompanyProxy,
                                Smtp = query.SmtpServer,
                                UserName = query.MailUserName,
                                Password = query.MailPassword,
                                BackupPath = query.BackupPath
                            })
                            .OrderBy(item => item.Title)
                            .ToList();
                    }
                }
            }
            // Reached only when the context is null; a tenant without farms already gets an empty
            // list from the query above.
            return new List<MBSv6Farm>();
        }

        /// <summary>
        /// Item über GUID suchen
        /// </summary>
        /// <param name="guid">GUID des Eintrags</param>
        /// <returns></returns>
        public static MBSv6Farm GetItem(Guid guid, Guid principalGUID)
        {
            // This context is not checked for null. If no row matches the GUID and tenant pair,
            // FirstOrDefault yields null.
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                return context.tblFarm.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)
                    .Select(query => new MBSv6Farm
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.PrincipalGUID,
                        FarmDBServer = query.FarmDBServer,
                        FarmDBName = query.FarmDBName,
                        SecurityDBServer = query.SecurityDBServer,
                        SecurityDBName = query.SecurityDBName,
                        Proxy = query.CompanyProxy,
                        Smtp = query.SmtpServer,
                        UserName = query.MailUserName,
                        Password = query.MailPassword,
                        BackupPath = query.BackupPath
                    })
                    .FirstOrDefault();
            }
        }

        /// <summary>
        /// Neuen Eintrag erstellen
        /// </summary>
        /// <param name="name">Eintragsname</param>
        /// <param name="description">Beschreibung</param>
        /// <param name="principalGUID">Mandant Guid</param>
        /// <returns></returns>
        public static MBSv6Farm CreateItem(string name, string description, Guid principalGUID,
            string farmServer = @".\SQLEXPRESS", string farmDB = "sellario6farm",
            string securityServer = @".\SQLEXPRESS", string securityDB = "sellario6security")
        {
            // Any exception, including a failed save, is caught below and turns into a null
            // result.
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    // Names are unique per tenant only by exact comparison here, so the same name
                    // under another tenant, or with different casing in the database's comparison,
                    // is not caught by this check.
                    var item = context.tblFarm.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (item == null)
                    {
                        // Only the identity and the two database locations are set. Proxy, mail
                        // settings and BackupPath stay unset on the new row until UpdateItem
                        // writes them.
                        tblFarm db = new tblFarm();
                        db.GUID = Guid.NewGuid();
                        db.Name = name;
                        db.Description = description;
                        db.PrincipalGUID = principalGUID;
                        db.SecurityDBServer = securityServer;
                        db.SecurityDBName = securityDB;
                        db.FarmDBServer = farmServer;
                        db.FarmDBName = farmDB;
                        context.tblFarm.AddObject(db);
                        context.SaveChanges();
                        // The context is released before GetItem runs, so the returned item is
                        // read back from the store through a fresh context.
                        context.Dispose();
                        return GetItem(db.GUID, principalGUID);
                    }
                    else
                    {
                        // A duplicate name is logged and answered with null, the same result as a
                        // failure.
                        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Eintrag löschen.
        /// </summary>
        /// <param name="guid">Eintrags GUID</param>
        /// <returns></returns>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            // Systems are removed in their own contexts before the farm is loaded here. Errors in
            // that step are swallowed, so the farm deletion is still tried.
            DeleteRelatedSystems(guid, principalGUID);

            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    var item = context.tblFarm.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (item != null)
                    {
                        // Reloads the entity's values from the store so it matches the database
                        // after the system deletions made through other contexts.
                        context.Refresh(RefreshMode.StoreWins, item);
                        context.DeleteObject(item);
                        context.SaveChanges();

                        // Success is confirmed only if the row can no longer be found. A missing
                        // row, a row that still exists or any exception all give false.
                        var deletedItem = GetItem(guid, principalGUID);
                        if (deletedItem == null)
                            return true;
                    }
                }
            }
            catch (Exception) { }

            return false;
        }

        private static void DeleteRelatedSystems(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    var item = context.tblFarm.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (item != null)
                    {
                        // Only the GUIDs are collected from the related systems, and each one is
                        // passed with the same tenant GUID.
                        foreach (var system in item.tblSystem.Select(system => system.GUID))
                        {
                            MBSv6System.DeleteItem(system, principalGUID);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Eintrag aktualisieren.
        /// </summary>
        /// <param name="item">Eintrag</param>
        /// <returns></returns>
        public static MBSv6Farm UpdateItem(MBSv6Farm item)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // The keys are copied to locals and the query compares against those.
                    Guid itemGUID = item.GUID;
                    Guid mandantGUID = item.MandantGUID;
                    var entity = context.tblFarm.Where(query => query.GUID == itemGUID && query.PrincipalGUID == mandantGUID).FirstOrDefault();
                    if (entity != null)
                    {
                        // Every editable column is overwritten from the item, so empty or null
                        // values in the item clear the stored ones. GUID and MandantGUID are never
                        // written, so an update cannot move a farm to another tenant.
                        entity.Name = item.Title;
                        entity.Description = item.Description;
                        entity.SecurityDBServer = item.SecurityDBServer;
                        entity.SecurityDBName = item.SecurityDBName;
                        entity.FarmDBServer = item.FarmDBServer;
                        entity.FarmDBName = item.FarmDBName;
                        entity.CompanyProxy = item.Proxy;
                        entity.SmtpServer = item.Smtp;
                        entity.MailUserName = item.UserName;
                        entity.MailPassword = item.Password;
                        entity.BackupPath = item.BackupPath;

                        context.SaveChanges();
                        // Returns a freshly read copy rather than the argument, so callers see
                        // what was actually stored.
                        return GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }
            // Reached when the context is null or no farm matches the GUID and tenant pair.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }

        /// <summary>
        /// Templates, Strukturen
        /// </summary>
        #region Vorlagen

        /// <summary>
        /// Abfrage eines zufälligen Eintragsitems mit einem GUID, Titel, Beschreibung, MandantGUID
        /// </summary>
        /// <param name="principalGUID">Aktueller Mandant GUID</param>
        /// <returns></returns>
        public static MBSv6Farm BuildItem(Guid principalGUID)
        {
            // Builds an unsaved item with a new GUID and fixed placeholder texts. All other
            // settings keep their empty-string defaults.
            MBSv6Farm item = new MBSv6Farm()
            {
                GUID = Guid.NewGuid(),
                Title = "Title",
                Description = "Description",
                MandantGUID = principalGUID
            };
            return item;
        }

        /// <summary>
        /// Listen-Vorlage ist das DataTemplate für eine Liste.
        /// </summary>
        /// <returns></returns>
        public static string GetListTemplate()
        {
            string template = string.Empty;
            // XAML for a two-row list entry: Title in bold at size 14 above Description, both
            // bound by name and cut with an ellipsis when too long.
            template =
                "<DataTemplate>" +
                "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >" +
                "<Grid>" +
                "<Grid.RowDefinitions>" +
                "<RowDefinition Height='Auto'/>" +
                "<RowDefinition Height='Auto'/>" +
                "</Grid.RowDefinitions>" +
                "<Grid.ColumnDefinitions>" +
                "<ColumnDefinition Width='*'/>" +
                "</Grid.ColumnDefinitions>" +
                "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "</Grid>" +
                "</Border>" +
                "</DataTemplate>";
            return template;
        }
        #endregion
    }
}
