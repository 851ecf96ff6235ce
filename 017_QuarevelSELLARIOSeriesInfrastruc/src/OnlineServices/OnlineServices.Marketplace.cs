using System.Web.Services.Protocols;

namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	/// <summary>
	/// The keywords and categories of a marketplace solution, kept by the server (019's production
	/// pages assign them and list them again).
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

		[SoapDocumentMethod("http://tempuri.org/GetKeywordsBySolution")]
		public string[] GetKeywordsBySolution(System.Guid solutionGUID) {
			object[] results = this.Invoke("GetKeywordsBySolution", new object[] {solutionGUID});
			return (string[])results[0];
		}

		[SoapDocumentMethod("http://tempuri.org/GetCategoriesBySolution")]
		public MBSv6OnlineCategory[] GetCategoriesBySolution(System.Guid solutionGUID) {
			object[] results = this.Invoke("GetCategoriesBySolution", new object[] {solutionGUID});
			return (MBSv6OnlineCategory[])results[0];
		}
	}
}
