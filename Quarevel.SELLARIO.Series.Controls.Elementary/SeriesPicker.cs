/*
 * Displays arbitrary content in a popup placed below the control and driven by IsPopupOpen.
 * Display and Hide just set that flag. A binding on IsPopupOpen also receives false when the popup
 * closes itself after a click outside.
 */
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Shows its Content in a popup below itself while IsPopupOpen is true; Display opens and Hide
    /// closes it, and a click outside closes it as well.
    /// </summary>
    public class SeriesPicker : SeriesControlBase
    {
        /// <summary>
        /// Built by the first picker created and shared by all pickers.
        /// </summary>
        private static ControlTemplate _template;

        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(SeriesPicker), new UIPropertyMetadata(null));

        /// <summary>
        /// Two-way by default, so a caller's binding learns when the popup closes on its own.
        /// </summary>
        public static readonly DependencyProperty IsPopupOpenProperty =
            DependencyProperty.Register("IsPopupOpen", typeof(bool), typeof(SeriesPicker), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool IsPopupOpen
        {
            get { return (bool)GetValue(IsPopupOpenProperty); }
            set { SetValue(IsPopupOpenProperty, value); }
        }

        public SeriesPicker()
        {
            if (_template == null)
            {
                // The Popup binds IsOpen with a TemplatedParent Binding rather than a
                // TemplateBinding, which only flows one way. Popup.IsOpen binds two-way by
                // default, so when StaysOpen='False' closes the popup, false is written back into
                // IsPopupOpen.
                _template = SeriesControlTemplates.Build("el:SeriesPicker",
                    "<Grid>" +
                    "<Popup IsOpen='{Binding IsPopupOpen, RelativeSource={RelativeSource TemplatedParent}}' StaysOpen='False' Placement='Bottom' AllowsTransparency='True'>" +
                    "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' BorderThickness='1'>" +
                    "<ContentPresenter Content='{TemplateBinding Content}' />" +
                    "</Border>" +
                    "</Popup>" +
                    "</Grid>");
            }
            Template = _template;
        }

        public void Display()
        {
            // Only sets the flag; the popup's IsOpen binding does the opening.
            IsPopupOpen = true;
        }

        public void Hide()
        {
            IsPopupOpen = false;
        }
    }
}
