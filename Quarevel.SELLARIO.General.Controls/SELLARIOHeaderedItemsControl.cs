/*
 * Base for a headered items control that can be hosted in a medium dialog box and detaches itself
 * from its parent when Escape is released. The key handler is hooked up once the control loads,
 * and each subclass implements the binding refresh.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public abstract class SELLARIOHeaderedItemsControl : HeaderedItemsControl, IBindingRefreshable
    {
        public SELLARIOHeaderedItemsControl()
        {
            Loaded += OnLoaded;
        }

        static SELLARIOHeaderedItemsControl()
        {
            // Subclasses that don't override this key pick up the theme style defined for this
            // base type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOHeaderedItemsControl), new FrameworkPropertyMetadata(typeof(SELLARIOHeaderedItemsControl)));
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
            // Key releases from child elements bubble here, but only focus on this control lets
            // Escape remove it.
            if (IsFocused || IsKeyboardFocused)
                if (e.Key == Key.Escape)
                    SELLARIOThisHelper.RemoveFromParent(this);
        }

        public abstract void RefreshBinding();
    }
}
