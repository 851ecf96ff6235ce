/*
 * Declares a column header's read-write settings: two strings, a font weight, a foreground brush
 * and a grid length.
 */
using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    // Exposes all required properties.
    interface IColumnHeader
    {
        string Source { get; set; }
        string Display { get; set; }
        FontWeight SELLARIOFontWeight { get; set; }
        Brush SELLARIOForeGround { get; set; }
        GridLength GridLenght { get; set; }
    }
}
