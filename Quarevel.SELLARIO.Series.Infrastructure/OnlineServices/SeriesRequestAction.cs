namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	/// <summary>
	/// The action a SeriesRequestToken asks the online service to authorise.
	/// </summary>
	[System.SerializableAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
	public enum SeriesRequestAction {
		BuySomething4Buyer,
		CreateDomainForReseller,
		DoCheckout,
		ExpandUserAccount,
		IsFriendlyUser,
		PurchaseCard,
		RequestLoadBills
	}
}
