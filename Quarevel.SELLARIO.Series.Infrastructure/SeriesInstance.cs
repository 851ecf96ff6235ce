/*
 * Holds shared view state in one lazily created instance, SE, and announces every change through
 * PropertyChanged so that bound controls and other listeners can follow it.
 */
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Application-wide view state (SE). Controls listen to PropertyChanged to follow the series
    /// type and master page type; each setter reports its own property name.
    /// </summary>
    public class SeriesInstance : INotifyPropertyChanged
    {
        /// <summary>
        /// Created on the first read of SE, after which every reader shares it.
        /// </summary>
        private static SeriesInstance _SE;

        private SeriesHostingMode _AppHostingMode;
        private SeriesTypeENUM _SeriesType;
        private SeriesMasterPageType _MasterPageType;
        /// <summary>
        /// Starts as an empty string rather than null, so readers see empty until a view name is
        /// set.
        /// </summary>
        private string _BackwardNavigation = string.Empty;

        public static SeriesInstance SE
        {
            get
            {
                if (_SE == null)
                {
                    _SE = new SeriesInstance();
                }
                return _SE;
            }
        }

        public SeriesHostingMode AppHostingMode
        {
            get { return _AppHostingMode; }
            set
            {
                // Setters raise PropertyChanged even when the new value equals the old one, so
                // listeners can get notifications for an unchanged value.
                _AppHostingMode = value;
                NotifyPropertyChanged("AppHostingMode");
            }
        }

        public SeriesTypeENUM SeriesType
        {
            get { return _SeriesType; }
            set
            {
                _SeriesType = value;
                NotifyPropertyChanged("SeriesType");
            }
        }

        public SeriesMasterPageType MasterPageType
        {
            get { return _MasterPageType; }
            set
            {
                _MasterPageType = value;
                NotifyPropertyChanged("MasterPageType");
            }
        }

        /// <summary>
        /// Name of the view the back navigation returns to, for example "Marketplace".
        /// </summary>
        public string BackwardNavigation
        {
            get { return _BackwardNavigation; }
            set
            {
                _BackwardNavigation = value;
                NotifyPropertyChanged("BackwardNavigation");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Public, so other code can raise a notification under any name; with no listeners it does
        /// nothing, and the name must match the property's name for bindings to refresh.
        /// </summary>
        public void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
