using Quarevel.SELLARIO.Series.Equipment;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The views of the security program (ME): the routing view of the security console and the
    /// log-on host. The log-on host is built on first use.
    /// </summary>
    public class SeriesSecurityInstance
    {
        private static SeriesSecurityInstance _ME;

        private SeriesLogOnHost _LogOnHost;

        public static SeriesSecurityInstance ME
        {
            get
            {
                if (_ME == null)
                {
                    _ME = new SeriesSecurityInstance();
                }
                return _ME;
            }
        }

        /// <summary>
        /// The master pages' own routing view, the one their back arrow shows.
        /// </summary>
        public SeriesRouting Routing
        {
            get { return SeriesInstanceEquipment.ME.Routing; }
        }

        public SeriesLogOnHost LogOnHost
        {
            get
            {
                if (_LogOnHost == null) _LogOnHost = new SeriesLogOnHost();
                return _LogOnHost;
            }
        }
    }
}
