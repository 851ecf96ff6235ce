/*
 * Creates, deletes and checks security references, which are rows in tblSecurityReference that tie
 * a referenced object to a user group and a permission level within a mandant. The access checks
 * walk from a user through group membership to the group's references, then through the permission
 * level to its permissions, and compare PermissionOrder with the requested value. Every helper
 * gets its context from SELLARIOSecurityContext.GetContext. Most wrap that context in using, but
 * CreateSecurityReference, GetItem, DeleteItemByMandant and ExecuteSecurityRequest keep it open.
 * Instances of the class are used only as flattened result rows for SecurityList.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Diagnostics;
using System.Data.Objects;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// An instance is one row of the user, group, reference, level and permission join built by
    /// SecurityList. Its five properties are plain storage, filled by matching result column names
    /// to property names.
    /// </summary>
    public class SELLARIOSecurityReference
    {
        private Guid _ReferenceGUID;
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "ReferenceGUID", Storage = "ReferenceGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid ReferenceGUID
        {
            get
            {
                return _ReferenceGUID;
            }
            set
            {
                _ReferenceGUID = value;
            }
        }

        private Guid _GroupGUID;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "GroupGUID", Storage = "GroupGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid GroupGUID
        {
            get
            {
                return this._GroupGUID;
            }
            set
            {
                this._GroupGUID = value;
            }
        }

        private Guid _UserGUID;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "UserGUID", Storage = "UserGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid UserGUID
        {
            get
            {
                return this._UserGUID;
            }
            set
            {
                this._UserGUID = value;
            }
        }

        private Guid _LevelGUID;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "LevelGUID", Storage = "LevelGUID", DbType = "UniqueIdentifier NOT NULL")]
        public Guid LevelGUID
        {
            get
            {
                return this._LevelGUID;
            }
            set
            {
                this._LevelGUID = value;
            }
        }

        /// <summary>
        /// Starts at 0 and stays 0 until a result row supplies perm.PermissionOrder for one
        /// permission in the level.
        /// </summary>
        private int _PermOrder = 0;

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PermOrder", Storage = "PermOrder", DbType = "int NOT NULL")]
        public int PermOrder
        {
            get
            {
                return this._PermOrder;
            }
            set
            {
                this._PermOrder = value;
            }
        }

        /// <summary>
        /// Finds a reference row by its own primary GUID and returns null when none exists.
        /// CreateSecurityReference uses it to confirm that its insert can be read back.
        /// </summary>
        private static tblSecurityReference GetItem(Guid guid)
        {
            sellario6securityEntities c = SELLARIOSecurityContext.GetContext();

            var item = (from query in c.tblSecurityReference
                                 where query.GUID == guid
                                 select query).FirstOrDefault();

            return item;
        }

        public static bool CreateSecurityReference(Guid GroupGUID, Guid ReferenceGUID, Guid LevelGUID)
        {
            sellario6securityEntities context = SELLARIOSecurityContext.GetContext();
            // Checks for a duplicate on all four identifying columns, scoped to the current
            // mandant. The same group, level and object in another mandant does not count as a
            // duplicate.
            var item = (from query in context.tblSecurityReference
                        where query.MandantGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID &&
                        query.UserGroupGUID == GroupGUID &&
                        query.PermissionLevelGUID == LevelGUID &&
                        query.ReferenceGUID == ReferenceGUID
                        select query).FirstOrDefault();
            // The GUID is created before the branch so that one value is both assigned to the new
            // row and used for the read-back below.
            Guid NewGUID = Guid.NewGuid();
            if (item == null)
            {
                var ref1 = new tblSecurityReference()
                {
                    GUID = NewGUID,
                    MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    UserGroupGUID = GroupGUID,
                    PermissionLevelGUID = LevelGUID,
                    ReferenceGUID = ReferenceGUID,
                };
                context.tblSecurityReference.AddObject(ref1);
                context.SaveChanges();
                // Returns true only if a row with NewGUID is found after SaveChanges. A failed
                // save throws rather than returning false.
                return (GetItem(NewGUID) == null ? false : true);
            }
            // A matching row already exists, so nothing is written. A false result can therefore
            // mean either a duplicate or a row that could not be read back.
            return false;
        }

        /// <summary>
        /// Deletes every reference row for the object across all groups, levels and mandants. A
        /// single SaveChanges commits all the deletions together, and when nothing matches,
        /// SaveChanges has nothing to write.
        /// </summary>
        public static void DeleteSecurityByReference(Guid ReferenceGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblSecurityReference> source =
                        from query in context.tblSecurityReference
                        where query.ReferenceGUID == ReferenceGUID
                        select query;
                    foreach (tblSecurityReference item in source)
                    {
                        context.tblSecurityReference.DeleteObject(item);
                    }
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Same as the one-argument overload, but only rows that belong to the given user group are
        /// removed.
        /// </summary>
        public static void DeleteSecurityByReference(Guid ReferenceGUID, Guid userGroupGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblSecurityReference> source =
                        from query in context.tblSecurityReference
                        where query.ReferenceGUID == ReferenceGUID && query.UserGroupGUID == userGroupGUID
                        select query;

                    foreach (tblSecurityReference item in source)
                    {
                        context.tblSecurityReference.DeleteObject(item);
                    }
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// The narrowest overload: a row is removed only when reference, group and level all match.
        /// In practice this undoes a single CreateSecurityReference call in any mandant.
        /// </summary>
        public static void DeleteSecurityByReference(Guid ReferenceGUID, Guid userGroupGUID, Guid permissionLevelGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblSecurityReference> source =
                        from query in context.tblSecurityReference
                        where query.ReferenceGUID == ReferenceGUID && query.UserGroupGUID == userGroupGUID && query.PermissionLevelGUID == permissionLevelGUID
                        select query;

                    foreach (tblSecurityReference item in source)
                    {
                        context.tblSecurityReference.DeleteObject(item);
                    }
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes every reference granted to the group, whatever object, level or mandant it
        /// belongs to.
        /// </summary>
        public static void DeleteSecurityByUserGroup(Guid UserGroupGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblSecurityReference> source = from query in context.tblSecurityReference
                                 where query.UserGroupGUID == UserGroupGUID
                                 select query;

                    foreach (tblSecurityReference item in source)
                    {
                        context.tblSecurityReference.DeleteObject(item);
                    }
                    context.SaveChanges();
                    context.Dispose();
                }
            }
        }
        /// <summary>
        /// Removes every reference that uses the level, across all objects, groups and mandants.
        /// </summary>
        public static void DeleteSecurityByPermissionLevel(Guid PermissionLevelGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblSecurityReference> source =
                        from query in context.tblSecurityReference
                        where query.PermissionLevelGUID == PermissionLevelGUID
                        select query;

                    foreach (tblSecurityReference item in source)
                    {
                        context.tblSecurityReference.DeleteObject(item);
                    }
                    context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Finds the mandant through its navigation collection of references and deletes each of
        /// those rows one at a time.
        /// </summary>
        public static bool DeleteItemByMandant(Guid MandantGUID)
        {
            sellario6securityEntities context = SELLARIOSecurityContext.GetContext();
            var category = (from query in context.tblMandant
                            where query.GUID == MandantGUID
                            select query).FirstOrDefault();
            // Copies the references into a separate list, so the loop below does not enumerate the
            // navigation collection while its members are being deleted.
            List<tblSecurityReference> listSecurityReference = new List<tblSecurityReference>();
            foreach (tblSecurityReference securityReference in category.tblSecurityReference)
            {
                tblSecurityReference newSecurityReference = securityReference;
                listSecurityReference.Add(newSecurityReference);
            }

            foreach (tblSecurityReference item in listSecurityReference)
            {
                tblSecurityReference item1 = item;
                //reload the entity from the store with RefreshMode.StoreWins
                context.Refresh(RefreshMode.StoreWins, item1);
                // Each row is deleted and saved on its own. If a later save throws, the rows
                // deleted before it stay deleted.
                context.DeleteObject(item1);
                context.SaveChanges();
            }
            // Returns true whenever the loop finishes; any exception propagates instead of
            // producing false.
            return true;
        }
        
        /// <summary>
        /// Delegates the check to the context's GetSecurity4Object call for the current mandant and
        /// grants access as soon as it returns at least one row. When the context is null, or
        /// nothing is returned, the result is false.
        /// </summary>
        public static bool GetAccess(Guid UserGUID, int AccessType, Guid ObjectGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var securities = context.GetSecurity4Object(ObjectGUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, UserGUID, AccessType);
                    if (securities.FirstOrDefault() != null)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        #region execute security request
        /// <summary>
        /// Returns null unless all three GUIDs pass Check4GUID and permission is not negative.
        /// </summary>
        public static ObjectQuery<tblSecurityReference> ExecuteSecurityRequest(Guid referenceGUID, Guid mandantGUID, int permission, Guid userGUID)
        {
            // Each argument is checked in turn, and the first one that fails returns null before
            // any context is created.
            if (!SeriesDateTimeHelper.Check4GUID(referenceGUID)) return null;
            if (!SeriesDateTimeHelper.Check4GUID(mandantGUID)) return null;
            if (permission < 0) return null;
            if (!SeriesDateTimeHelper.Check4GUID(userGUID)) return null;
            // The permission must match PermissionOrder exactly, unlike the >= comparison in
            // GetReferenceAccess and HasSpecificRight. DISTINCT collapses duplicate rows, which
            // arise when the user reaches the same reference through several permissions of the
            // level.
            string sqlData = "SELECT DISTINCT sr.GUID, sr.MandantGUID, sr.ReferenceGUID, sr.UserGroupGUID, sr.PermissionLevelGUID " +
                                "FROM tblSecurityReference as sr,  " +
                                "tblUser as us, " +
                                "tblGroup as gr, " +
                                "tblUser2Group as u2g, " +
                                "tblPermissionLevel as pl, " +
                                "tblPermission2Level as p2l " +
                                    "WHERE sr.ReferenceGUID = @reference AND " +
                                    "sr.MandantGUID = @mandant AND " +
                                    "sr.UserGroupGUID = gr.GUID AND " +
                                    "gr.GUID = u2g.UserGroupGUID AND " +
                                    "u2g.UserGUID = @user AND " +
                                    "sr.PermissionLevelGUID = pl.GUID AND " +
                                    "pl.GUID = p2l.LevelGUID AND " +
                                    "p2l.PermissionGUID IN " +
                                        "(SELECT GUID FROM tblPermission as perm WHERE perm.MandantGUID = @mandant AND perm.PermissionOrder = @permission);";

            // The context is not disposed because the returned ObjectQuery stays bound to it and
            // runs against it whenever the caller enumerates the result.
            sellario6securityEntities context = SELLARIOSecurityContext.GetContext();
            {
                ObjectQuery<tblSecurityReference> result = new ObjectQuery<tblSecurityReference>(sqlData, context);
                result.Parameters.Add(new ObjectParameter("reference", referenceGUID));
                result.Parameters.Add(new ObjectParameter("mandant", mandantGUID));
                result.Parameters.Add(new ObjectParameter("user", userGUID));
                result.Parameters.Add(new ObjectParameter("permission", permission));
                // Both Count and the loop below execute the query against the store before it is
                // returned. A caller that enumerates the result runs it again.
                int c = result.Count();
                string temp;
                foreach (tblSecurityReference item in result)
                {
                    temp = item.GUID.ToString();
                }
                return result;

            }
        }

        #endregion execute security request

        /// <summary>
        /// Counts the joined rows that grant the user at least the requested permission order on
        /// the reference in principalGUID's mandant. Any count of 1 or more means access.
        /// </summary>
        public static bool GetReferenceAccess(Guid ReferenceGUID, int AccessType, Guid principalGUID, Guid userGUID)
        {
            // The numbered placeholders are filled by ExecuteStoreQuery from its arguments in
            // order, so {1} is the mandant and is reused for every table's MandantGUID.
            string sql = " SELECT COUNT(secRef.GUID)  FROM tblSecurityReference as secRef " +
" join tblGroup as grp ON secRef.UserGroupGUID = grp.GUID " +
" join tblUser2Group as u2g ON grp.GUID = u2g.UserGroupGUID " +
" join tblUser as us ON u2g.UserGUID = {0} " +
" join tblPermissionLevel as pl ON secRef.PermissionLevelGUID = pl.GUID " +
" join tblPermission2Level as p2l ON pl.GUID = p2l.LevelGUID " +
" join tblPermission as perm ON p2l.PermissionGUID = perm.GUID " +
" WHERE secRef.MandantGUID = {1} AND " +
" secRef.ReferenceGUID = {2} AND " +
" grp.MandantGUID = {1} AND " +
" us.MandantGUID = {1} AND " +
" us.GUID = {0} AND " +
" pl.MandantGUID = {1} AND " +
" perm.MandantGUID = {1} AND " +
" perm.PermissionOrder >= {3} ";
            int rowCount = 0;
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                // The binding order is userGUID to {0}, principalGUID to {1}, ReferenceGUID to {2}
                // and AccessType to {3}. Swapping arguments here changes which column each value
                // filters.
                ObjectResult<Int32> count = context.ExecuteStoreQuery<Int32>(sql, userGUID, principalGUID, ReferenceGUID, AccessType);
                rowCount = count.FirstOrDefault<Int32>();
            }
            // Suppose the user's group holds a level whose permissions have orders 1 and 3, and
            // AccessType is 2. Only the order-3 row satisfies >= 2, so the count is 1 and the
            // method returns true. With AccessType 4 the count is 0 and it returns false.
            if (rowCount < 1)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the given text as a store command in a fresh context that is disposed afterwards.
        /// The affected-row count is discarded.
        /// </summary>
        public static void ExecuteFunction(string sql)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                context.ExecuteStoreCommand(sql);
            }
        }
        /// <summary>
        /// Creates a stored procedure with the same filter as ExecuteSecurityRequest, including the
        /// exact PermissionOrder match. Because CREATE PROCEDURE fails when the procedure already
        /// exists, a second call throws from ExecuteStoreCommand.
        /// </summary>
        public static void CreateSecurityProcedure()
        {
            string sql = "CREATE PROCEDURE dbo.procGetSecurity4Object(@referenceGUID uniqueidentifier, @mandantGUID uniqueidentifier, @userGUID uniqueidentifier, @permission int)"
                            + " AS SELECT DISTINCT sr.* FROM tblSecurityReference sr, "
                            + " tblUser us, tblGroup gr, tblUser2Group u2g, tblPermissionLevel pl, tblPermission2Level p2l WHERE sr.ReferenceGUID = @referenceGUID AND sr.MandantGUID = @mandantGUID AND"
                            + " sr.UserGroupGUID = gr.GUID AND gr.GUID = u2g.UserGroupGUID AND u2g.UserGUID = @userGUID AND sr.PermissionLevelGUID = pl.GUID AND pl.GUID = p2l.LevelGUID AND p2l.PermissionGUID IN"
                            + " (SELECT GUID FROM tblPermission perm WHERE perm.MandantGUID = @mandantGUID AND perm.PermissionOrder = @permission)";
            ExecuteFunction(sql);
        }
        /// <summary>
        /// Returns the same procedure text that CreateSecurityProcedure runs, without executing it.
        /// </summary>
        public static string GetSecurityProcedure()
        {
            return "CREATE PROCEDURE dbo.procGetSecurity4Object(@referenceGUID uniqueidentifier, @mandantGUID uniqueidentifier, @userGUID uniqueidentifier, @permission int)"
                            + " AS SELECT DISTINCT sr.* FROM tblSecurityReference sr, "
                            + " tblUser us, tblGroup gr, tblUser2Group u2g, tblPermissionLevel pl, tblPermission2Level p2l WHERE sr.ReferenceGUID = @referenceGUID AND sr.MandantGUID = @mandantGUID AND"
                            + " sr.UserGroupGUID = gr.GUID AND gr.GUID = u2g.UserGroupGUID AND u2g.UserGUID = @userGUID AND sr.PermissionLevelGUID = pl.GUID AND pl.GUID = p2l.LevelGUID AND p2l.PermissionGUID IN"
                            + " (SELECT GUID FROM tblPermission perm WHERE perm.MandantGUID = @mandantGUID AND perm.PermissionOrder = @permission)";
        }
        private static void CreateDatabaseSchema(string DataBase)
        {

            string sql = "";
            ExecuteFunction(sql);
            
        }
        
        /// <summary>
        /// Applies the same &gt;= rule as GetReferenceAccess, but names the sellario6security
        /// database explicitly. Here {0} is the user, {1} the mandant, {2} the reference and {3}
        /// the permission.
        /// </summary>
        public static bool HasSpecificRight(Guid referenceGUID, Guid mandantGUID, int permission, Guid userGUID)
        {
            string sql = " SELECT COUNT(*) as COUNT " +
 "FROM [sellario6security].[dbo].[tblUser] as us " +
 "join [sellario6security].[dbo].tblUser2Group as u2g ON u2g.UserGUID = us.GUID " +
 "join [sellario6security].[dbo].tblGroup as gr ON u2g.UserGroupGUID = gr.GUID " +
 "join [sellario6security].[dbo].tblSecurityReference as secRef ON gr.GUID = secRef.UserGroupGUID " +
 "join [sellario6security].[dbo].tblPermissionLevel  as permLev ON secRef.PermissionLevelGUID = permLev.GUID " +
 "join [sellario6security].[dbo].tblPermission2Level as Perm2Level on permLev.GUID = Perm2Level.LevelGUID " +
 "join [sellario6security].[dbo].tblPermission as perm on Perm2Level.PermissionGUID = perm.GUID "+
 "WHERE us.GUID = {0} AND "+
 "us.MandantGUID = {1} AND "+
 "secRef.ReferenceGUID = {2} AND "+
 "gr.MandantGUID = {1} AND "+
 "secRef.MandantGUID = {1} AND "+
 "permLev.MandantGUID = {1} AND "+
 "perm.MandantGUID = {1} AND " +
 "perm.PermissionOrder >= {3} ";

            // Any failure, whether in the connection, the query or the materialization, is caught
            // and returns false. An error therefore looks the same as a denied right.
            try
            {
                using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
                {
                    ObjectResult<int> count = context.ExecuteStoreQuery<int>(sql, userGUID, mandantGUID, referenceGUID, permission);
                    // COUNT(*) always yields one row, so FirstOrDefault returns the count itself;
                    // it falls back to 0 only if no row comes back at all.
                    int result = count.Select(c => c).FirstOrDefault();

                    if (result > 0)
                    {
                        return true;
                    }
                }
            }
            catch
            {
                System.Diagnostics.Debug.WriteLine("----- Security ERROR -----");
                return false;
            }
            return false;
        }

        /// <summary>
        /// Lists every reference the user can reach in the mandant, with no filter on the
        /// referenced object. One row is returned per permission in each level, so the same
        /// reference can appear several times with different PermOrder values.
        /// </summary>
        public static List<SELLARIOSecurityReference> SecurityList(Guid mandantGUID, Guid userGUID)
        {
            string sql = " SELECT us.GUID as UserGUID, " +
" gr.GUID as GroupGUID, " +
" permLev.GUID as LevelGUID, " +
" secRef.ReferenceGUID as ReferenceGUID, " +
" perm.PermissionOrder as PermOrder " +
" FROM [sellario6security].[dbo].[tblUser] as us " +
" join [sellario6security].[dbo].tblUser2Group as u2g ON u2g.UserGUID = us.GUID " +
" join [sellario6security].[dbo].tblGroup as gr ON u2g.UserGroupGUID = gr.GUID " +
" join [sellario6security].[dbo].tblSecurityReference as secRef ON gr.GUID = secRef.UserGroupGUID " +
" join [sellario6security].[dbo].tblPermissionLevel  as permLev ON secRef.PermissionLevelGUID = permLev.GUID " +
" join [sellario6security].[dbo].tblPermission2Level as Perm2Level on permLev.GUID = Perm2Level.LevelGUID " +
" join [sellario6security].[dbo].tblPermission as perm on Perm2Level.PermissionGUID = perm.GUID " +
" WHERE us.GUID = {0} AND " +
" us.MandantGUID = {1} AND " +

" gr.MandantGUID = {1} AND " +
" secRef.MandantGUID = {1} AND " +
" permLev.MandantGUID = {1} AND " +
" perm.MandantGUID = {1} ";

            try
            {
                using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
                {
                    // ExecuteStoreQuery fills SELLARIOSecurityReference by matching the column
                    // aliases UserGUID, GroupGUID, LevelGUID, ReferenceGUID and PermOrder to
                    // property names. Renaming either an alias or a property breaks that mapping.
                    ObjectResult<SELLARIOSecurityReference> objList = context.ExecuteStoreQuery<SELLARIOSecurityReference>(sql, userGUID, mandantGUID);
                    // Copies each materialized row into a new instance. ToList runs inside the
                    // using block so that the single-pass ObjectResult is read while the context
                    // is still open.
                    var retVal = objList.Select(c => new SELLARIOSecurityReference()
                    {
                        GroupGUID = c.GroupGUID,
                        UserGUID = c.UserGUID,
                        LevelGUID = c.LevelGUID,
                        PermOrder = c.PermOrder,
                        ReferenceGUID = c.ReferenceGUID
                    });
                    return retVal.ToList();

                }
            }
            catch
            {
                // Any failure produces an empty list, which callers cannot tell apart from a user
                // who has no references.
                System.Diagnostics.Debug.WriteLine("----- Security ERROR -----");
                return new List<SELLARIOSecurityReference>();
            }
        }
    }
}
