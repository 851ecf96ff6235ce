/*
 * Groups the permission values into numeric bands: the 100s for processes, the 200s for
 * hierarchies and the 300s for marketplace actions.
 */
namespace Quarevel.SELLARIO.v6.Security.Services {
	public enum DirectUserPermission {
		Create_Process = 100,
		Edit_Process = 150,
		Delete_Process = 180,

		Create_Hierarchy = 200,
		Edit_Hierarchy = 250,
		Delete_Hierarchy = 280,

		BrowseInMarketplace = 300,
		BuyProducts = 320,
		BuildProducts = 340,
		SellProducts = 360,
		BuyUser = 380,
	}
}
