/*
 * Base for an items control that can be placed in a medium dialog box and takes itself out of its
 * parent when Escape is released while it has focus. The key handler is wired on Loaded, and
 * subclasses define the binding refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public abstract class SELLARIOItemsControl : ItemsControl, IBindingRefreshable
    {
        public SELLARIOItemsControl()
        {
            Loaded += OnLoaded;
        }

        static SELLARIOItemsControl()
        {
            // Subclasses keep this style key unless they override it, so they share one theme
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOItemsControl), new FrameworkPropertyMetadata(typeof(SELLARIOItemsControl)));
        }


        public void ShowDialog()
        {
            SELLARIODialogBox dialog = new SELLARIODialogBox(SELLARIODialogBox.Kind.V_Medium);
            dialog.Content = this;
            dialog.ShowDialog();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            KeyUp += OnKeyPressed;
        }

        private void OnKeyPressed(object sender, KeyEventArgs e)
        {
            // Escape released inside a child bubbles here, but it is ignored unless this control
            // holds focus.
            if (IsFocused || IsKeyboardFocused)
                if (e.Key == Key.Escape)
                    SELLARIOThisHelper.RemoveFromParent(this);
        }

        public abstract void RefreshBinding();
    }
}
