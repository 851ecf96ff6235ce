/*
 * Base for a header-and-content control that can be shown in a medium dialog box and removes
 * itself from its parent on Escape. The Escape handler is attached on Loaded, and subclasses
 * supply the binding refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public abstract class SELLARIOHeaderedContentControl : HeaderedContentControl, IBindingRefreshable
    {
        public SELLARIOHeaderedContentControl()
        {
            Loaded += OnLoaded;
        }

        static SELLARIOHeaderedContentControl()
        {
            // Derived types inherit this style key unless they override it, so they share this
            // base type's theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOHeaderedContentControl), new FrameworkPropertyMetadata(typeof(SELLARIOHeaderedContentControl)));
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
            // KeyUp bubbles up from children, but the check passes only when this control itself
            // has focus.
            if (IsFocused || IsKeyboardFocused)
                if (e.Key == Key.Escape)
                    SELLARIOThisHelper.RemoveFromParent(this);
        }

        public abstract void RefreshBinding();
    }
}
