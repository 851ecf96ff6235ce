/*
 * Returns fixed help-resource addresses as strings, one per help topic. They point to blog
 * articles, video pages, PDF documents and short redirect links. No network access happens here,
 * and each method returns the same literal on every call.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class SeriesInfoHelper
    {
        public static string SellHelp()
        {
            return @"http://devblog.example/2012/06/10/wie-verkaufe-ich-produkte-im-marketplace/";
        }

        public static string VideoIntroduction()
        {
            return @"http://homepage.example/product/series/videos/01_einfuehrung.html";
        }

        public static string CustomAppDevHelp()
        {
            return @"http://homepage.example/product/series/videos/02_Custom_App_Dev.html";
        }

        /// <summary>
        /// The spaces in this PDF address are already escaped as %20. It can be passed to a browser
        /// or a `Uri` as-is; encoding it again would turn % into %25.
        /// </summary>
        public static string FeaturesHelp()
        {
            return @"http://homepage.example/product/series/Series%20609%20Plattform%20Flyer.pdf";
        }

        public static string DeveloperQuickMapHelp()
        {
            return @"http://homepage.example/product/series/Series%20609%20Plattform%20Developer%20QuickMap.pdf";
        }

        public static string EventHelp()
        {
            return @"http://devblog.example/2012/06/10/wie-entwickle-ich-ein-custom-event-fur-die-series-plattform/";
        }

        public static string ControlHelp()
        {
            return @"http://devblog.example/2012/06/10/wie-entwickle-ich-ein-custom-control-fur-die-series-plattform/";
        }

        /// <summary>
        /// This address and the two that follow are short redirect links, so where they lead is
        /// decided by the redirect service rather than by this code.
        /// </summary>
        public static string CostsHelp()
        {
            return @"http://shortlink.example/r";
        }

        public static string ListFormPageComparisonHelp()
        {
            return @"http://shortlink.example/1d";
        }

        public static string InstallProductHelp()
        {
            return @"http://shortlink.example/1l";
        }
    }
}
