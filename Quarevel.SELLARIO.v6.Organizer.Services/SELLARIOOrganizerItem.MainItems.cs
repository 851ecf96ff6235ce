/*
 * Counts and pages organizer items of one item type within a principal, matching the items that
 * the given GUID owns or receives, with an optional case-insensitive text filter on title or
 * description. GetAllItemsSize applies the same filter as GetMainItems, so its count can be paired
 * with the paged lists, for example to work out how many pages exist. Each method opens its own
 * organizer context, disposes it on exit, and falls back to 0 or an empty list when GetContext
 * yields null.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Quarevel.SELLARIO.General.Infrastructure;

    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        #region Manager methods

        /// <summary>
        /// Returns the number of matching rows. With a non-empty matchcode, the count narrows to
        /// rows whose lowercased title or description contains the lowercased matchcode, so "Call"
        /// also matches "recall list".
        /// </summary>
        public static int GetAllItemsSize(Guid principalGUID, Guid ownerGUID, string itemType, string matchcode = null)
        {
            // The using block disposes the context even when a query returns from inside it.
            using (var contextSELLARIO = SELLARIOOrganizerContext.GetContext())
            {
                if (contextSELLARIO != null)
                {
                    // A null or empty matchcode means no text filter, so every owned or received
                    // item of the type is counted.
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        return (from query in contextSELLARIO.tblOrganizerItem
                                where
                                    query.PrincipalGUID == principalGUID && (query.OwnerGUID == ownerGUID || query.ReceiverGUID == ownerGUID) &&
                                    query.ItemType == itemType
                                select query.GUID).Count();
                    }

                    return (from query in contextSELLARIO.tblOrganizerItem
                            where
                                query.PrincipalGUID == principalGUID && (query.OwnerGUID == ownerGUID || query.ReceiverGUID == ownerGUID) &&
                                query.ItemType == itemType &&
                                (query.Title.ToLower().Contains(matchcode.ToLower()) ||
                                 query.Description.ToLower().Contains(matchcode.ToLower()))
                            select query.GUID).Count();
                }
            }

            // Reached only when no context was obtained.
            return 0;
        }

        /// <summary>
        /// Retourne une page d'éléments de l'organiseur
        /// </summary>
        /// <param name="principalGUID"></param>
        /// <param name="ownerGUID"></param>
        /// <param name="itemType"></param>
        /// <param name="pageSize"></param>
        /// <param name="currentPage"></param>
        /// <param name="matchcode"></param>
        /// <returns></returns>
        public static List<SELLARIOOrganizerItem> GetMainItems(Guid principalGUID, Guid ownerGUID, string itemType,
                                                  int pageSize = 10, int currentPage = 1, string matchcode = null)
        {
            using (var contextSELLARIO = SELLARIOOrganizerContext.GetContext())
            {
                if (contextSELLARIO != null)
                {
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        // Like GetAllItemsSize, this filter also matches items where the user is
                        // the receiver.
                        var records = (from query in contextSELLARIO.tblOrganizerItem
                                       where
                                           query.PrincipalGUID == principalGUID && (query.OwnerGUID == ownerGUID || query.ReceiverGUID == ownerGUID) &&
                                           query.ItemType == itemType
                                       select
                                           new SELLARIOOrganizerItem
                                           {
                                               // Only GUID, title, description, principal and owner
                                               // are copied from the row; the receiver and any
                                               // other properties are not read.
                                               GUID =
                                                   query.GUID,
                                               Title = query.Title,
                                               Description = query.Description,
                                               PrincipalGUID = query.PrincipalGUID,
                                               OwnerGUID = query.OwnerGUID,
                                           })
                            .OrderBy(item => item.Title)
                            .Skip(pageSize * (currentPage - 1))
                            .Take(pageSize);

                        // The query orders by title and then skips pageSize * (currentPage - 1)
                        // rows, so pageSize 10 with currentPage 3 skips 20 rows and takes rows 21
                        // to 30.
                        var comparer = new OrganizerItemComparer();
                        // Distinct runs in memory after the page has been taken, so items the
                        // comparer treats as equal are dropped from this page only, and the list
                        // can hold fewer than pageSize entries.
                        return records.ToList().Distinct(comparer).ToList();
                    }

                    // Same projection, ordering and paging as the unfiltered branch, with the
                    // added case-insensitive match of matchcode against title or description.
                    var otherrecords = (from query in contextSELLARIO.tblOrganizerItem
                                        where
                                            query.PrincipalGUID == principalGUID && (query.OwnerGUID == ownerGUID || query.ReceiverGUID == ownerGUID) &&
                                            query.ItemType == itemType && (query.Title.ToLower().Contains(matchcode.ToLower()) || query.Description.ToLower().Contains(matchcode.ToLower()))
                                        select
                                            new SELLARIOOrganizerItem
                                            {
                                                GUID =
                                                    query.GUID,
                                                Title = query.Title,
                                                Description = query.Description,
                                                PrincipalGUID = query.PrincipalGUID,
                                                OwnerGUID = query.OwnerGUID,
                                            })
                        .OrderBy(item => item.Title)
                            .Skip(pageSize * (currentPage - 1))
                            .Take(pageSize);

                    // As in the unfiltered branch, equal items are removed in memory after paging.
                    var othercomparer = new OrganizerItemComparer();
                    return otherrecords.ToList().Distinct(othercomparer).ToList();
                }
            }

            // Returned when GetContext yields null, so callers get an empty page rather than null.
            return new List<SELLARIOOrganizerItem>();
        }

        #endregion

    }
}
