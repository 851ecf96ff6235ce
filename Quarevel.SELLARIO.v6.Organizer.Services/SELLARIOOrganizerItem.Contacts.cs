/*
 * Returns one page of organizer items for a principal that belong to the current user, have an
 * item type containing "contact" and a title containing the match code, sorted by title. A context
 * is opened for the call and disposed on exit, so results are built into a list before returning.
 * If no context is available, an empty list comes back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Security;
using System.ComponentModel;

using Quarevel.SELLARIO.General.Infrastructure;
using System.Linq.Dynamic.Core;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
		public static System.Collections.Generic.IEnumerable<SELLARIOOrganizerItem>
			GetMyContact(System.Guid principalGUID, string matchcode, int pageSize = 25, int currentPage = 1)
		{
			using (var context = SELLARIOOrganizerContext.GetContext())
			{
				if (context != null)
				{
					// Both comparisons lower-case each side, so matching ignores case; an empty
					// match code matches every title.
					var items = context.tblOrganizerItem.Where(query => ((query.PrincipalGUID == principalGUID) && (query.OwnerGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID)) && ((query.ItemType.ToLower().Contains("Contact".ToLower()) && (query.Title.ToLower().Contains(matchcode.ToLower())))));

					var result = from q in items
					           select new SELLARIOOrganizerItem {
					           		GUID = q.GUID, 
					           		Title = q.Title, 
					           		Description = q.Description, 
					           		PrincipalGUID = q.PrincipalGUID, 
					           		OwnerGUID = q.OwnerGUID, 
					           		Prop1 = q.Prop1, 
					           		Prop2 = q.Prop2, 
					           		Prop3 = q.Prop3, 
					           		Prop4 = q.Prop4, 
					           		Prop5 = q.Prop5, 
					           		Prop6 = q.Prop6, 
					           		Prop7 = q.Prop7, 
					           		Prop8 = q.Prop8, 
					           		Prop9 = q.Prop9, 
					           		Prop10 = q.Prop10, 
					           		Prop11 = q.Prop11, 
					           		Prop12 = q.Prop12, 
					           		Prop13 = q.Prop13, 
					           		Prop14 = q.Prop14, 
					           		Prop15 = q.Prop15};

					// ToList runs the query while the context is still open. Paging example:
					// pageSize 25, currentPage 3 skips 50 items and returns items 51 to 75.
					return result.OrderBy(item => item.Title)
						.Skip(pageSize * (currentPage - 1))
						.Take(pageSize)
						.ToList();
				}
			}
			// Reached only when GetContext returned null.
			return new System.Collections.Generic.List<SELLARIOOrganizerItem>();
        }
    }
}
