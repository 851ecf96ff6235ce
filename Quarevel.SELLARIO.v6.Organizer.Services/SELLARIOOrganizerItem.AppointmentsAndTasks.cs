/*
 * Looks up the current user's organizer items for one principal, split into appointments and
 * tasks. Each method opens its own organizer context and filters tblOrganizerItem by principal
 * GUID, by owner equal to the signed-in user from GlobalSecurityConfiguration, by item type and by
 * a case-insensitive title match. Each matching row is copied into a new SELLARIOOrganizerItem.
 * Results are sorted by title, cut to one page and turned into a list before the context is
 * disposed, and an empty list comes back when no context is available.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Organizer.Services {
    public partial class SELLARIOOrganizerItem : Quarevel.SELLARIO.General.Infrastructure.SELLARIOBaseObject {
        //
        // Public methods
        //

        public static IEnumerable<SELLARIOOrganizerItem> GetMyAppointment (Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
            // The context is disposed when this block ends, so the query has to be fully run
            // inside it.
            using (var context = SELLARIOOrganizerContext.GetContext ()) {
                if (context != null) {
                    // Type and title are both lowered before Contains, so case is ignored. An item
                    // type matches whenever it contains "appointment" anywhere, and an empty
                    // matchcode matches every title.
                    var items = (from query in context.tblOrganizerItem
                                 where query.PrincipalGUID == principalGUID
                                       && query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                       && query.ItemType.ToLower ().Contains ("Appointment".ToLower ())
                                       && query.Title.ToLower ().Contains (matchcode.ToLower ())
                                 select new SELLARIOOrganizerItem {
                                     // Only these columns are copied; any other members of the new
                                     // object keep their default values.
                                     GUID = query.GUID,
                                     Title = query.Title,
                                     Description = query.Description,
                                     PrincipalGUID = query.PrincipalGUID,
                                     OwnerGUID = query.OwnerGUID,
                                     Prop1 = query.Prop1,
                                     Prop2 = query.Prop2,
                                     Prop3 = query.Prop3,
                                     Prop4 = query.Prop4,
                                     Prop5 = query.Prop5,
                                     Prop6 = query.Prop6,
                                     Prop7 = query.Prop7,
                                     Prop8 = query.Prop8,
                                     Prop9 = query.Prop9,
                                     Prop10 = query.Prop10,
                                     Prop11 = query.Prop11,
                                     Prop12 = query.Prop12,
                                     Prop13 = query.Prop13,
                                     Prop14 = query.Prop14,
                                     Prop15 = query.Prop15
                                 }).OrderBy (item => item.Title).Skip (pageSize * (currentPage - 1)).Take (pageSize);
                    // Skip passes over the pages before the requested one. With pageSize 25 and
                    // currentPage 3 it skips 50 and returns items 51 to 75 in title order. ToList
                    // runs the query here, while the context is still open.
                    return items.ToList ();
                }
            }
            // Reached only when GetContext returned null, so callers get an empty list rather than
            // null and can enumerate the result without a check.
            return new List<SELLARIOOrganizerItem> ();
        }

        /// <summary>
        /// Runs the same query as GetMyAppointment except that the item type must contain "task",
        /// in any case. Sorting, paging and the empty-result rule are the same.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyTask (Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
            using (var context = SELLARIOOrganizerContext.GetContext ()) {
                if (context != null) {
                    var items = (from query in context.tblOrganizerItem
                                 where query.PrincipalGUID == principalGUID
                                       && query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                       && query.ItemType.ToLower ().Contains ("Task".ToLower ())
                                       && query.Title.ToLower ().Contains (matchcode.ToLower ())
                                 select new SELLARIOOrganizerItem {
                                     // Copies the same columns as GetMyAppointment, so both
                                     // methods return items of the same shape.
                                     GUID = query.GUID,
                                     Title = query.Title,
                                     Description = query.Description,
                                     PrincipalGUID = query.PrincipalGUID,
                                     OwnerGUID = query.OwnerGUID,
                                     Prop1 = query.Prop1,
                                     Prop2 = query.Prop2,
                                     Prop3 = query.Prop3,
                                     Prop4 = query.Prop4,
                                     Prop5 = query.Prop5,
                                     Prop6 = query.Prop6,
                                     Prop7 = query.Prop7,
                                     Prop8 = query.Prop8,
                                     Prop9 = query.Prop9,
                                     Prop10 = query.Prop10,
                                     Prop11 = query.Prop11,
                                     Prop12 = query.Prop12,
                                     Prop13 = query.Prop13,
                                     Prop14 = query.Prop14,
                                     Prop15 = query.Prop15
                                 }).OrderBy (item => item.Title).Skip (pageSize * (currentPage - 1)).Take (pageSize);
                    // Runs the query and builds the list before the context is disposed, as in
                    // GetMyAppointment.
                    return items.ToList ();
                }
            }
            return new List<SELLARIOOrganizerItem> ();
        }

    }

}

#pragma warning restore 1591
