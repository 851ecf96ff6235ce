/*
 * Declares a RepeatButton subclass whose static constructor makes WPF look up the style keyed by
 * SELLARIORepeatButton instead of RepeatButton's default.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIORepeatButton : RepeatButton
    {
        public SELLARIORepeatButton()
        {
        }

        static SELLARIORepeatButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIORepeatButton), new FrameworkPropertyMetadata(typeof(SELLARIORepeatButton)));
        }
    }
}
