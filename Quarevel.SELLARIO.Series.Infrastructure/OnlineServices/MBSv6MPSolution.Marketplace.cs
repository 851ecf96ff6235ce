namespace Quarevel.SELLARIO.Series.Infrastructure.OnlineServices {

	/// <summary>
	/// What the production pages do with a solution: its list row, and keywords and categories,
	/// which the marketplace server assigns.
	/// </summary>
	public partial class MBSv6MPSolution {

		/// <summary>
		/// XAML of one solution row: title, version, price and creation date.
		/// </summary>
		public static string GetListTemplate() {
			return "" +
				"<DataTemplate>" +
					"<StackPanel Orientation='Horizontal'>" +
						"<TextBlock Text='{Binding Title}' Margin='3' FontWeight='Bold' />" +
						"<TextBlock Text='{Binding Version}' Margin='3' />" +
						"<TextBlock Text='{Binding Price}' Margin='3' />" +
						"<TextBlock Text='{Binding DateCreated}' Margin='3' />" +
					"</StackPanel>" +
				"</DataTemplate>";
		}

		public static void AssignSolution2Keyword(System.Guid solutionGUID, string keyword) {
			SeriesOnlineHelper.WebProxy().AssignSolution2Keyword(solutionGUID, keyword);
		}

		public static void AssignSolution2Category(System.Guid solutionGUID, System.Guid categoryGUID, string categoryTitle) {
			SeriesOnlineHelper.WebProxy().AssignSolution2Category(solutionGUID, categoryGUID, categoryTitle);
		}
	}
}
