using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// One column of a list header: the property shown (Source), its caption (Display), the
    /// caption's weight and colour, and the column width.
    /// </summary>
    public class SELLARIOColumnHeader : IColumnHeader
    {
        private string _source = string.Empty;
        private string _display = string.Empty;
        private FontWeight _fontWeight = FontWeights.Normal;
        private Brush _foreGround = Brushes.Black;
        private GridLength _gridLength = new GridLength(1, GridUnitType.Star);

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Display
        {
            get { return _display; }
            set { _display = value; }
        }

        public FontWeight SELLARIOFontWeight
        {
            get { return _fontWeight; }
            set { _fontWeight = value; }
        }

        public Brush SELLARIOForeGround
        {
            get { return _foreGround; }
            set { _foreGround = value; }
        }

        public GridLength GridLenght
        {
            get { return _gridLength; }
            set { _gridLength = value; }
        }
    }
}
