using System.Collections.ObjectModel;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// The solution chosen on the production pages and its features, keywords and categories, which
    /// the assign dialogs reload after they changed them.
    /// </summary>
    public partial class SeriesMarketplaceProductionContext
    {
        private MBSv6MPSolution _SelectedSolution;
        private ObservableCollection<MBSv6MPFeature> _FeatureItems = new ObservableCollection<MBSv6MPFeature>();
        private ObservableCollection<string> _KeywordItems = new ObservableCollection<string>();
        private ObservableCollection<MBSv6OnlineCategory> _CategoryItems = new ObservableCollection<MBSv6OnlineCategory>();

        /// <summary>
        /// Bound to the selection of the solution list ("SelectedSolution"); choosing another
        /// solution reloads its features, keywords and categories.
        /// </summary>
        public MBSv6MPSolution SelectedSolution
        {
            get { return _SelectedSolution; }
            set
            {
                _SelectedSolution = value;
                NotifyPropertyChanged("SelectedSolution");
                LoadFeature();
                LoadKeyword();
                LoadCategory();
            }
        }

        public ObservableCollection<MBSv6MPFeature> FeatureItems
        {
            get { return _FeatureItems; }
        }

        public ObservableCollection<string> KeywordItems
        {
            get { return _KeywordItems; }
        }

        public ObservableCollection<MBSv6OnlineCategory> CategoryItems
        {
            get { return _CategoryItems; }
        }

        /// <summary>
        /// The features of the selected solution (kept in the local extensible store).
        /// </summary>
        public void LoadFeature()
        {
            _FeatureItems.Clear();
            if (_SelectedSolution == null || PrincipalGUID == null)
                return;
            foreach (MBSv6MPFeature feature in MBSv6MPFeature.GetAllItems(PrincipalGUID.Value, _SelectedSolution.GUID))
            {
                _FeatureItems.Add(feature);
            }
        }

        /// <summary>
        /// The keywords of the selected solution, as the marketplace server holds them.
        /// </summary>
        public void LoadKeyword()
        {
            _KeywordItems.Clear();
            if (_SelectedSolution == null)
                return;
            string[] keywords = SeriesOnlineHelper.WebProxy().GetKeywordsBySolution(_SelectedSolution.GUID);
            if (keywords == null)
                return;
            foreach (string keyword in keywords)
            {
                _KeywordItems.Add(keyword);
            }
        }

        /// <summary>
        /// The categories of the selected solution, as the marketplace server holds them.
        /// </summary>
        public void LoadCategory()
        {
            _CategoryItems.Clear();
            if (_SelectedSolution == null)
                return;
            MBSv6OnlineCategory[] categories = SeriesOnlineHelper.WebProxy().GetCategoriesBySolution(_SelectedSolution.GUID);
            if (categories == null)
                return;
            foreach (MBSv6OnlineCategory category in categories)
            {
                _CategoryItems.Add(category);
            }
        }
    }
}
