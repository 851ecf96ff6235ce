using System.Globalization;
using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Tree look-ups and text measuring for the general controls.
    /// </summary>
    public static class SELLARIOGeneralHelper
    {
        /// <summary>
        /// Walks up from child (not counting child itself) and returns the first parent of type T, or
        /// null when there is none.
        /// </summary>
        public static T TryFindParent<T>(DependencyObject child) where T : class
        {
            DependencyObject parent = GetParentObject(child);
            while (parent != null)
            {
                T found = parent as T;
                if (found != null)
                {
                    return found;
                }
                parent = GetParentObject(parent);
            }
            return null;
        }

        /// <summary>
        /// Walks up from child and returns the first parent that is an ISelectableContainer, or null.
        /// </summary>
        public static ISelectableContainer TryFindSelectableContainer(DependencyObject child)
        {
            return TryFindParent<ISelectableContainer>(child);
        }

        /// <summary>
        /// Width in device-independent pixels that text takes in the given font family and size.
        /// </summary>
        public static double CalculateWidth(string text, string fontFamily, double fontSize)
        {
            FormattedText formatted = new FormattedText(
                text ?? string.Empty,
                CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(fontFamily),
                fontSize,
                Brushes.Black);
            return formatted.WidthIncludingTrailingWhitespace;
        }

        /// <summary>
        /// The logical parent, else the visual one, so the walk also leaves a popup for the
        /// element that owns it and climbs out of control templates.
        /// </summary>
        private static DependencyObject GetParentObject(DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }
            FrameworkElement element = child as FrameworkElement;
            if (element != null && element.Parent != null)
            {
                return element.Parent;
            }
            if (child is Visual)
            {
                return VisualTreeHelper.GetParent(child);
            }
            return null;
        }
    }
}
