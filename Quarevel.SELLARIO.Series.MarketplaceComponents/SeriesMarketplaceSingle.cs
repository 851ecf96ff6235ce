/*
 * Holds the marketplace's online account in one lazily created, process-wide instance that every
 * page builder reads and writes through ME.
 */
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public partial class SeriesMarketplaceSingle 
    {
        /// <summary>
        /// Null means no account is known yet; CheckOnlineAccountDisplayCreation asks the web
        /// service only while it is null.
        /// </summary>
        public MBSv6OnlineAccount OnlineAccount { get; set; }

        #region "Singleton"

        public static SeriesMarketplaceSingle ME
        {
            get
            {
                return _instance ?? (_instance = new SeriesMarketplaceSingle());
            }
        }

        private static SeriesMarketplaceSingle _instance;

        #endregion

    }
}
