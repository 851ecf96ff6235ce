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
    }
}
