using System.ComponentModel;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Application-wide look shared by the general controls: the theme, the accent brush (borders,
    /// selections, hover) and the theme brush (text). Controls subscribe to PropertyChanged and
    /// react to "Theme", "GlobalAccentBrush" and "GlobalThemeBrush".
    /// </summary>
    public class GlobalConfiguration : INotifyPropertyChanged
    {
        private static readonly GlobalConfiguration _Instance = new GlobalConfiguration();

        private SELLARIOTheme _Theme = SELLARIOTheme.Light;
        private Brush _GlobalAccentBrush = new SolidColorBrush(Color.FromRgb(0x1B, 0xA1, 0xE2));
        private Brush _GlobalThemeBrush = Brushes.Black;

        public static GlobalConfiguration Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Setting the theme also sets the theme brush: black text on Light, white text on Dark.
        /// </summary>
        public SELLARIOTheme Theme
        {
            get { return _Theme; }
            set
            {
                _Theme = value;
                OnPropertyChanged("Theme");
                GlobalThemeBrush = value == SELLARIOTheme.Dark ? Brushes.White : Brushes.Black;
            }
        }

        public Brush GlobalAccentBrush
        {
            get { return _GlobalAccentBrush; }
            set
            {
                _GlobalAccentBrush = value;
                OnPropertyChanged("GlobalAccentBrush");
            }
        }

        public Brush GlobalThemeBrush
        {
            get { return _GlobalThemeBrush; }
            set
            {
                _GlobalThemeBrush = value;
                OnPropertyChanged("GlobalThemeBrush");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
