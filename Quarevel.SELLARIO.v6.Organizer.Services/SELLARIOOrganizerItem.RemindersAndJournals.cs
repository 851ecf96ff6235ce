/*
 * Returns one page of the current user's organizer items for a principal, filtered by item type
 * and by a title fragment. Both methods open an organizer context, build the same filtered query
 * with a different type word, copy each row into a new SELLARIOOrganizerItem, sort by title and
 * page the result. If no context is available they return an empty list.
 */
using System.Windows;
using System.Windows.Controls;
namespace Quarevel.SELLARIO.v6.Organizer.Services {
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using Quarevel.SELLARIO.General.Infrastructure;
  using Quarevel.SELLARIO.v6.Organizer.Services;
  using Quarevel.SELLARIO.v6.Security.Services;
  using System.Data.Objects;
  public partial class SELLARIOOrganizerItem : SELLARIOBaseObject {
    /// <summary>
    /// Returns only rows whose owner is the signed-in user, whose ItemType contains "Reminder" in
    /// any letter case, and whose Title contains matchcode in any letter case.
    /// </summary>
    public static IEnumerable<SELLARIOOrganizerItem> GetMyReminder(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
      using (var context = SELLARIOOrganizerContext.GetContext()) {
        // A null context is not an error here: control falls through to the empty list at the end.
        if (context != null) {
          // Lower-casing both sides makes the type and title matches case-insensitive substring
          // tests, so a type such as "reminder" also matches.
          var query = from item in context.tblOrganizerItem
                      where item.PrincipalGUID == principalGUID &&
                      item.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID &&
                      (item.ItemType.ToLower().Contains(("Reminder").ToLower())) &&
                      (item.Title.ToLower().Contains(matchcode.ToLower()))
                      select new SELLARIOOrganizerItem {
                        // The projection copies the stored columns into detached objects, so
                        // callers can use them after the context is disposed.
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
                        Prop15 = item.Prop15
                      };
          // Paging is one-based: with pageSize 25 and currentPage 3, Skip is 25 * 2 = 50 and Take
          // is 25, giving rows 51 to 75 in title order.
          var result = query.OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);
          // ToList runs the query now, while the context is still open; a lazy query returned past
          // the using block would run against a disposed context.
          return result.ToList();
        }
      }
      // Reached only when GetContext returned null.
      return new List<SELLARIOOrganizerItem>();
    }
    /// <summary>
    /// Same pipeline as GetMyReminder, but keeps only rows whose ItemType contains "Journal" in any
    /// letter case.
    /// </summary>
    public static IEnumerable<SELLARIOOrganizerItem> GetMyJournal(Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1) {
      using (var context = SELLARIOOrganizerContext.GetContext()) {
        if (context != null) {
          var query = from item in context.tblOrganizerItem
                      where item.PrincipalGUID == principalGUID &&
                      item.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID &&
                      (item.ItemType.ToLower().Contains(("Journal").ToLower())) &&
                      (item.Title.ToLower().Contains(matchcode.ToLower()))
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
                        Prop15 = item.Prop15
                      };
          // Sorting by Title before Skip keeps page boundaries stable between calls.
          var result = query.OrderBy(item => item.Title).Skip(pageSize * (currentPage - 1)).Take(pageSize);
          return result.ToList();
        }
      }
      // Reached only when no context could be obtained.
      return new List<SELLARIOOrganizerItem>();
    }
  }
}
