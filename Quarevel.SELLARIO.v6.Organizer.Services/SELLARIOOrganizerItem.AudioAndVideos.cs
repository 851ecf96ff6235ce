/*
 * Runs paged searches over the organizer item table for items that belong to the signed-in user
 * under a given principal: one method for audio items and one for video items. Each method opens a
 * context and filters on the principal, on the owner being the current user, on a case-insensitive
 * substring of the item type and on a case-insensitive substring of the title. It then copies the
 * matching rows into new SELLARIOOrganizerItem objects, sorts them by title and returns one page.
 * The two methods differ only in the word they look for in the item type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using System.Linq.Expressions;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        /// <summary>
        /// Returns one page of the current user's audio items under principalGUID whose title
        /// contains matchcode, ignoring case. Pages are 1-based: with pageSize 25 and currentPage
        /// 3, the query skips 50 rows and returns rows 51 to 75 in title order.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyAudio(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
        {
            // The context is disposed at the end of this block, so any query built from it must be
            // read before the block exits.
            using (var context = SELLARIOOrganizerContext.GetContext())
            {
                // If no context is available, control falls through to the empty list below
                // instead of throwing.
                if (context != null)
                {
                    // The type filter is a substring match, not an equality test, so any ItemType
                    // containing "audio" in any casing is included. The owner is read from the
                    // global security configuration, so results depend on who is signed in when
                    // the query runs, not on a parameter. Ordering by title comes before Skip and
                    // Take, which keeps pages stable and non-overlapping between calls.
                    var items = context.tblOrganizerItem.Where(query => query.PrincipalGUID == principalGUID
                                                                        && query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                                                        && query.ItemType.ToLower().Contains("Audio".ToLower())
                                                                        && query.Title.ToLower().Contains(matchcode.ToLower()))
                                                                        .Select(query => new SELLARIOOrganizerItem()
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
                                                                            Prop15 = query.Prop15
                                                                        })
                                                                        .OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);

                    // ToList runs the deferred query here, while the context is still open;
                    // returning the query itself would leave it to run after the context is
                    // disposed.
                    return items.ToList();

                }
            }
            // Reached only when no context was obtained, so callers get an empty list rather than
            // null.
            return new List<SELLARIOOrganizerItem>();
        }

        /// <summary>
        /// Same search and paging as GetMyAudio, except that ItemType must contain "video" in any
        /// casing.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyVideos(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
        {
            using (var context = SELLARIOOrganizerContext.GetContext())
            {
                if (context != null)
                {
                    // Apart from the "Video" type word, this filter, projection and paging are the
                    // same as in GetMyAudio, so a change to the copied columns or the ordering has
                    // to be made in both places.
                    var items = context.tblOrganizerItem.Where(query => query.PrincipalGUID == principalGUID
                                                                        && query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                                                        && query.ItemType.ToLower().Contains("Video".ToLower())
                                                                        && query.Title.ToLower().Contains(matchcode.ToLower()))
                                                                        .Select(query => new SELLARIOOrganizerItem() 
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
                                                                            Prop15 = query.Prop15
                                                                        })
                                                                        .OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);

                    // The query is read into a list before the context is disposed, for the same
                    // reason as in GetMyAudio.
                    return items.ToList();

                }
            }
            // Empty result when no context could be created.
            return new List<SELLARIOOrganizerItem>();
        }
    }
}
