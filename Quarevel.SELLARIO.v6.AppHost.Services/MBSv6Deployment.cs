/*
 * Maps deployment rows to objects and back through the farm context from
 * SELLARIOFarmContext.GetContext. Every read goes through Load, which applies a caller's filter to
 * tblDeployment, joins each row to its tblApplicationConfiguration entry for the texts, and sorts
 * by configuration name. CreateItem and UpdateItem write in their own context and then read the
 * row back through GetItem, so they return the stored values with the configuration's name. A null
 * context gives an empty list or null, not an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// An installation of an application configuration (AppConfig) on a machine: the program
    /// file the log-on host starts and the arguments it adds. Title is the configuration's name.
    /// The static members load and store it through tblDeployment.
    /// </summary>
    [Serializable]
    public class MBSv6Deployment : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        /// <summary>
        /// Holds the configuration's GUID rather than the configuration object; it is the join key
        /// to tblApplicationConfiguration and is not rewritten by UpdateItem.
        /// </summary>
        private Guid _AppConfig;
        public Guid AppConfig
        {
            get { return _AppConfig; }
            set { _AppConfig = value; }
        }

        /// <summary>
        /// Set from the creating call; UpdateItem leaves it unchanged.
        /// </summary>
        private Guid _UserGUID;
        public Guid UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }

        /// <summary>
        /// Stored on creation but not part of the duplicate check in CreateItem, so a second call
        /// from another address returns the first row with its old address.
        /// </summary>
        private string _IP = string.Empty;
        public string IP
        {
            get { return _IP; }
            set { _IP = value; }
        }

        private string _MachineName = string.Empty;
        public string MachineName
        {
            get { return _MachineName; }
            set { _MachineName = value; }
        }

        private string _FilePath = string.Empty;
        public string FilePath
        {
            get { return _FilePath; }
            set { _FilePath = value; }
        }

        /// <summary>
        /// Starts empty on creation; only UpdateItem writes a value.
        /// </summary>
        private string _Params = string.Empty;
        public string Params
        {
            get { return _Params; }
            set { _Params = value; }
        }
        #endregion

        #region CRUD
        /// <summary>
        /// The filter only narrows tblDeployment before the join, so callers cannot restrict by
        /// configuration fields. For example, two deployments of configurations named "B" and "A"
        /// come back as A then B.
        /// </summary>
        private static List<MBSv6Deployment> Load(Func<IQueryable<tblDeployment>, IQueryable<tblDeployment>> filter)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    // An inner join: a deployment whose AppConfigGUID has no configuration row is
                    // left out of the result.
                    return (from query in filter(context.tblDeployment)
                            join config in context.tblApplicationConfiguration on query.AppConfigGUID equals config.GUID
                            select new MBSv6Deployment
                            {
                                GUID = query.GUID,
                                Title = config.Name,
                                Description = config.Description,
                                MandantGUID = query.PrincipalGUID,
                                AppConfig = query.AppConfigGUID,
                                UserGUID = query.UserGUID,
                                IP = query.IP,
                                MachineName = query.MachineName,
                                FilePath = query.FilePath,
                                Params = query.Params
                            }).OrderBy(item => item.Title).ToList();
                }
            }
            return new List<MBSv6Deployment>();
        }

        /// <summary>
        /// The deployments of the principal on the given machine, which the log-on host offers
        /// to start. The machine name is compared as stored.
        /// </summary>
        public static List<MBSv6Deployment> GetAllItems4Login(Guid principalGUID, string machineName)
        {
            return Load(set => set.Where(query => query.PrincipalGUID == principalGUID && query.MachineName == machineName));
        }

        public static MBSv6Deployment GetItem(Guid guid, Guid principalGUID)
        {
            // Null when no row matches, and also when the row exists but its configuration row is
            // missing.
            return Load(set => set.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)).FirstOrDefault();
        }

        /// <summary>
        /// Records that the program file runs the configuration on the machine. A deployment of
        /// the same configuration, machine and file is returned as it is. Any failure returns
        /// null.
        /// </summary>
        public static MBSv6Deployment CreateItem(string ip, string filePath, string machineName, Guid appConfigGUID, Guid userGUID, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    if (context != null)
                    {
                        // The duplicate check compares principal, configuration, machine and file
                        // only; IP and user of an existing row are kept.
                        tblDeployment item = context.tblDeployment.Where(query => query.PrincipalGUID == principalGUID && query.AppConfigGUID == appConfigGUID && query.MachineName == machineName && query.FilePath == filePath).FirstOrDefault();
                        if (item == null)
                        {
                            item = new tblDeployment();
                            item.GUID = Guid.NewGuid();
                            item.IP = ip;
                            item.FilePath = filePath;
                            item.MachineName = machineName;
                            item.Params = string.Empty;
                            item.AppConfigGUID = appConfigGUID;
                            item.UserGUID = userGUID;
                            item.PrincipalGUID = principalGUID;
                            context.tblDeployment.AddObject(item);
                            context.SaveChanges();
                        }
                        // Read back in a separate context to get the configuration's name; if that
                        // configuration row is missing, null is returned although the row was
                        // saved.
                        return GetItem(item.GUID, principalGUID);
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged, and null follows.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Writes address, machine, file and arguments. Null when the deployment is not found for
        /// item.MandantGUID.
        /// </summary>
        public static MBSv6Deployment UpdateItem(MBSv6Deployment item)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblDeployment existing = context.tblDeployment.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (existing != null)
                    {
                        // Title, Description, AppConfig and UserGUID on the item are not stored;
                        // editing them has no effect here.
                        existing.IP = item.IP;
                        existing.MachineName = item.MachineName;
                        existing.FilePath = item.FilePath;
                        existing.Params = item.Params;
                        context.SaveChanges();
                        // The returned object is a fresh read, not the item passed in.
                        return GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }
            return null;
        }
        #endregion
    }
}
