using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Combo box with no behaviour of its own. It only selects the SELLARIOComboBox default style.
    /// </summary>
    public class SELLARIOComboBox : ComboBox
    {
        #region Constructors

        public SELLARIOComboBox()
        {
        }

        static SELLARIOComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOComboBox), new FrameworkPropertyMetadata(typeof(SELLARIOComboBox)));
        }

        #endregion
    }
}
