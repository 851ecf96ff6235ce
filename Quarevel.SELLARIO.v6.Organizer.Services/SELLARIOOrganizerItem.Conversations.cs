/*
 * Returns one page of conversation items exchanged between the current user and a given principal,
 * filtered by a title fragment and sorted by title. A data context is opened for the call and
 * disposed when it returns. If no context can be obtained, an empty list is returned instead of
 * running the query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        /// <summary>
        /// currentPage is 1-based and pageSize sets the page length, so pageSize 25 with
        /// currentPage 3 skips 50 rows and returns rows 51 to 75.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyConversation(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
        {
            // A null context is allowed by the using statement, which then disposes nothing, so
            // the null check below covers that case.
            using (var context = SELLARIOOrganizerContext.GetContext())
            {
                if (context != null)
                {
                                // The filter accepts both directions of a conversation: either the
                                // item's owner is the current user and its principal is
                                // principalGUID, or its principal is the current user and its
                                // receiver is principalGUID. Item type and title are matched as
                                // case-insensitive substrings by lowercasing both sides.
                                var query = from g in context.tblOrganizerItem
                                                                          where ((g.PrincipalGUID == principalGUID && g.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID) 
                                                                          || (g.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID && g.ReceiverGUID == principalGUID))
                                                                          && g.ItemType.ToLower().Contains("Conversation".ToLower())
                                                                          && g.Title.ToLower().Contains(matchcode.ToLower())
                                                                          select new SELLARIOOrganizerItem()
                                                                              {
                                                                                  GUID = g.GUID,
                                                                                  Title = g.Title,
                                                                                  Description = g.Description,
                                                                                  PrincipalGUID = g.PrincipalGUID,
                                                                                  OwnerGUID = g.OwnerGUID,
                                                                                  Prop1 = g.Prop1,
                                                                                  Prop2 = g.Prop2,
                                                                                  Prop3 = g.Prop3,
                                                                                  Prop4 = g.Prop4,
                                                                                  Prop5 = g.Prop5,
                                                                                  Prop6 = g.Prop6,
                                                                                  Prop7 = g.Prop7,
                                                                                  Prop8 = g.Prop8,
                                                                                  Prop9 = g.Prop9,
                                                                                  Prop10 = g.Prop10,
                                                                                  Prop11 = g.Prop11,
                                                                                  Prop12 = g.Prop12,
                                                                                  Prop13 = g.Prop13,
                                                                                  Prop14 = g.Prop14,
                                                                                  Prop15 = g.Prop15
                                                                              };

                    // Sorting before Skip and Take keeps the pages in a fixed order. ToList runs
                    // the query while the context is still open, before the using block disposes
                    // it.
                    return query.OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize).ToList();
                }
                // Callers get an empty list rather than null, so they can enumerate the result
                // without checking.
                return new List<SELLARIOOrganizerItem>();
            }
        }
    }
}
