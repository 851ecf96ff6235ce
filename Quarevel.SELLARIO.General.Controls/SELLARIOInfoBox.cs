using System.Windows;


namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Kleinfenster für zusätzliche Informationen aus einem PlugIn heraus
    /// </summary>
    public class SELLARIOInfoBox : Window
    {
        /// <summary>
        /// Header and Footer accept any content and default to null.
        /// </summary>
        public static readonly DependencyProperty
             HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(SELLARIOInfoBox));

        public static readonly DependencyProperty
      FooterProperty = DependencyProperty.Register("Footer", typeof(object), typeof(SELLARIOInfoBox));
       

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public object Footer
        {
            get { return GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }

        static SELLARIOInfoBox()
        {
            // Points the default style key at this type so a theme style keyed on SELLARIOInfoBox
            // applies instead of the plain Window style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOInfoBox), new FrameworkPropertyMetadata(typeof(SELLARIOInfoBox)));
        }

    }
}
