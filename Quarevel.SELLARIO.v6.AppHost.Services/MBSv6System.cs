/*
 * Maps rows of the farm database's tblSystem table to MBSv6System objects, each holding a
 * principal (mandant) GUID, a farm GUID, a system type GUID and four server/database name pairs,
 * and offers static list, read, create, update and delete operations on them. Every method opens
 * its own context through SELLARIOFarmContext.GetContext, filters by the principal GUID and
 * projects each row into a new MBSv6System with the same field-by-field mapping. CreateItem and
 * UpdateItem save, dispose their context and then re-read the row through GetItem, so callers
 * receive the stored values. DeleteItem first calls DeleteRelatedAppConfigs to remove the system's
 * application configurations through MBSv6AppConfig, and only then deletes the row.
 * GetListTemplate supplies a XAML list template that binds to Title and Description.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// GUID, Title and Description are set by every projection but are not declared here, so they
    /// come from the base type; Title carries the Name column and Description the Description
    /// column.
    /// </summary>
    public class MBSv6System : SELLARIOBaseObject, IPrincipal
    {
        // basic properties
        private System.Guid _MandantGUID = System.Guid.Empty;
        public System.Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private System.Guid _FarmGUID = System.Guid.Empty;
        public System.Guid FarmGUID
        {
            get { return _FarmGUID; }
            set { _FarmGUID = value; }
        }

        private System.Guid _SystemTypeGUID = System.Guid.Empty;
        public System.Guid SystemTypeGUID
        {
            get { return _SystemTypeGUID; }
            set { _SystemTypeGUID = value; }
        }

        /// <summary>
        /// These four server/name pairs start as empty strings on a new instance; the local
        /// SQLEXPRESS defaults exist only as CreateItem's parameter defaults.
        /// </summary>
        private string _ContentDBServer = string.Empty;
        public string ContentDBServer
        {
            get { return _ContentDBServer; }
            set { _ContentDBServer = value; }
        }

        private string _ContentDBName = string.Empty;
        public string ContentDBName
        {
            get { return _ContentDBName; }
            set { _ContentDBName = value; }
        }

        private string _ExtensibleDBServer = string.Empty;
        public string ExtensibleDBServer
        {
            get { return _ExtensibleDBServer; }
            set { _ExtensibleDBServer = value; }
        }

        private string _ExtensibleDBName = string.Empty;
        public string ExtensibleDBName
        {
            get { return _ExtensibleDBName; }
            set { _ExtensibleDBName = value; }
        }

        private string _SearchDBServer = string.Empty;
        public string SearchDBServer
        {
            get { return _SearchDBServer; }
            set { _SearchDBServer = value; }
        }

        private string _SearchDBName = string.Empty;
        public string SearchDBName
        {
            get { return _SearchDBName; }
            set { _SearchDBName = value; }
        }

        private string _StorageDBServer = string.Empty;
        public string StorageDBServer
        {
            get { return _StorageDBServer; }
            set { _StorageDBServer = value; }
        }

        private string _StorageDBName = string.Empty;
        public string StorageDBName
        {
            get { return _StorageDBName; }
            set { _StorageDBName = value; }
        }

        /// <summary>
        /// A null or empty matchcode returns all systems of the principal; otherwise only rows
        /// whose Name or Description contains it, ignoring case. Results are ordered by Title and
        /// copied into a list with ToList, which has to happen before the finally block disposes
        /// the context.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<MBSv6System> GetAllItems(System.Guid principalGUID, string matchcode = null)
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();

            try
            {
                if (context != null)
                {
                    // Both sides are lowered before Contains, so matchcode "Prod" matches a Name
                    // of "production" and a Description of "PRODUCT line" alike.
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        return context.tblSystem
                            .Where(query => query.PrincipalGUID == principalGUID)
                            .Select(query => new MBSv6System()
                                {
                                    GUID = query.GUID
                                    , Title = query.Name
                                    , Description = query.Description
                                    , MandantGUID = query.PrincipalGUID
                                    , FarmGUID = query.FarmGUID
                                    , SystemTypeGUID = query.SystemTypeGUID
                                    , ContentDBServer = query.ContentDBServer
                                    , ContentDBName = query.ContentDBName
                                    , ExtensibleDBServer = query.ExtensibleDBServer
                                    , ExtensibleDBName = query.ExtensibleDBName
                                    , SearchDBServer = query.SearchDBServer
                                    , SearchDBName = query.SearchDBName
                                    , StorageDBServer = query.StorageDBServer
                                    , StorageDBName = query.StorageDBName
                                })
                             .OrderBy(item => item.Title)
                             .ToList();
                    }
                    else
                    {
                        return context.tblSystem
                            .Where(query => query.PrincipalGUID == principalGUID
                                && (
                                    query.Name.ToLower().Contains(matchcode.ToLower()) || query.Description.ToLower().Contains(matchcode.ToLower()))
                            )
                            .Select(query => new MBSv6System()
                            {
                                GUID = query.GUID
                                , Title = query.Name
                                , Description = query.Description
                                , MandantGUID = query.PrincipalGUID
                                , FarmGUID = query.FarmGUID
                                , SystemTypeGUID = query.SystemTypeGUID
                                , ContentDBServer = query.ContentDBServer
                                , ContentDBName = query.ContentDBName
                                , ExtensibleDBServer = query.ExtensibleDBServer
                                , ExtensibleDBName = query.ExtensibleDBName
                                , SearchDBServer = query.SearchDBServer
                                , SearchDBName = query.SearchDBName
                                , StorageDBServer = query.StorageDBServer
                                , StorageDBName = query.StorageDBName
                            })
                         .OrderBy(item => item.Title)
                         .ToList();
                    }
                }
            }
            finally
            {
                // The finally block runs after ToList has already read every row, so disposing
                // here leaves the returned list usable.
                if (context != null)
                    context.Dispose();
            }
            // Reached only when GetContext returned null; the caller then gets an empty list
            // rather than null.
            return new System.Collections.Generic.List<MBSv6System>();
        }

        /// <summary>
        /// Filters by the farm's MandantGUID and its own GUID. Unlike the principal overload, it
        /// returns the ordered query without ToList and never disposes the context, so rows are
        /// read only when the result is enumerated, and again on each enumeration.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<MBSv6System> GetAllItems(MBSv6Farm farm)
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            // If no context is available, an empty list is returned instead of a query.
            if (context != null)
            {
                return context.tblSystem
                    .Where(query => query.PrincipalGUID == farm.MandantGUID
                        && query.FarmGUID == farm.GUID
                        )
                    .Select(query => new MBSv6System()
                    {
                        GUID = query.GUID
                        , Title = query.Name
                        , Description = query.Description
                        , MandantGUID = query.PrincipalGUID
                        , FarmGUID = query.FarmGUID
                        , SystemTypeGUID = query.SystemTypeGUID
                        , ContentDBServer = query.ContentDBServer
                        , ContentDBName = query.ContentDBName
                        , ExtensibleDBServer = query.ExtensibleDBServer
                        , ExtensibleDBName = query.ExtensibleDBName
                        , SearchDBServer = query.SearchDBServer
                        , SearchDBName = query.SearchDBName
                        , StorageDBServer = query.StorageDBServer
                        , StorageDBName = query.StorageDBName
                    })
                 .OrderBy(item => item.Title);
            }
            return new System.Collections.Generic.List<MBSv6System>();
        }

        /// <summary>
        /// A null system type returns null rather than an empty list, so callers must check for
        /// both. Otherwise it matches rows by the type's MandantGUID and GUID and, like the farm
        /// overload, returns a deferred ordered query over a context it leaves open.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<MBSv6System> GetAllItems(MBSv6SystemType systemType)
        {
            if (systemType == null)
                return null;

            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            if (context != null)
            {
                return context.tblSystem
                    .Where(query => query.PrincipalGUID == systemType.MandantGUID
                         && query.SystemTypeGUID == systemType.GUID
                        )
                    .Select(query => new MBSv6System()
                    {
                        GUID = query.GUID
                        , Title = query.Name
                        , Description = query.Description
                        , MandantGUID = query.PrincipalGUID
                        , FarmGUID = query.FarmGUID
                        , SystemTypeGUID = query.SystemTypeGUID
                        , ContentDBServer = query.ContentDBServer
                        , ContentDBName = query.ContentDBName
                        , ExtensibleDBServer = query.ExtensibleDBServer
                        , ExtensibleDBName = query.ExtensibleDBName
                        , SearchDBServer = query.SearchDBServer
                        , SearchDBName = query.SearchDBName
                        , StorageDBServer = query.StorageDBServer
                        , StorageDBName = query.StorageDBName
                    })
                 .OrderBy(item => item.Title);
            }
            return new System.Collections.Generic.List<MBSv6System>();
        }

        /// <summary>
        /// Returns the single row matching both GUIDs, or null if none does. The context is neither
        /// null-checked nor disposed here; CreateItem, UpdateItem and DeleteItem all rely on this
        /// method to read back or confirm their changes.
        /// </summary>
        public static MBSv6System GetItem(System.Guid guid, System.Guid principalGUID)
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            return context.tblSystem
                .Where(query => query.GUID == guid
                     && query.PrincipalGUID == principalGUID
                    )
                .Select(query => new MBSv6System()
                {
                    GUID = query.GUID
                    , Title = query.Name
                    , Description = query.Description
                    , MandantGUID = query.PrincipalGUID
                    , FarmGUID = query.FarmGUID
                    , SystemTypeGUID = query.SystemTypeGUID
                    , ContentDBServer = query.ContentDBServer
                    , ContentDBName = query.ContentDBName
                    , ExtensibleDBServer = query.ExtensibleDBServer
                    , ExtensibleDBName = query.ExtensibleDBName
                    , SearchDBServer = query.SearchDBServer
                    , SearchDBName = query.SearchDBName
                    , StorageDBServer = query.StorageDBServer
                    , StorageDBName = query.StorageDBName

                })
             .FirstOrDefault();
        }

        /// <summary>
        /// Creates a row only if no row of the same principal already has exactly this name. The
        /// four server/database pairs default to a local SQLEXPRESS instance with fixed database
        /// names. A duplicate name or any exception is written to the error log and yields null, so
        /// null alone does not tell the two cases apart.
        /// </summary>
        public static MBSv6System CreateItem(string name, string description, System.Guid principalGUID, System.Guid farmGUID, System.Guid systemTypeGUID, string contentDBServer = @".\SQLEXPRESS", string contentDBName = "sellario6content", string searchDBServer = @".\SQLEXPRESS", string searchDBName = "sellario6search", string extensibleDBServer = @".\SQLEXPRESS", string extensibleDBName = "sellario6extensible", string storageDBServer = @".\SQLEXPRESS", string storageDBName = "sellario6storage")
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            try
            {
                // Uniqueness is checked per principal by exact Name equality, so the same name may
                // exist under another principal, and names differing only in case are both
                // accepted.
                tblSystem results = context.tblSystem.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (results == null)
                {
                    // creating null item with new generated guid...
                    tblSystem newItem = new tblSystem();
                    // The GUID is generated here rather than by the database, so it is known after
                    // SaveChanges and can be passed to GetItem.
                    newItem.GUID = System.Guid.NewGuid();
                    newItem.Name = name;
                    newItem.Description = description;
                    newItem.PrincipalGUID = principalGUID;
                    newItem.FarmGUID = farmGUID;
                    newItem.SystemTypeGUID = systemTypeGUID;
                    newItem.ContentDBServer = contentDBServer;
                    newItem.ContentDBName = contentDBName;
                    newItem.SearchDBServer = searchDBServer;
                    newItem.SearchDBName = searchDBName;
                    newItem.StorageDBServer = storageDBServer;
                    newItem.StorageDBName = storageDBName;
                    newItem.ExtensibleDBServer = extensibleDBServer;
                    newItem.ExtensibleDBName = extensibleDBName;

                    context.tblSystem.AddObject(newItem);
                    context.SaveChanges();
                    // The context is disposed before the re-read; GetItem opens a context of its
                    // own.
                    context.Dispose();
                    return GetItem(newItem.GUID, principalGUID);
                }
                else
                {
                    // The duplicate case writes a fixed text to the log file and does not throw.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                    return null;
                }
            }
            catch (System.Exception ex)
            {
                // Only the stack trace is logged, not the exception message.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns true only when the row was found, deleted and a following GetItem no longer
        /// finds it; a missing row returns false. Related application configurations are deleted
        /// first, in a separate call with its own context, even if the system row turns out not to
        /// exist.
        /// </summary>
        public static bool DeleteItem(System.Guid guid, System.Guid principalGUID)
        {
            DeleteRelatedAppConfigs(guid, principalGUID);
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            try
            {
                tblSystem item = context.tblSystem.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (item != null)
                {
                    // StoreWins reloads the entity's values from the database, discarding any
                    // in-memory state, before the entity is marked for deletion.
                    context.Refresh(System.Data.Objects.RefreshMode.StoreWins, item);
                    context.DeleteObject(item);
                    context.SaveChanges();
                    // Success is confirmed by reading the row again through GetItem rather than by
                    // trusting SaveChanges alone.
                    if (GetItem(guid, principalGUID) == null)
                    {
                        // item is deleted
                        return true;
                    }
                }
            }
            finally
            {
                // Disposed in finally, so the context is released on success, on a missing row and
                // when SaveChanges throws.
                if (context != null)
                    context.Dispose();
            }
            // item isn't deleted
            return false;
        }

        /// <summary>
        /// Loads the system row by GUID and principal and deletes each of its application
        /// configurations through MBSv6AppConfig.DeleteItem, passing the same principal GUID. If
        /// the row does not exist, nothing is deleted. It is public, so it can also be called
        /// without deleting the system itself.
        /// </summary>
        public static void DeleteRelatedAppConfigs(System.Guid guid, System.Guid principalGUID)
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            try
            {
                tblSystem item = context.tblSystem.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                if (item != null)
                {
                    // The configuration GUIDs come from the row's tblApplicationConfiguration
                    // navigation collection, which holds the configurations linked to this system.
                    foreach (System.Guid configGUID in item.tblApplicationConfiguration.Select(config => config.GUID))
                    {
                        MBSv6AppConfig.DeleteItem(configGUID, principalGUID);
                    }
                }
            }
            finally
            {
                if (context != null)
                    context.Dispose();
            }
        }

        /// <summary>
        /// Finds the row by GUID and MandantGUID and copies every editable field onto it.
        /// PrincipalGUID is never written, so an item cannot be moved to another principal this
        /// way. Returns the re-read item, or null after logging when no matching row exists.
        /// </summary>
        public static MBSv6System UpdateItem(MBSv6System item)
        {
            sellario6farmEntities context = SELLARIOFarmContext.GetContext();
            // Call context for changing ...
            tblSystem query = context.tblSystem.Where(q => q.GUID == item.GUID && q.PrincipalGUID == item.MandantGUID).FirstOrDefault();
            if (query != null)
            {
                // Title is written to the Name column, which is the reverse of the mapping used in
                // the projections.
                query.Name = item.Title;
                query.Description = item.Description;
                query.FarmGUID = item.FarmGUID;
                query.SystemTypeGUID = item.SystemTypeGUID;
                query.ContentDBServer = item.ContentDBServer;
                query.ContentDBName = item.ContentDBName;
                query.SearchDBServer = item.SearchDBServer;
                query.SearchDBName = item.SearchDBName;
                query.ExtensibleDBServer = item.ExtensibleDBServer;
                query.ExtensibleDBName = item.ExtensibleDBName;
                query.StorageDBServer = item.StorageDBServer;
                query.StorageDBName = item.StorageDBName;

                // The context is disposed after saving and before the re-read, because GetItem
                // uses its own context.
                context.SaveChanges();
                context.Dispose();
                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                // A missing row is logged with a fixed text instead of throwing; the caller only
                // sees null.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                return null;
            }
        }

        /***
         * This method provides a xaml syntax as xml structure!
        ***/
        public static string GetListTemplate()
        {
            string itemTemplate = string.Empty;
            // The template has a single column and two auto-height rows: Title in bold at size 14
            // on top and Description below, both trimmed with an ellipsis when too long. The
            // bindings rely on the Title and Description properties every projection here fills.
            itemTemplate = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
            return itemTemplate;
        }
    }
}
