/*
 * Lists, one page at a time, the organizer items of document or image kind that belong to a given
 * principal and are owned by the current user. Both methods open a context, filter on principal,
 * owner, an item type substring and a title substring, copy the row fields into new
 * SELLARIOOrganizerItem objects, sort by title and cut out one page. The owner is read from
 * GlobalSecurityConfiguration at each call. A null context gives an empty list.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services {
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Linq;
    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.v6.Security.Services;

    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject {
        #region Public Methods

        /// <summary>
        /// Returns the caller's document items whose title contains matchcode, ignoring case;
        /// currentPage counts from 1.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyDocuments(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
            using (sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext()) {
                // When no context is available, control falls through to the empty list below.
                if (context != null) {
                    // Both sides are lowered, so case is ignored, and matching is by substring, so
                    // any item type containing "document" qualifies; an empty matchcode leaves
                    // titles unfiltered.
                    var query =
                        from item in context.tblOrganizerItem
                        where item.PrincipalGUID == principalGUID
                        && item.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                        && (item.ItemType.ToLower().Contains("Document".ToLower())
                        && (item.Title.ToLower().Contains(matchcode.ToLower())))
                        select new SELLARIOOrganizerItem {
                            // Only these fields and Prop1 to Prop15 are copied into the result
                            // objects.
                            GUID = item.GUID,
                            Title = item.Title,
                            Description = item.Description,
                            PrincipalGUID = item.PrincipalGUID,
                            OwnerGUID = item.OwnerGUID,
                            Prop1 = item.Prop1,
                            Prop2 = item.Prop2,
                            Prop3 = item.Prop3,
                            Prop4 = item.Prop4,
                            Prop5 = item.Prop5,
                            Prop6 = item.Prop6,
                            Prop7 = item.Prop7,
                            Prop8 = item.Prop8,
                            Prop9 = item.Prop9,
                            Prop10 = item.Prop10,
                            Prop11 = item.Prop11,
                            Prop12 = item.Prop12,
                            Prop13 = item.Prop13,
                            Prop14 = item.Prop14,
                            Prop15 = item.Prop15,
                        };

                    // Sorting by title gives pages a stable order; with pageSize 25 and
                    // currentPage 3, Skip(25 * 2) passes 50 rows and Take returns rows 51 to 75.
                    var page =
                        query
                        .OrderBy(item => item.Title)
                        .Skip(pageSize * (currentPage - 1))
                        .Take(pageSize);

                    // ToList runs the query while the context is still open; returning the
                    // deferred query instead would run it after the using block had disposed the
                    // context.
                    return page.ToList();
                }
            }
            // Reached only when GetContext gave null.
            return new List<SELLARIOOrganizerItem>();
        }

        /// <summary>
        /// Same as GetMyDocuments except that the item type must contain "image", ignoring case.
        /// </summary>
        public static IEnumerable<SELLARIOOrganizerItem> GetMyImages(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
            using(sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext()) {
                if (context != null) {
                    // Filters match those of GetMyDocuments apart from the item type substring.
                    var query =
                        from item in context.tblOrganizerItem
                        where item.PrincipalGUID == principalGUID
                        && item.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                        && (item.ItemType.ToLower().Contains("Image".ToLower())
                        && (item.Title.ToLower().Contains(matchcode.ToLower())))
                        select new SELLARIOOrganizerItem {
                            GUID = item.GUID,
                            Title = item.Title,
                            Description = item.Description,
                            PrincipalGUID = item.PrincipalGUID,
                            OwnerGUID = item.OwnerGUID,
                            Prop1 = item.Prop1,
                            Prop2 = item.Prop2,
                            Prop3 = item.Prop3,
                            Prop4 = item.Prop4,
                            Prop5 = item.Prop5,
                            Prop6 = item.Prop6,
                            Prop7 = item.Prop7,
                            Prop8 = item.Prop8,
                            Prop9 = item.Prop9,
                            Prop10 = item.Prop10,
                            Prop11 = item.Prop11,
                            Prop12 = item.Prop12,
                            Prop13 = item.Prop13,
                            Prop14 = item.Prop14,
                            Prop15 = item.Prop15,
                        };

                    // Same title order and page arithmetic as in GetMyDocuments.
                    var page =
                        query
                        .OrderBy(item => item.Title)
                        .Skip(pageSize * (currentPage - 1))
                        .Take(pageSize);

                    // Materialized inside the using block before the context is disposed.
                    return page.ToList();
                }
            }
            // Empty result when no context could be obtained.
            return new List<SELLARIOOrganizerItem>();
        }

        #endregion Public Methods
    }
}
