using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOMenuItem : MenuItem
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="SELLARIOMenuItem" /> class.
        /// </summary>
        public SELLARIOMenuItem()
        {

        }

        /// <summary>
        /// Initializes static members of the <see cref="SELLARIOMenuItem"/> class.
        /// </summary>
        static SELLARIOMenuItem()
        {
            // Makes the style keyed by SELLARIOMenuItem the default instead of MenuItem's, so the
            // theme's item template applies.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOMenuItem), new FrameworkPropertyMetadata(typeof(SELLARIOMenuItem)));
        }

    }
}
