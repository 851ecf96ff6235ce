using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Helpers that act on a single element or on the screen.
    /// </summary>
    public static class SELLARIOThisHelper
    {
        /// <summary>
        /// Detaches element from its logical parent: a panel, a content control, a decorator or an
        /// items control. An element with another kind of parent, or none, stays where it is.
        /// </summary>
        public static void RemoveFromParent(FrameworkElement element)
        {
            DependencyObject parent = element.Parent;

            Panel panel = parent as Panel;
            if (panel != null)
            {
                panel.Children.Remove(element);
                return;
            }

            ContentControl contentControl = parent as ContentControl;
            if (contentControl != null)
            {
                if (contentControl.Content == element)
                {
                    contentControl.Content = null;
                }
                return;
            }

            Decorator decorator = parent as Decorator;
            if (decorator != null)
            {
                if (decorator.Child == element)
                {
                    decorator.Child = null;
                }
                return;
            }

            ItemsControl itemsControl = parent as ItemsControl;
            if (itemsControl != null)
            {
                itemsControl.Items.Remove(element);
            }
        }

        /// <summary>
        /// The cross sum (Quersumme) of the digits in text; other characters count nothing.
        /// </summary>
        public static int CalculateQuerySumme(string text)
        {
            int sum = 0;
            foreach (char c in text)
            {
                if (char.IsDigit(c))
                {
                    sum += (int)char.GetNumericValue(c);
                }
            }
            return sum;
        }

        /// <summary>
        /// True when text is a GUID in one of the formats Guid.TryParse reads.
        /// </summary>
        public static bool IsGUID(string text)
        {
            System.Guid guid;
            return System.Guid.TryParse(text, out guid);
        }

        /// <summary>
        /// Width of the primary screen in device-independent pixels.
        /// </summary>
        public static double GetScreenWidth()
        {
            return SystemParameters.PrimaryScreenWidth;
        }

        /// <summary>
        /// Height of the primary screen in device-independent pixels.
        /// </summary>
        public static double GetScreenHeight()
        {
            return SystemParameters.PrimaryScreenHeight;
        }
    }
}
