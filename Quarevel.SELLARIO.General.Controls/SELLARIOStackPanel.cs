/*
 * A StackPanel whose only change is the default style key, so a theme style targeting this type is
 * applied.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOStackPanel:StackPanel
    {
        #region Ctor
        public SELLARIOStackPanel() : base()
        {
            
        }
        static SELLARIOStackPanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOStackPanel), 
                new FrameworkPropertyMetadata(typeof(SELLARIOStackPanel)));
        }
        #endregion
    }
}
