/*
 * Maps rows of the tblTask table to SELLARIOTask objects and writes changes back, scoping every
 * lookup to the current mandant from GlobalSecurityConfiguration. Reads project each row into a
 * new SELLARIOTask, copying the row's Name into Title. Create, update and delete each open their
 * own context, save, dispose it, and then call GetItem to re-read the stored row. GetItem opens a
 * separate context for that read. Listing, updating and deleting also filter by the current user,
 * while GetItem does not.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Task record holding its number, tenant key, priority and optional progress; GUID, Title and
    /// Description are set on it but are not declared in this class.
    /// </summary>
    public class SELLARIOTask : SELLARIOBaseObject
    {
        private string _No;
        /// <summary>
        /// Tenant key; queries compare it with CurrentMandant.GUID.
        /// </summary>
        private Guid _PrincipalGUID;
        private string _Priority;
        /// <summary>
        /// Null when the task has no progress value stored.
        /// </summary>
        private int? _Progress;

        #region data members

        public string No
        {
            get { return _No; }
            set { _No = value; }
        }
        public Guid PrincipalGUID
        {
            get { return _PrincipalGUID; }
            set { _PrincipalGUID = value; }
        }

        public string Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public int? Progress
        {
            get { return _Progress; }
            set { _Progress = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a deferred IQueryable rather than a list, so the database query runs only when
        /// the caller enumerates it, and the context must still be usable then because this method
        /// never disposes it; when GetContext yields null, an empty list is returned instead.
        /// </summary>
        public static IEnumerable<SELLARIOTask> GetAllItems()
        {
            var context = SELLARIOOrganizerContext.GetContext();
            if (context != null)
            {
                // Both keys must match, so another user's tasks in the same mandant are left out
                // of the list.
                IQueryable<SELLARIOTask> results = (from query in context.tblTask
                                               where query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID && query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                               select new SELLARIOTask
                                               {
                                                   GUID = query.GUID,
                                                   No = query.No,
                                                   Title = query.Name,
                                                   Description = query.Description,
                                                   PrincipalGUID = query.PrincipalGUID,
                                                   Priority = query.Priority,
                                                   Progress = query.Progress
                                               });
                return results;
            }
            else
            {
                return new List<SELLARIOTask>();
            }


        }

        /// <summary>
        /// FirstOrDefault runs the query at once and materialises at most one task.
        /// </summary>
        public static SELLARIOTask GetItem(Guid guid)
        {
            var context = SELLARIOOrganizerContext.GetContext();
            // This lookup is limited to the current tenant but has no user filter; the result is
            // null when no row matches.
            SELLARIOTask result = (from query in context.tblTask
                              where query.GUID == guid && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                              select new SELLARIOTask
                              {
                                  GUID = query.GUID,
                                  No = query.No,
                                  Title = query.Name,
                                  Description = query.Description,
                                  PrincipalGUID = query.PrincipalGUID,
                                  Priority = query.Priority,
                                  Progress = query.Progress
                              }).FirstOrDefault();
            return result;
        }

        /// <summary>
        /// No, Priority and Progress are not set here and keep whatever defaults a new tblTask has.
        /// </summary>
        public static SELLARIOTask CreateItem(string name, string description)
        {
            var context = SELLARIOOrganizerContext.GetContext();
            System.Guid newGuid = Guid.NewGuid();
            tblTask item = new tblTask();
            item.GUID = newGuid;
            item.Name = name;
            item.Description = description;
            item.PrincipalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            item.UserGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            context.tblTask.AddObject(item);
            // SaveChanges comes before Dispose and before GetItem, so the new row is already
            // stored when GetItem's separate context reads it back.
            context.SaveChanges();
            context.Dispose();
            // The caller gets the task as re-read from the store, or null if the lookup finds
            // nothing.
            return GetItem(newGuid);
        }

        /// <summary>
        /// Same as the overload above, but also stores the given task number.
        /// </summary>
        public static SELLARIOTask CreateItem(string no, string name, string description)
        {
            var context = SELLARIOOrganizerContext.GetContext();
            System.Guid newGuid = Guid.NewGuid();
            tblTask item = new tblTask();
            item.GUID = newGuid;
            item.No = no;
            item.Name = name;
            item.Description = description;
            item.PrincipalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            item.UserGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            context.tblTask.AddObject(item);
            context.SaveChanges();
            context.Dispose();
            return GetItem(newGuid);
        }

        /// <summary>
        /// Never returns false: it returns true when the row is gone after saving and throws
        /// otherwise. The row must match the GUID, the mandant and the current user, so another
        /// user's task ends in the exception rather than a deletion.
        /// </summary>
        public static bool DeleteItem(Guid guid)
        {
            var context = SELLARIOOrganizerContext.GetContext();
            tblTask item = (from query in context.tblTask
                            where query.GUID == guid && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID && query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                            select query).FirstOrDefault();
            if (item != null)
            {
                context.DeleteObject(item);
                context.SaveChanges();
                context.Dispose();
                // Confirms removal with a fresh lookup; GetItem filters only by mandant, so a row
                // still present for any user in that mandant would count as a failure.
                if (GetItem(guid) == null) { return true; } else { throw new Exception("deleting item takes a mistake."); }
            }
            else { throw new Exception("deleting item takes a mistake."); }
        }

        /// <summary>
        /// Copies No, Title (into Name), Description, Priority and Progress onto the stored row;
        /// GUID, PrincipalGUID and UserGUID stay unchanged. If no row matches the GUID, mandant and
        /// current user, it throws instead of creating one.
        /// </summary>
        public static SELLARIOTask UpdateItem(SELLARIOTask item)
        {
            var context = SELLARIOOrganizerContext.GetContext();
            tblTask olditem = (from query in context.tblTask
                               where query.GUID == item.GUID && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID && query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                               select query).FirstOrDefault();
            if (olditem != null)
            {
                olditem.No = item.No;
                olditem.Name = item.Title;
                olditem.Description = item.Description;
                olditem.Priority = item.Priority;
                olditem.Progress = item.Progress;
                context.SaveChanges();
                context.Dispose();
                // Returns the saved values as read back through a new context.
                return GetItem(item.GUID);
            }
            else { throw new Exception("updating item takes a mistake."); }
        }

        #endregion


    }
}
