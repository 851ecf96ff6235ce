using Quarevel.SELLARIO.Series.Equipment;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The views of the security program (ME): the routing view of the security console and the
    /// log-on host. Each is built on first use.
    /// </summary>
    public class SeriesSecurityInstance
    {
        private static SeriesSecurityInstance _ME;

        private SeriesRouting _Routing;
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

        public SeriesRouting Routing
        {
            get
            {
                if (_Routing == null) _Routing = new SeriesRouting();
                return _Routing;
            }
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
