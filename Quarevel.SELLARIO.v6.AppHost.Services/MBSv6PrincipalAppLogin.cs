/*
 * Maps rows of the farm database table tblAppConfigPrincipal, each linking an application
 * configuration GUID to a principal GUID, to MBSv6PrincipalAppLogin objects, and offers static
 * lookup, create and delete operations on them. Each static method gets its data context from
 * SELLARIOFarmContext.GetContext(). The read methods project each row into a new instance that
 * holds only MandantGUID and AppConfigGUID. CreateItem and DeleteItem save their change, dispose
 * their context, and then call GetItem to read back the row state and report the result.
 * Exceptions in those two are logged to an "errors" text file and never rethrown.
 */
#region Using
using global::System;
using global::System.Collections.Generic;
using global::System.Linq;
using global::System.IO;
using global::System.Runtime.Serialization;
using global::System.Linq.Expressions;
using global::System.Reflection;
using global::System.Data.Linq.Mapping;
using global::System.Xml;
using global::Quarevel.SELLARIO.General.Infrastructure;
#endregion

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public class MBSv6PrincipalAppLogin : SELLARIOBaseObject, IPrincipal, IMBSv6Farm
    {
        #region Members

        /// <summary>
        /// Holds the value of the row's PrincipalGUID column when an instance comes from the query
        /// methods below.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        /// <summary>
        /// These string properties start as String.Empty, not null. None of the query methods in
        /// this class assign them, so instances read from the database carry empty strings here.
        /// </summary>
        private string _FarmDBServer = String.Empty;

        public string FarmDBServer
        {
            get { return _FarmDBServer; }
            set { _FarmDBServer = value; }
        }
        private string _FarmDBName = String.Empty;

        public string FarmDBName
        {
            get { return _FarmDBName; }
            set { _FarmDBName = value; }
        }
        private string _SecurityDBServer = String.Empty;

        public string SecurityDBServer
        {
            get { return _SecurityDBServer; }
            set { _SecurityDBServer = value; }
        }
        private string _SecurityDBName = String.Empty;

        public string SecurityDBName
        {
            get { return _SecurityDBName; }
            set { _SecurityDBName = value; }
        }
        #endregion

        #region CRUDS

        /// <summary>
        /// Together with MandantGUID, this forms the GUID pair that every lookup, create and delete
        /// in this class filters on.
        /// </summary>
        private Guid _AppConfigGUID;
        public Guid AppConfigGUID
        {
            get { return _AppConfigGUID; }
            set { _AppConfigGUID = value; }
        }
        private string _Proxy = String.Empty;
        public string Proxy
        {
            get { return _Proxy; }
            set { _Proxy = value; }
        }
        private string _Smtp = String.Empty;
        public string Smtp
        {
            get { return _Smtp; }
            set { _Smtp = value; }
        }
        private string _UserName = String.Empty;
        public string UserName
        {
            get { return _UserName; }
            set { _UserName = value; }
        }
        private string _Password = String.Empty;
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }
        private string _BackupPath = String.Empty;
        public string BackupPath
        {
            get { return _BackupPath; }
            set { _BackupPath = value; }
        }

        /// <summary>
        /// Returns the links for one principal, or an empty list when GetContext yields null. The
        /// query is returned as an unexecuted IQueryable. It runs only when the caller enumerates
        /// it, and it runs again on each enumeration.
        /// </summary>
        public static IEnumerable<MBSv6PrincipalAppLogin> GetAllItems(Guid principalGUID)
        {
            sellario6farmEntities dataContext;
            IQueryable<MBSv6PrincipalAppLogin> returnValues;

            dataContext = SELLARIOFarmContext.GetContext();

            if (dataContext != null)
            {
                returnValues =
                    (from query in dataContext.tblAppConfigPrincipal
                     where query.PrincipalGUID == principalGUID
                     select new MBSv6PrincipalAppLogin
                     {
                         MandantGUID = query.PrincipalGUID,
                         AppConfigGUID = query.ApplicationConfigGUID,
                     });

                return returnValues;

            }
            return new List<MBSv6PrincipalAppLogin>();
        }

        /// <summary>
        /// Keeps only the rows that match both config.MandantGUID and config.GUID. Because those
        /// properties are read inside the query, config must not be null.
        /// </summary>
        public static IEnumerable<MBSv6PrincipalAppLogin> GetAllItems(MBSv6AppConfig config)
        {
            sellario6farmEntities dataContext;
            IQueryable<MBSv6PrincipalAppLogin> returnValues;

            dataContext = SELLARIOFarmContext.GetContext();

            if (dataContext != null)
            {
                returnValues =
                    (from query in dataContext.tblAppConfigPrincipal
                     where query.PrincipalGUID == config.MandantGUID &&
                     query.ApplicationConfigGUID == config.GUID
                     select new MBSv6PrincipalAppLogin
                     {
                         MandantGUID = query.PrincipalGUID,
                         AppConfigGUID = query.ApplicationConfigGUID,
                     });

                return returnValues;

            }
            return new List<MBSv6PrincipalAppLogin>(); 
        }

        /// <summary>
        /// Matches on both GUIDs and returns the first match, or null when there is none.
        /// CreateItem and DeleteItem depend on that null to detect whether the row exists.
        /// </summary>
        public static MBSv6PrincipalAppLogin GetItem(Guid appConfigGUID, Guid principalGUID)
        {
            sellario6farmEntities dataContext;
            MBSv6PrincipalAppLogin returnValue;

            dataContext = SELLARIOFarmContext.GetContext();
            returnValue = (from query in dataContext.tblAppConfigPrincipal
                           where query.ApplicationConfigGUID == appConfigGUID &&
                           query.PrincipalGUID == principalGUID
                           select new MBSv6PrincipalAppLogin
                           {
                               MandantGUID = query.PrincipalGUID,
                               AppConfigGUID = query.ApplicationConfigGUID,
                           }).FirstOrDefault();
            return returnValue;
        }

        /// <summary>
        /// Inserts a new link row and returns it as re-read through GetItem, so the result shows
        /// what the database holds after SaveChanges. Any exception along the way is logged and
        /// turns into a null return.
        /// </summary>
        public static MBSv6PrincipalAppLogin CreateItem(Guid appConfigGUID, Guid principalGUID)
        {
            try
            {
                sellario6farmEntities dataContext = SELLARIOFarmContext.GetContext();

                tblAppConfigPrincipal save = new tblAppConfigPrincipal();
                save.ApplicationConfigGUID = appConfigGUID;
                save.PrincipalGUID = principalGUID;

                dataContext.tblAppConfigPrincipal.AddObject(save);
                dataContext.SaveChanges();
                // The context is disposed before the read-back. GetItem obtains its own context
                // through GetContext.
                dataContext.Dispose();

                return MBSv6PrincipalAppLogin.GetItem(appConfigGUID, principalGUID);
            }
            catch (Exception ex)
            {
                // Only the exception's stack trace text is written, so the exception message does
                // not appear in the log.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Returns true only when a matching row was found, deleted, and then no longer returned by
        /// GetItem. When no row matches, control falls through to the final false. An exception is
        /// logged and also yields false.
        /// </summary>
        public static bool DeleteItem(Guid appConfigGUID, Guid principalGUID)
        {
            try
            {
                var dataContext = SELLARIOFarmContext.GetContext();

                tblAppConfigPrincipal delete = (from query in dataContext.tblAppConfigPrincipal
                                                where query.ApplicationConfigGUID == appConfigGUID && query.PrincipalGUID == principalGUID
                                                select query).FirstOrDefault();
                if (delete != null)
                {
                    dataContext.DeleteObject(delete);
                    dataContext.SaveChanges();
                    dataContext.Dispose();
                    // Re-reads the pair after SaveChanges to confirm the deletion instead of
                    // assuming it succeeded.
                    if (MBSv6PrincipalAppLogin.GetItem(appConfigGUID, principalGUID) == null)
                        return true;
                    else
                        return false;
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }
            // Reached when no row matched the given appConfigGUID and principalGUID, so nothing
            // was deleted.
            return false;
        }
        #endregion
    }
}
