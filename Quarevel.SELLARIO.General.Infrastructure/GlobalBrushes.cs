using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Builds the named gradient backgrounds. Each call returns a new brush, running top to bottom
    /// from the lighter to the darker colour.
    /// </summary>
    public class GlobalBrushes
    {
        private static readonly GlobalBrushes _Instance = new GlobalBrushes();

        public static GlobalBrushes Instance
        {
            get { return _Instance; }
        }

        /// <summary>
        /// Accent starts from the colour of the global accent brush (when it is a solid brush) and
        /// ends at half its brightness.
        /// </summary>
        public LinearGradientBrush GetLGB(BackgroundBrushes brush)
        {
            Color top;
            Color bottom;
            switch (brush)
            {
                case BackgroundBrushes.Light:
                    top = Colors.White;
                    bottom = Color.FromRgb(0xE0, 0xE0, 0xE0);
                    break;
                case BackgroundBrushes.Dark:
                    top = Color.FromRgb(0x40, 0x40, 0x40);
                    bottom = Colors.Black;
                    break;
                default:
                    SolidColorBrush accent = GlobalConfiguration.Instance.GlobalAccentBrush as SolidColorBrush;
                    top = accent != null ? accent.Color : Color.FromRgb(0x1B, 0xA1, 0xE2);
                    bottom = Color.FromArgb(top.A, (byte)(top.R / 2), (byte)(top.G / 2), (byte)(top.B / 2));
                    break;
            }
            return new LinearGradientBrush(top, bottom, new Point(0, 0), new Point(0, 1));
        }
    }
}
