/*
 * Defines a WPF ContentControl whose static constructor sets its default style key to its own
 * type, so WPF looks for a theme style keyed by this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    /// <summary>
    /// Wrapper class for new IP window
    /// </summary>
    public class SELLARIOInfoPathHost : ContentControl
    {
        public SELLARIOInfoPathHost()
        {
        }

        static SELLARIOInfoPathHost()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOInfoPathHost), new FrameworkPropertyMetadata(typeof(SELLARIOInfoPathHost)));
        }
    }
}
