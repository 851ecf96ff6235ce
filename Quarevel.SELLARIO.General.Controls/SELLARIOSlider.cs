using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOSlider : Slider
    {
        public SELLARIOSlider()
        {
        }

        static SELLARIOSlider()
        {
            // Makes a theme style keyed on SELLARIOSlider replace the standard Slider style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOSlider), new FrameworkPropertyMetadata(typeof(SELLARIOSlider)));
        }
    }//eoc
}
