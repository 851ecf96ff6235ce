/*
 * Maps rows of the module table to in-memory module objects and provides static methods to read,
 * page, count, create, update and delete them for one principal (MandantGUID). Simple reads go
 * through LINQ queries on the farm context. Lookups that depend on several application
 * configurations, a form or a user's permissions build parameterised SQL text and run it with
 * ExecuteStoreQuery. Each method opens its own context from SELLARIOFarmContext.GetContext, and
 * gives back an empty list, null, zero or false when that context is null. Writes re-read the row
 * afterwards, so callers always receive the stored state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    [Serializable]
    public class MBSv6Modul : SELLARIOBaseObject, IPrincipal
    {
        private Guid _MandantGUID;

        private Guid _AppGUID;

        /// <summary>
        /// The setters of the mapped properties only compare and assign the backing field, so
        /// setting an equal value changes nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "MandantGUID", Storage = "MandantGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid MandantGUID
        {
            get
            {
                return this._MandantGUID;
            }
            set
            {
                if (this._MandantGUID != value)
                {
                    this._MandantGUID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "AppGUID", Storage = "AppGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid AppGUID
        {
            get
            {
                return this._AppGUID;
            }
            set
            {
                if (this._AppGUID != value)
                {
                    this._AppGUID = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "Sequence", Storage = "Sequence", DbType = "int NOT NULL")]
        public int Sequence
        {
            get
            {
                return this._Sequence;
            }
            set
            {
                if (this._Sequence != value)
                {
                    this._Sequence = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ControlTemplate", Storage = "ControlTemplate", DbType = "nvarchar(2000) NOT NULL")]
        public string ControlTemplate
        {
            get
            {
                return this._ControlTemplate;
            }
            set
            {
                if (this._ControlTemplate != value)
                {
                    this._ControlTemplate = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ShortName", Storage = "ShortName", DbType = "nvarchar(500) NOT NULL")]
        public string ShortName
        {
            get
            {
                return this._ShortName;
            }
            set
            {
                if (this._ShortName != value)
                {
                    this._ShortName = value;
                }
            }
        }

        /// <summary>
        /// Returns one page of the principal's modules whose Name or Description contains
        /// matchcode, sorted by title. The title sort comes before Skip and Take, so pages are cut
        /// from a stable order. For example, pageSize 10 and currentPage 3 skip 10 * (3 - 1) = 20
        /// rows and take rows 21 to 30.
        /// </summary>
        public static List<MBSv6Modul> GetAllItems(Guid principalGUID, string matchcode = "", int pageSize = 10, int currentPage = 1)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // Name is copied into Title, and ApplicationGUID fills both AppGUID and
                    // ParentGUID. The same projection is repeated in every LINQ read in this
                    // class.
                    var _modulList = context.tblModul.Where(query => query.PrincipalGUID == principalGUID && (query.Name.Contains(matchcode) || query.Description.Contains(matchcode)))
                                                .Select(query => new MBSv6Modul { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, AppGUID = query.ApplicationGUID, ParentGUID = query.ApplicationGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate })
                                                .OrderBy(item => item.Title)
                                                .Skip(pageSize * (currentPage - 1))
                                                .Take(pageSize);
                    // The second OrderBy re-sorts only the page already taken, so it does not
                    // change which rows are returned.
                    return (_modulList.OrderBy(item => item.Title).ToList());
                }
            }

            return (new List<MBSv6Modul>());
        }

        /// <summary>
        /// Unlike the paged overload, this returns every module of the principal without a text
        /// filter, sorted by title.
        /// </summary>
        public static List<MBSv6Modul> GetFullAllItems(Guid principalGUID)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var _modulList = context.tblModul.Where(query => query.PrincipalGUID == principalGUID)
                                                .Select(query => new MBSv6Modul { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, AppGUID = query.ApplicationGUID, ParentGUID = query.ApplicationGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate })
                                                .OrderBy(item => item.Title);
                    return (_modulList.ToList());
                }
            }

            return (new List<MBSv6Modul>());
        }

        /// <summary>
        /// Selects the modules that belong to the given application: the principal comes from
        /// app.MandantGUID and the application from app.GUID. The result is sorted by title.
        /// </summary>
        public static List<MBSv6Modul> GetAllItems(MBSv6Application app)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var _modulList = context.tblModul.Where(query => query.PrincipalGUID == app.MandantGUID && query.ApplicationGUID == app.GUID)
                                                .Select(query => new MBSv6Modul { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, AppGUID = query.ApplicationGUID, ParentGUID = query.ApplicationGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate });
                    return (_modulList.OrderBy(item => item.Title).ToList());
                }
            }

            return (new List<MBSv6Modul>());
        }

        /// <summary>
        /// Selects the modules that have at least one tblAppModulFormConfig link to this
        /// application configuration. They are sorted by Sequence rather than by title, which keeps
        /// the configured display order.
        /// </summary>
        public static List<MBSv6Modul> GetAllItems(MBSv6AppConfig appConfig)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var _modulList = context.tblModul.Where(query => query.PrincipalGUID == appConfig.MandantGUID && query.tblAppModulFormConfig.Any(item => item.ApplicationConfigGUID == appConfig.GUID))
                                                .Select(query => new MBSv6Modul { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, AppGUID = query.ApplicationGUID, ParentGUID = query.ApplicationGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate });
                    return (_modulList.OrderBy(item => item.Sequence).ToList());
                }
            }

            return (new List<MBSv6Modul>());
        }

        /// <summary>
        /// Only appConfig.MandantGUID is read from appConfig. The configurations that are matched
        /// come entirely from appConfigGUIDs. An empty list returns at once, which also avoids
        /// building an empty "( )" clause.
        /// </summary>
        public static List<MBSv6Modul> GetAllItems(List<Guid> appConfigGUIDs, MBSv6AppConfig appConfig)
        {
            if (appConfigGUIDs.Count == 0)
                return new List<MBSv6Modul>();

            string conSQLPart = "";
            var parameters = new List<object>();
            int modCount = appConfigGUIDs.Count;
            // Builds an OR chain with one numbered placeholder per GUID. The number is taken from
            // parameters.Count before each Add, so placeholder n always matches parameters[n].
            // With two GUIDs the chain reads "... = {0} OR ... = {1}", and the principal becomes
            // {2}.
            for (int i = 1; i <= modCount; i++)
            {
                conSQLPart += " [sellario6farm].[dbo].[tblAppModulFormConfig].ApplicationConfigGUID = {" + parameters.Count + "} ";
                parameters.Add(appConfigGUIDs[i - 1]);
                if (i < modCount)
                    conSQLPart += " OR ";
            }
            int principalParam = parameters.Count;
            parameters.Add(appConfig.MandantGUID);
            // DISTINCT collapses a module that is linked through more than one of the listed
            // configurations into a single row. The column aliases match the property names, so
            // ExecuteStoreQuery can fill MBSv6Modul by name.
            var strSQL = "SELECT DISTINCT "
                                + "c.GUID as GUID, "
                                + " c.Name as Title, "
                                + "   c.Description as Description,  "
                                + "  c.PrincipalGUID as MandantGUID,  "
                                + "  c.ApplicationGUID as AppGUID,  "

                                + "  c.Sequence as Sequence,  "
                                + "  c.ShortName as ShortName,  "
                                + "  c.ControlTemplate as ControlTemplate  "
                                + "  FROM [sellario6farm].[dbo].[tblModul] as c "
                                + " JOIN [sellario6farm].[dbo].[tblAppModulFormConfig] "
                                + "      ON ([sellario6farm].[dbo].[tblAppModulFormConfig].ModulGUID = c.GUID) "
                                + " WHERE c.PrincipalGUID = {" + principalParam + "} "
                                + "AND "
                                + " ( " + conSQLPart + " ) "
            ;

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {

                    // The SQL returns no ParentGUID column, so each materialised row is copied
                    // into a new object with ParentGUID set from AppGUID. This makes the result
                    // match the shape of the LINQ reads.
                    var _modulList = context.ExecuteStoreQuery<MBSv6Modul>(strSQL, parameters.ToArray()).Select(
                        query => new MBSv6Modul { GUID = query.GUID, Title = query.Title, Description = query.Description, MandantGUID = query.MandantGUID, AppGUID = query.AppGUID, ParentGUID = query.AppGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate }
                        );
                    return (_modulList.OrderBy(item => item.Sequence).ToList());
                }
            }

            return (new List<MBSv6Modul>());
        }

        /// <summary>
        /// Finds the module linked to formGUID through any of the given configurations for the
        /// principal. It returns null for an empty list, for no match or when there is no context.
        /// If several modules match, FirstOrDefault returns only the first row, taken in the order
        /// the database delivers it.
        /// </summary>
        public static MBSv6Modul GetModulByForm(Guid formGUID, Guid principalGUID, List<Guid> appConfigGUIDs)
        {
            if (appConfigGUIDs.Count == 0)
                return null;

            string conSQLPart = "";
            var parameters = new List<object>();
            int modCount = appConfigGUIDs.Count;
            for (int i = 1; i <= modCount; i++)
            {
                conSQLPart += " amfc.ApplicationConfigGUID = {" + parameters.Count + "} ";
                parameters.Add(appConfigGUIDs[i - 1]);
                if (i < modCount)
                    conSQLPart += " OR ";
            }
            // Placeholders are numbered after the configuration GUIDs. With three GUIDs, the
            // principal is {3} and the form is {4}.
            int principalParam = parameters.Count;
            parameters.Add(principalGUID);
            int formParam = parameters.Count;
            parameters.Add(formGUID);
            var strSQL = "SELECT DISTINCT "
                                + "c.GUID as GUID, "
                                + " c.Name as Title, "
                                + "   c.Description as Description,  "
                                + "  c.PrincipalGUID as MandantGUID,  "
                                + "  c.ApplicationGUID as AppGUID,  "

                                + "  c.Sequence as Sequence,  "
                                + "  c.ShortName as ShortName,  "
                                + "  c.ControlTemplate as ControlTemplate  "
                                + "  FROM [sellario6farm].[dbo].[tblModul] as c "
                                + " JOIN [sellario6farm].[dbo].[tblAppModulFormConfig] as amfc "
                                + "      ON amfc.ModulGUID = c.GUID "
                                + " WHERE c.PrincipalGUID = {" + principalParam + "} "
                                + " AND "
                                + " amfc.FormGUID = {" + formParam + "} "
                                + " AND "
                                + " ( " + conSQLPart + " ) "
            ;

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var _returnValue = context.ExecuteStoreQuery<MBSv6Modul>(strSQL, parameters.ToArray()).Select(
                        query => new MBSv6Modul { GUID = query.GUID, Title = query.Title, Description = query.Description, MandantGUID = query.MandantGUID, AppGUID = query.AppGUID, ParentGUID = query.AppGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate }
                        ).FirstOrDefault();
                    return _returnValue;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the modules of one application configuration that the user can reach through a
        /// group membership. The group must have a security reference to the module whose
        /// permission level contains a permission with PermissionOrder equal to permission (default
        /// 100). Both the specific appConfigGUID and the list must match a link row. The result is
        /// sorted by Sequence.
        /// </summary>
        public static List<MBSv6Modul> GetModulsBySecurity(Guid principalGUID, Guid userGUID, List<Guid> appConfigGUIDs, Guid appConfigGUID, int permission = 100)
        {
            if (appConfigGUIDs.Count == 0)
                return new List<MBSv6Modul>();

            string conSQLPart = "";
            var parameters = new List<object>();
            int modCount = appConfigGUIDs.Count;
            for (int i = 1; i <= modCount; i++)
            {
                conSQLPart += " amfc.ApplicationConfigGUID = {" + parameters.Count + "} ";
                parameters.Add(appConfigGUIDs[i - 1]);
                if (i < modCount)
                    conSQLPart += " OR ";
            }
            // The four trailing values are added in a fixed order, and their indexes are recorded
            // before each Add. With two configuration GUIDs, the user is {2}, the principal {3},
            // the permission {4} and the application configuration {5}. The principal and user
            // placeholders are reused several times in the SQL.
            int userParam = parameters.Count;
            parameters.Add(userGUID);
            int principalParam = parameters.Count;
            parameters.Add(principalGUID);
            int permissionParam = parameters.Count;
            parameters.Add(permission);
            int appConfigParam = parameters.Count;
            parameters.Add(appConfigGUID);

            // The chain joins module, link row, application configuration, security reference,
            // group, user-to-group, user, permission level, level-to-permission and permission.
            // The MandantGUID of every security table is bound to the same principal. DISTINCT
            // removes the duplicates caused by a user who reaches a module through several groups
            // or permissions.
            var strSQL = " SELECT DISTINCT "
                                + "mo.GUID as GUID, "
                                + " mo.Name as Title, "
                                + "   mo.Description as Description,  "
                                + "  mo.PrincipalGUID as MandantGUID,  "
                                + "  mo.ApplicationGUID as AppGUID,  "

                                + "  mo.Sequence as Sequence,  "
                                + "  mo.ShortName as ShortName,  "
                                + "  mo.ControlTemplate as ControlTemplate  "
                                + "  FROM [sellario6farm].[dbo].tblModul as mo "
                                + " JOIN [sellario6farm].[dbo].[tblAppModulFormConfig] as amfc "
                                + "      ON amfc.ModulGUID = mo.GUID "
                                + " JOIN [sellario6farm].[dbo].tblApplicationConfiguration as ac "
                                + "      ON amfc.ApplicationConfigGUID = ac.GUID "
                                + " join [sellario6security].[dbo].tblSecurityReference as secRef "
                                + "   ON mo.GUID = secRef.ReferenceGUID "
                                + " join [sellario6security].[dbo].tblGroup as grp "
                                + "   ON secRef.UserGroupGUID = grp.GUID "
                                + " join [sellario6security].[dbo].tblUser2Group as u2g "
                                + "   ON grp.GUID = u2g.UserGroupGUID "
                                + " join [sellario6security].[dbo].tblUser as us "
                                + "   ON u2g.UserGUID = {" + userParam + "} "
                                + " join [sellario6security].[dbo].tblPermissionLevel as pl "
                                + "   ON secRef.PermissionLevelGUID = pl.GUID "
                                + " join [sellario6security].[dbo].tblPermission2Level as p2l "
                                + "   ON pl.GUID = p2l.LevelGUID "
                                + " join [sellario6security].[dbo].tblPermission as perm "
                                + "   ON p2l.PermissionGUID = perm.GUID "
                                + " WHERE "
                                + " amfc.PrincipalGUID = {" + principalParam + "} "
                                + " AND "
                                + " us.GUID = {" + userParam + "} "
                                + " AND "
                                + " secRef.MandantGUID = {" + principalParam + "} "
                                + " AND "
                                + " grp.MandantGUID = {" + principalParam + "} "
                                + " AND "
                                + " pl.MandantGUID  = {" + principalParam + "} "
                                + " AND "
                                + " perm.MandantGUID  = {" + principalParam + "} "
                                + " AND "
                                + " perm.PermissionOrder = {" + permissionParam + "} "
                                + " AND "
                                + " ( " + conSQLPart + " ) "
                                + " AND "
                                + " ac.GUID = {" + appConfigParam + "} ";

            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // As in the other SQL reads, the copy fills ParentGUID from AppGUID before
                    // sorting by Sequence.
                    var _returnValue = context.ExecuteStoreQuery<MBSv6Modul>(strSQL, parameters.ToArray()).Select(
                        query => new MBSv6Modul { GUID = query.GUID, Title = query.Title, Description = query.Description, MandantGUID = query.MandantGUID, AppGUID = query.AppGUID, ParentGUID = query.AppGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate }
                        ).OrderBy(item => item.Sequence).ToList();
                    return _returnValue;
                }
            }

            return new List<MBSv6Modul>();
        }

        /// <summary>
        /// Counts all of the principal's modules without the matchcode filter, so the number can
        /// exceed the rows that the filtered GetAllItems pages through.
        /// </summary>
        public static int GetAllItemsSize(Guid principalGUID)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblModul.Where(item => item.PrincipalGUID == principalGUID).Count();
                }
            }

            return 0;
        }

        /// <summary>
        /// Matches on both GUID and principal, so a module GUID that belongs to another principal
        /// gives null.
        /// </summary>
        public static MBSv6Modul GetItem(Guid guid, Guid principalGUID)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblModul.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)
                        .Select(query => new MBSv6Modul { GUID = query.GUID, Title = query.Name, Description = query.Description, MandantGUID = query.PrincipalGUID, AppGUID = query.ApplicationGUID, ParentGUID = query.ApplicationGUID, Sequence = query.Sequence, ShortName = query.ShortName, ControlTemplate = query.ControlTemplate })
                        .FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// Creates a module only if the principal has no module with the same Name. Otherwise it
        /// returns the existing one unchanged, and the other arguments are ignored. New rows start
        /// with Sequence 1 and an empty ControlTemplate. Any exception is swallowed and leads to a
        /// null result.
        /// </summary>
        public static MBSv6Modul CreateItem(string name, string description, string shortName, Guid appGUID, Guid principalGUID)
        {
            try
            {
                using (var context = SELLARIOFarmContext.GetContext())
                {
                    if (context != null)
                    {
                        tblModul __tblModul = context.tblModul.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();

                        if (__tblModul == null)
                        {
                            var newGUID = Guid.NewGuid();

                            __tblModul = new tblModul { GUID = newGUID, Name = name, Description = description, PrincipalGUID = principalGUID, ApplicationGUID = appGUID, Sequence = 1, ControlTemplate = string.Empty, ShortName = shortName };
                            context.tblModul.AddObject(__tblModul);
                            context.SaveChanges();
                            // The context is disposed before GetItem runs, and GetItem then reads
                            // the new row back through a context of its own.
                            context.Dispose();
                            return GetItem(newGUID, principalGUID);
                        }
                        else
                        {
                            return GetItem(__tblModul.GUID, principalGUID);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// Removes the module's tblAppModulFormConfig links first and then the module row. It
        /// returns true only when a follow-up GetItem no longer finds the row. It returns false
        /// when the row was not found or is still present.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            DeleteRelatedItems(guid, principalGUID);
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var __tblModul = context.tblModul.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                    if (__tblModul != null)
                    {
                        // The link rows were deleted through other contexts, so the entity is
                        // reloaded from the store before it is deleted here.
                        context.Refresh(System.Data.Objects.RefreshMode.StoreWins, __tblModul);
                        context.DeleteObject(__tblModul);
                        context.SaveChanges();
                        if (GetItem(guid, principalGUID) == null)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes every link between the module and an application configuration, one
        /// RemoveAppConfig4Modul call per link. Each call uses its own context and saves on its
        /// own, so the deletes are not grouped into one save.
        /// </summary>
        public static void DeleteRelatedItems(Guid guid, Guid principalGUID)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var __tblModul = context.tblModul.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                    if (__tblModul != null)
                    {
                        // Only the configuration GUIDs are passed on. Each call looks the link up
                        // again by module and configuration, inside its own context.
                        var appConfigGUIDs = __tblModul.tblAppModulFormConfig.Select(link => link.ApplicationConfigGUID);

                        foreach (var appConfigGUID in appConfigGUIDs)
                        {
                            RemoveAppConfig4Modul(guid, appConfigGUID, principalGUID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the first link row between this module and the given configuration, within the
        /// principal, and saves at once.
        /// </summary>
        private static void RemoveAppConfig4Modul(Guid modulGUID, Guid appConfigGUID, Guid principalGUID)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var __tblModul = context.tblModul.Where(query => query.GUID == modulGUID && query.PrincipalGUID == principalGUID).FirstOrDefault();

                    if (__tblModul != null)
                    {
                        var findTable = __tblModul.tblAppModulFormConfig.Where(item => item.ApplicationConfigGUID == appConfigGUID).FirstOrDefault();
                        context.tblAppModulFormConfig.DeleteObject(findTable);
                        context.SaveChanges();
                    }
                }
            }
        }

        /// <summary>
        /// Looks the row up by item.GUID and item.MandantGUID. It writes Title into Name, along
        /// with Description, AppGUID, Sequence, ShortName and ControlTemplate; ParentGUID is not
        /// written. It returns the re-read item, or null when no such row exists.
        /// </summary>
        public static MBSv6Modul UpdateItem(MBSv6Modul item)
        {
            using (var context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var __tblModul = context.tblModul.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (__tblModul != null)
                    {
                        __tblModul.Name = item.Title;
                        __tblModul.Description = item.Description;
                        __tblModul.ApplicationGUID = item.AppGUID;
                        __tblModul.Sequence = item.Sequence;
                        __tblModul.ShortName = item.ShortName;
                        __tblModul.ControlTemplate = item.ControlTemplate;
                        context.SaveChanges();

                        return GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Only builds an object in memory with a fresh GUID and does not save it. appGUID goes
        /// only into ParentGUID, Sequence keeps its field default of 0, and the ControlTemplate is
        /// produced from the name.
        /// </summary>
        public static MBSv6Modul BuildItem(string name, string description, string shortname, Guid appGUID, Guid principalGUID)
        {
            var guid = Guid.NewGuid();
            return new MBSv6Modul { GUID = guid, Title = name, Description = description, ShortName = shortname, MandantGUID = principalGUID, ParentGUID = appGUID, ControlTemplate = GetControlTemplate(name) };
        }

        /// <summary>
        /// Returns a fixed XAML DataTemplate with two text rows, bound to Title (bold, size 14) and
        /// Description. Both rows trim with an ellipsis.
        /// </summary>
        public static string GetListTemplate()
        {
            string retValue = string.Empty;
            retValue = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
            return retValue;
        }

        /// <summary>
        /// Returns a XAML ControlTemplate that shows title as literal bold text inside a Viewbox,
        /// with the border capped at a height of 40. The title is placed between single quotes as
        /// the TextBlock's Text value.
        /// </summary>
        public static string GetControlTemplate(string title)
        {
            string retValue = string.Empty;
            retValue = "<ControlTemplate TargetType=\"Control\" ><Viewbox><Border MaxHeight='40' ><Grid><Grid.RowDefinitions><RowDefinition Height='*'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='" + title + "' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></Viewbox></ControlTemplate>";
            return retValue;
        }

        /// <summary>
        /// These defaults are what BuildItem and any new instance carry until a query or a setter
        /// replaces them: Sequence 0 and empty strings for the template and the short name.
        /// </summary>
        private int _Sequence = 0;

        private string _ControlTemplate = string.Empty;

        private string _ShortName = string.Empty;
    }
}
