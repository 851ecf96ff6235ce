/*
 * Reads, creates, edits and deletes permission levels stored in the tblPermissionLevel table,
 * mapping each row to a SELLARIOLevel (or an MBSDTO) that carries its GUID, title, description and
 * owning mandant. Each data method gets a context from SELLARIOSecurityContext.GetContext and
 * treats a null context as failure, answering with an empty list, null or false. CreateItem,
 * UpdateItem and DeleteItem judge their own success by re-reading the level through GetItem.
 * DeleteItem first calls SELLARIOSecurityReference.DeleteSecurityByPermissionLevel and
 * RemoveLevel4Permission for each linked permission, and only then removes the level row.
 * GetListTemplate returns a XAML DataTemplate that binds to the Title and Description properties
 * filled in by the queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Objects;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// Securitylevel
    /// </summary>
    public class SELLARIOLevel : SELLARIOBaseObject
    {
        /// <summary>
        /// Mandant-Guid
        /// </summary>
        private Guid _MandantGUID; public Guid MandantGUID { get { return this._MandantGUID; } set { this._MandantGUID = value; } }

        #region "Allgemeine Funktionen"
        /// <summary>
        /// Listet alle Level auf
        /// </summary>
        /// <returns>Levelliste</returns>
        public static List<SELLARIOLevel> GetAllItems()
        {
            // Scoped to GlobalSecurityConfiguration.Instance.CurrentMandant, while the
            // ByPrincipal, ByForm and ByModul variants take the mandant GUID as a parameter. A
            // null context yields an empty list rather than null, so callers can enumerate the
            // result without a null check.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Abfragen selektieren
                    var result = from query in db.tblPermissionLevel
                                 where query.MandantGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                                 select new SELLARIOLevel
                                 {
                                     // Only four columns are copied, with PermissionLevel becoming
                                     // Title. Because the projection is part of the LINQ to
                                     // Entities query, the database returns just these fields.
                                     GUID = query.GUID,
                                     Title = query.PermissionLevel,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };

                    // ToList runs the query while the context is still open. Returning the
                    // unexecuted query would fail once the using block disposes the context.
                    return result.ToList();
                }
                else return new List<SELLARIOLevel>();
            }
        }

        /// <summary>
        /// Listet alle Level auf (pro Mandant)
        /// </summary>
        /// <returns>Levelliste</returns>
        public static List<SELLARIOLevel> GetAllLevelsByPrincipal(Guid principalGUID)
        {
            // Same query as GetAllItems, but the mandant comes from the caller. Passing a given
            // mandant's GUID returns that mandant's levels regardless of which mandant is current.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Abfragen selektieren
                    var result = from query in db.tblPermissionLevel
                                 where query.MandantGUID == principalGUID
                                 select new SELLARIOLevel
                                 {
                                     GUID = query.GUID,
                                     Title = query.PermissionLevel,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };

                    return result.ToList();
                }
                else return new List<SELLARIOLevel>();
            }
        }

        /// <summary>
        /// Listet alle Level auf (pro Mandant)
        /// </summary>
        /// <returns>Levelliste</returns>
        public static List<SELLARIOLevel> GetAllLevelsByForm(Guid principalGUID, Guid formGUID)
        {
            // Levels are selected by matching principalGUID against each row's MandantGUID.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Abfragen selektieren
                    var result = from query in db.tblPermissionLevel
                                 where query.MandantGUID == principalGUID
                                 select new SELLARIOLevel
                                 {
                                     GUID = query.GUID,
                                     Title = query.PermissionLevel,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };

                    return result.ToList();
                }
                else return new List<SELLARIOLevel>();
            }
        }

        /// <summary>
        /// Listet alle Level auf (pro Mandant)
        /// </summary>
        /// <returns>Levelliste</returns>
        public static List<MBSDTO> GetAllLevelsByFormAsDTO(Guid principalGUID, Guid formGUID)
        {
            // Returns MBSDTO items rather than SELLARIOLevel, using the same MandantGUID filter.
            // As in the other list methods, an unavailable context gives an empty list.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Abfragen selektieren
                    var result = from query in db.tblPermissionLevel
                                 where query.MandantGUID == principalGUID
                                 select new MBSDTO
                                 {
                                     // The level title fills both Title and Name, and the owning
                                     // mandant goes into ParentGUID. The explicit cast turns the
                                     // non-nullable MandantGUID into the Guid? that ParentGUID
                                     // expects.
                                     GUID = query.GUID,
                                     Title = query.PermissionLevel,
                                     Name = query.PermissionLevel,
                                     Description = query.Description,
                                     ParentGUID = (Guid?)query.MandantGUID
                                 };

                    return result.ToList();
                }
                else return new List<MBSDTO>();
            }
        }

        /// <summary>
        /// Listet alle Level auf (pro Mandant)
        /// </summary>
        /// <returns>Levelliste</returns>
        public static List<SELLARIOLevel> GetAllLevelsByModul(Guid principalGUID, Guid modulGUID)
        {
            // Like the other mandant-scoped lists, rows are chosen only by principalGUID against
            // MandantGUID, and a missing context returns an empty list, not null.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Abfragen selektieren
                    var result = from query in db.tblPermissionLevel
                                 where query.MandantGUID == principalGUID
                                 select new SELLARIOLevel
                                 {
                                     GUID = query.GUID,
                                     Title = query.PermissionLevel,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };

                    return result.ToList();
                }
                else return new List<SELLARIOLevel>();
            }
        }

        /// <summary>
        /// Holt ein Level
        /// </summary>
        /// <param name="guid">LevelGUID</param>
        /// <returns>Level</returns>
        public static SELLARIOLevel GetItem(Guid guid)
        {
            // Looks the level up by its GUID alone, with no mandant filter, so a level belonging
            // to any mandant can be fetched.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Level selektieren
                    var lvl = from query in db.tblPermissionLevel
                              where query.GUID == guid
                              select new SELLARIOLevel
                              {
                                  GUID = query.GUID,
                                  Title = query.PermissionLevel,
                                  Description = query.Description,
                                  MandantGUID = query.MandantGUID
                              };

                    // FirstOrDefault yields null when no row has this GUID, and that case is not
                    // logged; only a missing context is. CreateItem, UpdateItem and DeleteItem
                    // rely on this null to decide success.
                    return lvl.FirstOrDefault();
                }
                else
                {
                    SELLARIOLogging.WriteError("Error while getting Level", "Get Level");
                    return null;
                }
            }
        }

        /// <summary>
        /// Erstellt ein Level
        /// </summary>
        /// <param name="name">Leveltitel</param>
        /// <param name="description">Leveldescription</param>
        /// <returns>Level</returns>
        public static SELLARIOLevel CreateItem(string name, string description)
        {
            // The title check is limited to the current mandant, so the same name may already
            // exist under another mandant without blocking creation.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Level selektieren
                    var lvl = (from query in db.tblPermissionLevel
                               where query.PermissionLevel == name && query.MandantGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                               select query).FirstOrDefault();

                    // The GUID is made up front so the inserted row and the later GetItem check
                    // use the same value. It is simply discarded when a duplicate title is found.
                    Guid newGUID = Guid.NewGuid();

                    // A title already present among the current mandant's levels makes creation
                    // fail with null and a log entry, and nothing is saved.
                    if (lvl == null)
                    {
                        // The new level always belongs to the current mandant, the same one the
                        // duplicate check used.
                        tblPermissionLevel item = new tblPermissionLevel()
                        {
                            GUID = newGUID,
                            PermissionLevel = name,
                            Description = description,
                            MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                        };

                        // Hinzufügen
                        db.tblPermissionLevel.AddObject(item);
                        // GetItem reads from the database, so without SaveChanges the added row
                        // would not be found and CreateItem would return null.
                        db.SaveChanges();

                        // Prüfen
                        return GetItem(newGUID);
                    }
                    else
                    {
                        SELLARIOLogging.WriteError("Error while creating level", "Creating Level");
                        return null;
                    }
                }
                else
                {
                    // A missing context logs the same message as a duplicate title, so the log
                    // alone cannot tell the two cases apart.
                    SELLARIOLogging.WriteError("Error while creating level", "Creating Level");
                    return null;
                }
            }
        }

        /// <summary>
        /// Löscht ein Level
        /// </summary>
        /// <param name="guid">LevelGUID</param>
        /// <returns>Erfolg</returns>
        public static bool DeleteItem(Guid guid)
        {
            // True is returned only if the row existed and GetItem afterwards finds nothing. A
            // missing context, an unknown GUID or a row that is still present all end in the log
            // entry and false below.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Level selektieren
                    tblPermissionLevel level = (from query in db.tblPermissionLevel
                                                where query.GUID == guid
                                                select query).FirstOrDefault();

                    if (level != null)
                    {
                        // Linkings löschen (Handschuhfach, Rechte, Level, Logging)
                        SELLARIOSecurityReference.DeleteSecurityByPermissionLevel(level.GUID);

                        // Every permission attached to this level is unlinked by GUID through
                        // RemoveLevel4Permission before the level row itself is deleted.
                        foreach (tblPermission securityPermission in level.tblPermission)
                        {
                            RemoveLevel4Permission(level.GUID, securityPermission.GUID);
                        }

                        // Löschen
                        db.Refresh(RefreshMode.StoreWins, level);
                        // Refresh with StoreWins reloads the level's values from the database,
                        // overwriting in-memory values, so the entity matches the stored row when
                        // it is marked for deletion.
                        db.DeleteObject(level);
                        db.SaveChanges();

                        // If GetItem still finds the level, execution falls through to the error
                        // log and false.
                        if (GetItem(guid) == null) return true;
                    }
                }

                SELLARIOLogging.WriteError("Error while deleting level", "Delete Level");
                return false;
            }
        }

        /// <summary>
        /// Entfernt ein Level von einer Berechtigung
        /// </summary>
        /// <param name="levelGUID">LevelGUID</param>
        /// <param name="permissionGUID">PermissionGUID</param>
        /// <returns>Erfolg</returns>
        public static bool RemoveLevel4Permission(Guid levelGUID, Guid permissionGUID)
        {
            // True is returned only when the level and the permission both exist and, after
            // saving, the permission no longer lists the level. Every other path logs an error and
            // returns false.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Level selektieren
                    tblPermissionLevel level = (from query in db.tblPermissionLevel
                                                where query.GUID == levelGUID
                                                select query).FirstOrDefault();

                    // Check
                    if (level != null)
                    {
                        // Handschuhfach selektieren
                        tblPermission securityPermission = (from query in db.tblPermission
                                                            where query.GUID == permissionGUID
                                                            select query).FirstOrDefault();

                        // An unknown permission GUID is logged and returns at once, before any
                        // change is made to the level.
                        if (securityPermission == null)
                        {
                            SELLARIOLogging.WriteError("Error while removing level from persmission", "Remove Level 4 Permission");
                            return false;
                        }

                        // Entfernen
                        level.tblPermission.Remove(securityPermission);
                        // Refresh with ClientWins keeps the in-memory state, including the removal
                        // just made, while taking the original values from the database.
                        // SaveChanges then writes the client state.
                        db.Refresh(RefreshMode.ClientWins, level);
                        db.Refresh(RefreshMode.ClientWins, securityPermission);
                        db.SaveChanges();

                        // Handschuhfach selektieren
                        tblPermission securityPermission2 = (from query in db.tblPermission
                                                             where query.GUID == permissionGUID
                                                             select query).FirstOrDefault();

                        // Check
                        if (securityPermission2 != null)
                        {
                            // Enthält Handschuhfach Level?
                            if (securityPermission2.tblPermissionLevel.Where(item => item.GUID == levelGUID).FirstOrDefault() == null)
                            {
                                // The permission is reloaded and checked for any level with
                                // levelGUID. If it cannot be reloaded, or still holds the level,
                                // control reaches the log entry and false.
                                return true;
                            }
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while removing level from persmission", "Remove Level 4 Permission");
                return false;
            }
        }

        /// <summary>
        /// Editiert ein Level
        /// </summary>
        /// <param name="item">Level</param>
        /// <returns>Level</returns>
        public static SELLARIOLevel UpdateItem(SELLARIOLevel item)
        {
            // Only Title and Description are written back; item.GUID selects the row and
            // MandantGUID is never changed here. The item must not be null, because its GUID is
            // read to build the query.
            using (sellario6securityEntities db = SELLARIOSecurityContext.GetContext())
            {
                if (db != null)
                {
                    // Level selektieren
                    tblPermissionLevel level = (from query in db.tblPermissionLevel
                                                where query.GUID == item.GUID
                                                select query).FirstOrDefault();

                    // An unknown GUID skips the save and ends in the log entry and a null result
                    // below.
                    if (level != null)
                    {
                        level.PermissionLevel = item.Title;
                        level.Description = item.Description;
                        db.SaveChanges();

                        // Returns a freshly read copy rather than the passed item, so the caller
                        // gets the values as stored.
                        return GetItem(item.GUID);
                    }
                }

                SELLARIOLogging.WriteError("Error while updating level", "Update Level");
                return null;
            }
        }



        /// <summary>
        /// Stellt das XAML-ListenTemplate bereit
        /// </summary>
        /// <returns>ListBox-XAML</returns>
        public static string GetListTemplate()
        {
            string template = string.Empty;

            // Two TextBlocks bind to Title and Description, the properties set in the queries
            // above. The title is bold at size 14 in row 0, column 0, and the description spans
            // both columns in row 1. Both trim overflowing text with an ellipsis.
            template = "<DataTemplate><Border><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/><ColumnDefinition Width='Auto'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";

            return template;
        }

        #endregion
    }
}
