using System.Web.Services.Protocols;

namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	/// <summary>
	/// The keywords and categories of a marketplace solution, kept by the server (019's production
	/// pages assign them; no operation reads them back).
	/// </summary>
	public partial class OnlineServices {

		[SoapDocumentMethod("http://tempuri.org/AssignSolution2Keyword")]
		public void AssignSolution2Keyword(System.Guid solutionGUID, string keyword) {
			this.Invoke("AssignSolution2Keyword", new object[] {solutionGUID, keyword});
		}

		[SoapDocumentMethod("http://tempuri.org/AssignSolution2Category")]
		public void AssignSolution2Category(System.Guid solutionGUID, System.Guid categoryGUID, string categoryTitle) {
			this.Invoke("AssignSolution2Category", new object[] {solutionGUID, categoryGUID, categoryTitle});
		}
	}
}
