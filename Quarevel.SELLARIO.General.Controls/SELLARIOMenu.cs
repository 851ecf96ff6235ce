using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOMenu : Menu
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SELLARIOMenu" /> class.
        /// </summary>
        public SELLARIOMenu() {

        }

        /// <summary>
        /// Initializes static members of the <see cref="SELLARIOMenu"/> class.
        /// </summary>
        static SELLARIOMenu()
        {
            // Makes the style keyed by SELLARIOMenu the default instead of Menu's, so the theme's menu
            // template applies.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOMenu), new FrameworkPropertyMetadata(typeof(SELLARIOMenu)));
        }

    }
}
