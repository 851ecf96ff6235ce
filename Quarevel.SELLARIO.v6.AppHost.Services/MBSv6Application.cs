/*
 * Provides owner-scoped create, read, update and delete operations for application records in the
 * tblApplication table, mapping each row to an MBSv6Application with GUID, Title, Description and
 * MandantGUID. It also returns a XAML list template for displaying these items. Every query
 * filters on the principal's GUID, so a caller only sees or changes rows whose OwnerGUID matches.
 * Create, update and delete read the record again through GetItem after writing, and that read
 * forms their result. Failures are appended as text to an "errors" file through
 * SELLARIOErrorLogging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    [Serializable()]
    public class MBSv6Application : SELLARIOBaseObject, IPrincipal
    {
        #region PROPERTIES

        /// <summary>
        /// Backing field for MandantGUID, the owner GUID that UpdateItem compares with a row's
        /// OwnerGUID to find the row it may change.
        /// </summary>
        private Guid _MandantGUID;
        /// <summary>
        /// Der Eigner des Accounts.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        #endregion

        #region WCF SERVICE METHODS

        /// <summary>
        /// Returns the owner's applications ordered by Title. A null or empty matchcode returns all
        /// of them; otherwise only rows whose Name or Description contains matchcode are returned,
        /// compared case-insensitively by lowercasing both sides, so "Shop" matches the Name
        /// "webshop". The query is deferred and runs when enumerated, using the context obtained
        /// here. If GetContext yields null, an empty list is returned.
        /// </summary>
        public static IEnumerable<MBSv6Application> GetAllItems(Guid principalGUID, string matchcode = null)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            if (db != null)
            {
                if (String.IsNullOrEmpty(matchcode))
                    return from query in db.tblApplication
                           where query.OwnerGUID == principalGUID
                           select new MBSv6Application
                           {
                               GUID = query.GUID,
                               Title = query.Name,
                               Description = query.Description,
                               MandantGUID = query.OwnerGUID
                           } into item
                           orderby item.Title
                           select item;
                else
                    return from query in db.tblApplication
                           where query.OwnerGUID == principalGUID && (query.Name.ToLower().Contains(matchcode.ToLower()) || query.Description.ToLower().Contains(matchcode.ToLower()))
                           select new MBSv6Application
                           {
                               GUID = query.GUID,
                               Title = query.Name,
                               Description = query.Description,
                               MandantGUID = query.OwnerGUID
                           } into item
                           orderby item.Title
                           select item;
            }
            else
                return new List<MBSv6Application>();
        }

        /// <summary>
        /// Finds one application by GUID that also belongs to principalGUID and returns null when
        /// none matches, so a record of another owner looks the same as a missing one. Unlike
        /// GetAllItems, it does not check the context for null.
        /// </summary>
        public static MBSv6Application GetItem(Guid guid, Guid principalGUID)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            return (from query in db.tblApplication
                    where query.GUID == guid && query.OwnerGUID == principalGUID
                    select new MBSv6Application
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.OwnerGUID
                    }).FirstOrDefault<MBSv6Application>();
        }

        /// <summary>
        /// Names are treated as unique per owner. If a row with the same Name and owner exists, it
        /// is returned unchanged and the given description is ignored. Otherwise a row with a new
        /// GUID is inserted and saved. Any exception is logged and yields null.
        /// </summary>
        public static MBSv6Application CreateItem(string name, string description, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
                {
                    tblApplication ent = (from query in db.tblApplication
                                          where query.Name == name && query.OwnerGUID == principalGUID
                                          select query).FirstOrDefault<tblApplication>();
                    if (ent == null)
                    {
                        Guid guid = System.Guid.NewGuid();

                        tblApplication newEnt = new tblApplication();
                        newEnt.GUID = guid;
                        newEnt.Name = name;
                        newEnt.Description = description;
                        newEnt.OwnerGUID = principalGUID;

                        db.tblApplication.AddObject(newEnt);
                        db.SaveChanges();

                        // The caller gets the freshly stored values, read back through GetItem,
                        // rather than the entity object just saved.
                        return MBSv6Application.GetItem(guid, principalGUID);
                    }
                    else
                        return MBSv6Application.GetItem(ent.GUID, principalGUID);
                }
            }
            catch (Exception)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "creating item takes a mistake.");
                return null;
            }
        }

        /// <summary>
        /// Deletes an owned application after first deleting each of its configurations and modules
        /// through their own DeleteItem methods. Exceptions in that block are swallowed, so success
        /// is judged only by whether GetItem still finds the record afterwards: true if it is gone,
        /// otherwise a log entry and false. An unknown guid or another owner's record also logs and
        /// returns false.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            tblApplication ent = (from query in db.tblApplication
                                  where query.GUID == guid && query.OwnerGUID == principalGUID
                                  select query).FirstOrDefault<tblApplication>();

            if (ent != null)
            {
                try
                {
                    // The configuration GUIDs are projected from the entity's related collection
                    // and enumerated while each child is deleted, passing the same principal so
                    // ownership is checked again.
                    IEnumerable<Guid> tmpConfigs = ent.tblApplicationConfiguration.Select(config => config.GUID);
                    foreach (Guid configGuid in tmpConfigs)
                    {
                        MBSv6AppConfig.DeleteItem(configGuid, principalGUID);
                    }

                    IEnumerable<Guid> tmpModules = ent.tblModul.Select(mod => mod.GUID);
                    foreach (Guid moduleGuid in tmpModules)
                    {
                        MBSv6Modul.DeleteItem(moduleGuid, principalGUID);
                    }

                    // Refresh
                    db.Refresh(System.Data.Objects.RefreshMode.StoreWins, ent);

                    // The preceding refresh lets the stored values win, so ent reflects the
                    // database after its configurations and modules were deleted and before
                    // DeleteObject marks it for removal.
                    db.DeleteObject(ent);
                    db.SaveChanges();
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Disposing in finally releases the context whether or not deletion threw. The
                    // check below obtains its own context through GetItem.
                    db.Dispose();
                }
                if (MBSv6Application.GetItem(guid, principalGUID) == null)
                    return true;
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
        /// Copies item's Title and Description onto the stored row matching item.GUID and
        /// item.MandantGUID. The owner cannot be changed, because MandantGUID is only used to find
        /// the row. Returns a fresh copy from GetItem, or logs and returns null when no such row
        /// exists.
        /// </summary>
        public static MBSv6Application UpdateItem(MBSv6Application item)
        {
            sellario6farmEntities db = SELLARIOFarmContext.GetContext();

            tblApplication ent = (from query in db.tblApplication
                                  where query.GUID == item.GUID && query.OwnerGUID == item.MandantGUID
                                  select query).FirstOrDefault<tblApplication>();

            if (ent != null)
            {
                ent.Name = item.Title;
                ent.Description = item.Description;
                db.SaveChanges();
                db.Dispose();

                return MBSv6Application.GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                return null;
            }
        }

        #endregion

        #region TEMPLATES

        /// <summary>
        /// Diese Methode ruft die benötigten Formatierungsinformationen für die Darstellung eines Dokuments ab.
        /// </summary>
        /// <returns>Ein XML der Formatierungsinformationen.</returns>
        public static string GetListTemplate()
        {
            string strTemplate = String.Empty;

            // The DataTemplate is a two-row grid: Title in bold at size 14 above Description, each
            // trimmed with an ellipsis when too long. The bindings rely on the Title and
            // Description property names.
            strTemplate = @"<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return strTemplate;
        }

        #endregion
    }
}
