using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// The shared equipment of the master pages (ME): header, navigation, footer, menu, back arrow,
    /// routing view, local search and application options. Each part is built on first use and
    /// then handed to every master page that asks for it.
    /// </summary>
    public class SeriesInstanceEquipment
    {
        private static SeriesInstanceEquipment _ME;

        private SeriesBreadCrumpPath _Header;
        private SeriesNavigation _Navigation;
        private SeriesFooter _Footer;
        private SeriesLaunchPad _Menu;
        private SeriesRouting _Routing;
        private SeriesGeneralLocalSearch _LocalSearch;
        private SeriesListConfigOption _AppOptions;

        public static SeriesInstanceEquipment ME
        {
            get
            {
                if (_ME == null)
                {
                    _ME = new SeriesInstanceEquipment();
                }
                return _ME;
            }
        }

        public SeriesBreadCrumpPath Header
        {
            get
            {
                if (_Header == null) _Header = new SeriesBreadCrumpPath();
                return _Header;
            }
        }

        public SeriesNavigation Navigation
        {
            get
            {
                if (_Navigation == null) _Navigation = new SeriesNavigation();
                return _Navigation;
            }
        }

        public SeriesFooter Footer
        {
            get
            {
                if (_Footer == null) _Footer = new SeriesFooter();
                return _Footer;
            }
        }

        /// <summary>The launch pad with the user's favourite lists, forms and pages.</summary>
        public SeriesLaunchPad Menu
        {
            get
            {
                if (_Menu == null) _Menu = new SeriesLaunchPad();
                return _Menu;
            }
        }

        /// <summary>
        /// A new back button on each call: every master page wires its own click to the backward
        /// navigation, so a shared button would run it once per page built.
        /// </summary>
        public SeriesTemplateButton BackArrow
        {
            get
            {
                SeriesTemplateButton arrow = new SeriesTemplateButton();
                arrow.VisualType = SeriesFunctionButtonTypes.Arrow;
                return arrow;
            }
        }

        public SeriesRouting Routing
        {
            get
            {
                if (_Routing == null) _Routing = new SeriesRouting();
                return _Routing;
            }
        }

        public SeriesGeneralLocalSearch LocalSearch
        {
            get
            {
                if (_LocalSearch == null) _LocalSearch = new SeriesGeneralLocalSearch();
                return _LocalSearch;
            }
        }

        /// <summary>The options of the running application configuration.</summary>
        public SeriesListConfigOption AppOptions
        {
            get
            {
                if (_AppOptions == null) _AppOptions = new SeriesListConfigOption();
                return _AppOptions;
            }
        }
    }
}
