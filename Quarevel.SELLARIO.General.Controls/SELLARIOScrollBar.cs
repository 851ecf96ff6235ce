/*
 * Subclasses ScrollBar only to make its default style key SELLARIOScrollBar, so the theme's style
 * keyed by that type applies.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOScrollBar : ScrollBar
    {
        public SELLARIOScrollBar()
        {
        }

        static SELLARIOScrollBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOScrollBar), new FrameworkPropertyMetadata(typeof(SELLARIOScrollBar)));
        }
    }
}
