/*
 * Runs paged, case-insensitive title searches over the organizer item table for the current user.
 * The two methods differ only in the item-type text they look for ("Note" or "Hyperlink"). Each
 * method opens its own context, filters on principal, owner, item type and title, copies the
 * matching rows into new SELLARIOOrganizerItem objects, sorts them by title and returns one page
 * as a list. The methods share no state and need no particular call order; both read the current
 * user from GlobalSecurityConfiguration on each call.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        /// <summary>
        /// Returns one page of note items whose title contains matchcode, scoped to principalGUID
        /// and owned by the current user. pageSize and currentPage default to 25 and 1; currentPage
        /// is 1-based, so page 1 skips nothing.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyNote(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
        {
            // The context is disposed at the end of this block, so the query must be materialized
            // inside it.
            using (var context = SELLARIOOrganizerContext.GetContext())
            {
                // When GetContext yields null, control falls through to the empty list at the end.
                // Callers then get no items, the same result as a search with no matches.
                if (context != null)
                {
                    // The type test uses Contains, not equality, so any ItemType containing "note"
                    // in any letter case passes. Both sides are lowered, so the title match
                    // ignores case too. An empty matchcode imposes no title restriction, because
                    // every string contains the empty string. The projection copies only the
                    // listed fields into new objects. Sorting happens before Skip/Take so pages
                    // follow a fixed title order. For example, pageSize 25 and currentPage 3 skip
                    // 25 × 2 = 50 items and return items 51 to 75, or fewer on the last page.
                    var resoult = context.tblOrganizerItem.Where(query => query.PrincipalGUID == principalGUID &&
                                                                            query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID &&
                                                                            query.ItemType.ToLower().Contains("Note".ToLower()) &&
                                                                            query.Title.ToLower().Contains(matchcode.ToLower())).Select(query => new SELLARIOOrganizerItem
                                                                                                              {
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
                                                                                                                  Prop15 = query.Prop15,
                                                                                                              }).OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);
                    // ToList runs the deferred query while the context is still open. If the query
                    // were returned unevaluated, it would be enumerated only after the using block
                    // had disposed the context.
                    return resoult.ToList();
                }
            }

            // This line is reached only when no context was available.
            return new List<SELLARIOOrganizerItem>();
        }

        /// <summary>
        /// Mirrors GetMyNote with the same scoping, paging defaults and return behaviour. The only
        /// difference is that it selects items whose ItemType contains "hyperlink".
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyHyperlink(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
        {
            using (var context = SELLARIOOrganizerContext.GetContext())
            {
                if (context != null)
                {
                    // The filter is case-insensitive and substring-based on both ItemType and
                    // Title, exactly as in GetMyNote. Title ordering comes before Skip(pageSize *
                    // (currentPage - 1)) and Take(pageSize), which keeps successive pages from
                    // overlapping.
                    var resoult = context.tblOrganizerItem.Where(query => query.PrincipalGUID == principalGUID &&
                                                                        query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID &&
                                                                        query.ItemType.ToLower().Contains("Hyperlink".ToLower()) &&
                                                                        query.Title.ToLower().Contains(matchcode.ToLower())).Select(query => new SELLARIOOrganizerItem
                                                                                                        {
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
                                                                                                            Prop15 = query.Prop15,
                                                                                                        }).OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);
                    // The results are materialized here so enumeration finishes before the context
                    // is disposed.
                    return resoult.ToList();
                }
            }

            // The empty-list fallback for a null context means callers never receive null from
            // this method.
            return new List<SELLARIOOrganizerItem>();
        }
    }
}
