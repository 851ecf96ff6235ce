/*
 * Exposes a user's items as an ObservableCollection that raises change notifications, together
 * with two selected items and a LoadUser method.
 */
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Security.Services
{
	public interface IUserRelated
	{
		ObservableCollection<IMBSBaseObject> UserItemsCollection { get; set; }
		IMBSBaseObject SelectedItem { get; set; }
		IMBSBaseObject SelectedUserItem { get; set; }
		void LoadUser();
	}
}
