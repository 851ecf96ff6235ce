using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Process.Services
{
    /// <summary>
    /// A role (swimlane) of a business process, read from tblRoles; MandantGUID maps to
    /// PrincipalGUID and Title to Name.
    /// </summary>
    public class MBSv6Role : SELLARIOBaseObject, IPrincipal
    {
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private Guid _ProcessGUID;
        public Guid ProcessGUID
        {
            get { return _ProcessGUID; }
            set { _ProcessGUID = value; }
        }

        /// <summary>
        /// Returns the roles of one process of a tenant, sorted by title. A non-empty Matchcode
        /// keeps the roles whose name or description contains it, ignoring case. The result is
        /// empty when no context is available.
        /// </summary>
        public static List<MBSv6Role> GetAllItems(Guid principalGUID, Guid processGUID, string Matchcode = "")
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblRole> rows = context.tblRoles.Where(query => query.PrincipalGUID == principalGUID && query.ProcessGUID == processGUID);

                    if (!String.IsNullOrEmpty(Matchcode))
                    {
                        string match = Matchcode.ToLower();
                        rows = rows.Where(query => query.Name.ToLower().Contains(match) || query.Description.ToLower().Contains(match));
                    }

                    return rows.Select(query => new MBSv6Role
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.PrincipalGUID,
                        ProcessGUID = query.ProcessGUID
                    }).OrderBy(item => item.Title).ToList();
                }
            }
            return new List<MBSv6Role>();
        }

        /// <summary>
        /// Inserts a role of a process under a new GUID and reads it back; without a context or
        /// on a failure (logged by stack trace) the result is null.
        /// </summary>
        public static MBSv6Role CreateItem(string name, string description, Guid processGUID, Guid principalGUID)
        {
            try
            {
                Guid guid = Guid.NewGuid();

                using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
                {
                    if (context != null)
                    {
                        tblRole newRole = new tblRole();
                        newRole.GUID = guid;
                        newRole.Name = name;
                        newRole.Description = description;
                        newRole.PrincipalGUID = principalGUID;
                        newRole.ProcessGUID = processGUID;

                        context.tblRoles.AddObject(newRole);
                        context.SaveChanges();
                    }
                }

                return GetAllItems(principalGUID, processGUID).Where(item => item.GUID == guid).FirstOrDefault();
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Writes Title and Description of the role found by GUID and MandantGUID; the process stays
        /// as created.
        /// Without a context or row the failure is logged and the result is null.
        /// </summary>
        public static MBSv6Role UpdateItem(MBSv6Role item)
        {
            using (sellario6processEntities context = MBSv6ProcessContext.GetContext())
            {
                if (context != null)
                {
                    tblRole query = context.tblRoles.Where(query2 => query2.GUID == item.GUID && query2.PrincipalGUID == item.MandantGUID).FirstOrDefault();

                    if (query != null)
                    {
                        query.Name = item.Title;
                        query.Description = item.Description;

                        context.SaveChanges();

                        return GetAllItems(item.MandantGUID, query.ProcessGUID).Where(role => role.GUID == item.GUID).FirstOrDefault();
                    }
                }
            }

            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }
    }
}
