/*
 * Synchronous SOAP proxy: each web method packs its arguments into an object array in parameter
 * order, passes it with the operation name to the base class's Invoke, and casts element 0 of the
 * returned array to its own return type. Void operations drop that array, but a SOAP fault or
 * transport error still reaches the caller as an exception from Invoke. Only
 * BuyOnlinePrincipalByLocalUser also has an asynchronous form, which reports through an event.
 */
using System.ComponentModel;
using System.Threading;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	/// <summary>
	/// SOAP client of the maker's OnlineServices.asmx (accounts, marketplace, downloads, invoices).
	/// SeriesOnlineHelper hands out one shared instance and sets its Url before each use. Every
	/// answer, including whether a purchase went through, comes from the server.
	/// </summary>
	[WebServiceBinding(Name="OnlineServicesSoap", Namespace="http://tempuri.org/")]
	[System.Xml.Serialization.XmlInclude(typeof(SELLARIOBaseObject))]
	public partial class OnlineServices : SoapHttpClientProtocol {

		/// <summary>
		/// Gives the proxy a default endpoint, so it can be created without configuration; the base
		/// class reads Url when each request is sent, so assigning it later redirects every
		/// following call.
		/// </summary>
		public OnlineServices() {
			this.Url = "http://localhost/OnlineServices/OnlineServices.asmx";
		}

		/// <summary>
		/// Raised when a BuyOnlinePrincipalByLocalUserAsync call finishes, if it has subscribers;
		/// the base class posts completion to the synchronization context that was current when the
		/// call started, so in a WPF program the handler runs on the UI thread.
		/// </summary>
		public event AsyncCompletedEventHandler BuyOnlinePrincipalByLocalUserCompleted;

		/// <summary>
		/// Invoke finds this method's SOAP description by the name string, so renaming the C#
		/// method without the string, or the reverse, makes the call fail at run time.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/RequestAccess")]
		public string RequestAccess(string account, string password) {
			// The array order must follow the method's parameter order, because the request body
			// is built from the parameters in that order.
			object[] results = this.Invoke("RequestAccess", new object[] {account, password});
			// Index 0 holds the operation's return value; the string cast lets an absent value
			// through as null.
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAccess")]
		public string GetAccess(string account, string password) {
			// Takes the same account and password as RequestAccess and differs only in the
			// operation name, so any difference in meaning lies with the server.
			object[] results = this.Invoke("GetAccess", new object[] {account, password});
			return (string)results[0];
		}

		/// <summary>
		/// The returned SeriesResponseToken is the object that IsFriendlyUser, PurchaseCard,
		/// BuyUserAccount and ExpandUserAccount send back with their requests.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/GetToken")]
		public SeriesResponseToken GetToken(SeriesRequestToken requestToken) {
			object[] results = this.Invoke("GetToken", new object[] {requestToken});
			return (SeriesResponseToken)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetOnlineAccount")]
		public MBSv6OnlineAccount GetOnlineAccount(System.Guid userGUID) {
			object[] results = this.Invoke("GetOnlineAccount", new object[] {userGUID});
			return (MBSv6OnlineAccount)results[0];
		}

		/// <summary>
		/// Unlike GetOnlineAccount, which passes only the user GUID, this call also sends the
		/// principal and a domain string for the server to match.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/GetOnlineAccountByParameter")]
		public MBSv6OnlineAccount GetOnlineAccountByParameter(System.Guid userGUID, System.Guid principalGUID, string domain) {
			object[] results = this.Invoke("GetOnlineAccountByParameter", new object[] {userGUID, principalGUID, domain});
			return (MBSv6OnlineAccount)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/UpdateOnlineAccount")]
		public void UpdateOnlineAccount(MBSv6OnlineAccount account) {
			// The whole account object is serialized and sent; nothing comes back, so the caller's
			// copy does not pick up any change the server makes.
			this.Invoke("UpdateOnlineAccount", new object[] {account});
		}

		[SoapDocumentMethod("http://tempuri.org/SetExpirationInfoCount")]
		public void SetExpirationInfoCount(System.Guid accountGUID, System.Guid principalGUID, string token) {
			// Here the token is a plain string, not the SeriesResponseToken object that other
			// operations take.
			this.Invoke("SetExpirationInfoCount", new object[] {accountGUID, principalGUID, token});
		}

		[SoapDocumentMethod("http://tempuri.org/SetLastLogInInfo")]
		public void SetLastLogInInfo(System.Guid userGUID, System.Guid principalGUID, string version) {
			this.Invoke("SetLastLogInInfo", new object[] {userGUID, principalGUID, version});
		}

		[SoapDocumentMethod("http://tempuri.org/IsFriendlyUser")]
		public bool IsFriendlyUser(System.Guid userGUID, System.Guid principalGUID, SeriesResponseToken token) {
			object[] results = this.Invoke("IsFriendlyUser", new object[] {userGUID, principalGUID, token});
			// Value-type results such as this bool are unboxed from element 0; no default such as
			// false is substituted on this side.
			return (bool)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/SetupSoftware")]
		public System.Guid[] SetupSoftware(string principal, string password) {
			// Principal and password go as plain string parameters of the request.
			object[] results = this.Invoke("SetupSoftware", new object[] {principal, password});
			return (System.Guid[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetLastFirmwareUpdate")]
		public MBSv6OnlineFirmware GetLastFirmwareUpdate() {
			object[] results = this.Invoke("GetLastFirmwareUpdate", new object[] {});
			return (MBSv6OnlineFirmware)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/SearchProducts")]
		public MBSv6OnlineProduct[] SearchProducts(string matchcode) {
			// The matchcode goes to the server unchanged; any matching rules are applied there.
			object[] results = this.Invoke("SearchProducts", new object[] {matchcode});
			return (MBSv6OnlineProduct[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/SearchProductsByCategory")]
		public MBSv6OnlineProduct[] SearchProductsByCategory(System.Guid categoryGUID) {
			object[] results = this.Invoke("SearchProductsByCategory", new object[] {categoryGUID});
			return (MBSv6OnlineProduct[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllCategories")]
		public MBSv6OnlineCategory[] GetAllCategories() {
			// Returns MBSv6OnlineCategory objects, unlike the LegalServices call of the same name,
			// whose asynchronous result is a string array.
			object[] results = this.Invoke("GetAllCategories", new object[] {});
			return (MBSv6OnlineCategory[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllCustomizationTypes")]
		public MBSv6OnlineCustomizationType[] GetAllCustomizationTypes() {
			object[] results = this.Invoke("GetAllCustomizationTypes", new object[] {});
			return (MBSv6OnlineCustomizationType[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllAvailableAnnouncements")]
		public MBSv6OnlineAnnouncement[] GetAllAvailableAnnouncements() {
			object[] results = this.Invoke("GetAllAvailableAnnouncements", new object[] {});
			return (MBSv6OnlineAnnouncement[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllProductRatings")]
		public MBSv6OnlineProductRating[] GetAllProductRatings(System.Guid productGUID) {
			// Ratings and, in the next operation, images are fetched per product GUID, one round
			// trip each.
			object[] results = this.Invoke("GetAllProductRatings", new object[] {productGUID});
			return (MBSv6OnlineProductRating[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetProductImages")]
		public MBSv6OnlineProductImage[] GetProductImages(System.Guid productGUID) {
			object[] results = this.Invoke("GetProductImages", new object[] {productGUID});
			return (MBSv6OnlineProductImage[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetDeveloperByProduct")]
		public System.Guid GetDeveloperByProduct(System.Guid productGUID) {
			object[] results = this.Invoke("GetDeveloperByProduct", new object[] {productGUID});
			return (System.Guid)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetSolution")]
		public MBSv6OnlineSolution GetSolution(System.Guid solutionGUID) {
			object[] results = this.Invoke("GetSolution", new object[] {solutionGUID});
			return (MBSv6OnlineSolution)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetMarketplacePrices")]
		public MarketplaceCosts GetMarketplacePrices() {
			object[] results = this.Invoke("GetMarketplacePrices", new object[] {});
			return (MarketplaceCosts)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetFullMwStSatz")]
		public double GetFullMwStSatz() {
			// Each call is a round trip; the double is neither rounded nor cached here.
			object[] results = this.Invoke("GetFullMwStSatz", new object[] {});
			return (double)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetBankAmountByAccount")]
		public decimal GetBankAmountByAccount(System.Guid accountGUID) {
			// Amounts arrive here as decimal while CalculateItemAmount returns double; C# has no
			// implicit conversion between the two, so combining them needs an explicit cast.
			object[] results = this.Invoke("GetBankAmountByAccount", new object[] {accountGUID});
			return (decimal)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetInvoiceCountByUser")]
		public int GetInvoiceCountByUser(System.Guid userGUID, System.Guid principalGUID) {
			object[] results = this.Invoke("GetInvoiceCountByUser", new object[] {userGUID, principalGUID});
			return (int)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetInvoiceByClientUserSizing")]
		public KeyValuePairOfInt32ListOfMBSv6OnlineBill GetInvoiceByClientUserSizing(System.Guid userGUID, System.Guid principalGUID, int pageSize, int currentPage, string matchcode) {
			// pageSize, currentPage and matchcode go to the server unchecked; page numbering and
			// filtering are decided there.
			object[] results = this.Invoke("GetInvoiceByClientUserSizing", new object[] {userGUID, principalGUID, pageSize, currentPage, matchcode});
			return (KeyValuePairOfInt32ListOfMBSv6OnlineBill)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllItemsByInvoice")]
		public MBSv6OnlineCardEntry[] GetAllItemsByInvoice(System.Guid invoiceGUID) {
			// Returns MBSv6OnlineCardEntry objects, the same type that PurchaseCard sends.
			object[] results = this.Invoke("GetAllItemsByInvoice", new object[] {invoiceGUID});
			return (MBSv6OnlineCardEntry[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllWishListEntriesByAccount")]
		public MBSv6OnlineWishlist[] GetAllWishListEntriesByAccount(System.Guid accountGUID) {
			object[] results = this.Invoke("GetAllWishListEntriesByAccount", new object[] {accountGUID});
			return (MBSv6OnlineWishlist[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetDownloads4Seller2Activate")]
		public MBSv6OnlineDownload[] GetDownloads4Seller2Activate(System.Guid accountGUID) {
			// Downloads for a seller to activate; the buyer-side list follows, and both share the
			// MBSv6OnlineDownload type that ActivateDownloadByManufactor and
			// InstallDownload4Customer accept.
			object[] results = this.Invoke("GetDownloads4Seller2Activate", new object[] {accountGUID});
			return (MBSv6OnlineDownload[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetDownloads4Buyer2Download")]
		public MBSv6OnlineDownload[] GetDownloads4Buyer2Download(System.Guid accountGUID) {
			object[] results = this.Invoke("GetDownloads4Buyer2Download", new object[] {accountGUID});
			return (MBSv6OnlineDownload[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/ActivateDownloadByManufactor")]
		public void ActivateDownloadByManufactor(MBSv6OnlineDownload download) {
			// Returns nothing, and the download object passed in is not updated from the response.
			this.Invoke("ActivateDownloadByManufactor", new object[] {download});
		}

		[SoapDocumentMethod("http://tempuri.org/InstallDownload4Customer")]
		public OnlineDownload InstallDownload4Customer(MBSv6OnlineDownload download) {
			// Takes an MBSv6OnlineDownload but returns the different OnlineDownload type.
			object[] results = this.Invoke("InstallDownload4Customer", new object[] {download});
			return (OnlineDownload)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetOrdersByDeveloperAccount")]
		public MBSv6OnlineSalesOrder[] GetOrdersByDeveloperAccount(System.Guid accountGUID) {
			object[] results = this.Invoke("GetOrdersByDeveloperAccount", new object[] {accountGUID});
			return (MBSv6OnlineSalesOrder[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetOrdersByOnlineAccount")]
		public MBSv6OnlineSalesOrder[] GetOrdersByOnlineAccount(System.Guid accountGUID) {
			object[] results = this.Invoke("GetOrdersByOnlineAccount", new object[] {accountGUID});
			return (MBSv6OnlineSalesOrder[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetAllRequestByUser")]
		public MBSv6OnlineRequest[] GetAllRequestByUser(System.Guid principalGUID, System.Guid accountGUID) {
			// Takes the principal before the account, the reverse of the user-then-principal order
			// used elsewhere; both are Guid, so swapped arguments still compile.
			object[] results = this.Invoke("GetAllRequestByUser", new object[] {principalGUID, accountGUID});
			return (MBSv6OnlineRequest[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/CalculateItemAmount")]
		public double CalculateItemAmount(int userCount, int months) {
			// userCount and months are both int, so passing them in the wrong order still
			// compiles; BuyUserAccount and ExpandUserAccount take the same pair in the same order.
			object[] results = this.Invoke("CalculateItemAmount", new object[] {userCount, months});
			return (double)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/CalculateNewAccountValidity")]
		public string CalculateNewAccountValidity(System.Guid userGUID, System.Guid principalGUID, int months, string token) {
			// The new validity comes back as a string that the server computes from the months and
			// the token string.
			object[] results = this.Invoke("CalculateNewAccountValidity", new object[] {userGUID, principalGUID, months, token});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/PurchaseCard")]
		public string PurchaseCard(System.Guid accountGUID, MBSv6OnlineInvoiceAddress invoiceAddress, MBSv6OnlineCardEntry[] cardEntries, SeriesResponseToken token) {
			// The card entries go in one request together with the invoice address and response
			// token; the string result is the server's reply.
			object[] results = this.Invoke("PurchaseCard", new object[] {accountGUID, invoiceAddress, cardEntries, token});
			return (string)results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/BuyUserAccount")]
		public MBSDTO[] BuyUserAccount(MBSv6OnlineAccount account, MBSv6OnlineInvoiceAddress invoiceAddress, int userCount, int months, System.DateTime paymentDate, string paymentMethod, SeriesResponseToken token) {
			// The payment date and method are sent exactly as the caller gives them; the server's
			// answer is an array of MBSDTO objects.
			object[] results = this.Invoke("BuyUserAccount", new object[] {account, invoiceAddress, userCount, months, paymentDate, paymentMethod, token});
			return (MBSDTO[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/ExpandUserAccount")]
		public string ExpandUserAccount(MBSv6OnlineAccount account, MBSv6OnlineInvoiceAddress invoiceAddress, int userCount, int months, System.DateTime paymentDate, string paymentMethod, System.Guid userGUID, SeriesResponseToken token) {
			// Same parameters as BuyUserAccount plus the user GUID before the token, but it
			// returns a string instead of an array.
			object[] results = this.Invoke("ExpandUserAccount", new object[] {account, invoiceAddress, userCount, months, paymentDate, paymentMethod, userGUID, token});
			return (string)results[0];
		}

		/// <summary>
		/// The web method that BuyOnlinePrincipalByLocalUserAsync calls: InvokeAsync finds its SOAP
		/// description by this name.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/BuyOnlinePrincipalByLocalUser")]
		public void BuyOnlinePrincipalByLocalUser(string title, string description, int code) {
			// Blocks the calling thread until the server answers; on the UI thread this freezes
			// the window for the whole round trip.
			this.Invoke("BuyOnlinePrincipalByLocalUser", new object[] {title, description, code});
		}

		/// <summary>
		/// Returns at once; the outcome arrives only through
		/// BuyOnlinePrincipalByLocalUserCompleted, so without a subscriber a failure goes unseen.
		/// </summary>
		public void BuyOnlinePrincipalByLocalUserAsync(string title, string description, int code) {
			// This InvokeAsync overload passes no user state, so the event's UserState is null.
			this.InvokeAsync("BuyOnlinePrincipalByLocalUser", new object[] {title, description, code}, new SendOrPostCallback(this.OnBuyOnlinePrincipalByLocalUserCompleted));
		}

		private void OnBuyOnlinePrincipalByLocalUserCompleted(object arg) {
			// With no subscriber, the completed call and any error it carries are dropped here.
			if (this.BuyOnlinePrincipalByLocalUserCompleted != null) {
				// InvokeAsync hands its callback an InvokeCompletedEventArgs, so this cast matches
				// what the base class passes.
				InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
				// Only Error, Cancelled and UserState are forwarded; the operation is void, so its
				// Results array has nothing to pass on.
				this.BuyOnlinePrincipalByLocalUserCompleted(this, new AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
			}
		}
	}
}
