/*
 * A Slider subclass that only overrides its default style key, so a theme style keyed on
 * SELLARIORangeSlider is used instead of Slider's. The date range control finds sliders of this
 * type by name.
 */
#region System Using Directives
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
#endregion


namespace Quarevel.SELLARIO.General.Controls
{
    #region SELLARIORangeSlider
    public class SELLARIORangeSlider : Slider
    {
        static SELLARIORangeSlider()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIORangeSlider), new FrameworkPropertyMetadata(typeof(SELLARIORangeSlider)));           
        }

        public SELLARIORangeSlider()
        {
        }

    }
    #endregion
}
