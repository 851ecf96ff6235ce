/*
 * Another RepeatButton subclass whose only behavior is setting its default style key to its own
 * type, so it can be styled separately from SELLARIORepeatButton.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOScrollRepeatButton : RepeatButton
    {
        public SELLARIOScrollRepeatButton() 
        {
        }

        static SELLARIOScrollRepeatButton()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOScrollRepeatButton), new FrameworkPropertyMetadata(typeof(SELLARIOScrollRepeatButton)));
        }
    }
}
