using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Radio button with no behaviour of its own. It only selects the SELLARIORadioBox default style.
    /// </summary>
    public class SELLARIORadioBox : RadioButton
    {
        #region Constructors

        public SELLARIORadioBox()
        {
        }

        static SELLARIORadioBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIORadioBox), new FrameworkPropertyMetadata(typeof(SELLARIORadioBox)));
        }

        #endregion
    }
}
