using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.General.Controls;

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

        /// <summary>
        /// Animates the width to the given value in 400 ms with the easing of SELLARIOElasticAnimation,
        /// starting after delay milliseconds.
        /// </summary>
        public static void DoWidthAnimation(this FrameworkElement element, double to, SELLARIOEasingType easing, bool autoReverse = false, int delay = 0)
        {
            Animate(element, FrameworkElement.WidthProperty, element.ActualWidth, to, 400, delay, autoReverse, SELLARIOElasticAnimation.SELLARIOGetEasing(easing));
        }

        /// <summary>
        /// Animates the width to the given value in the given milliseconds.
        /// </summary>
        public static void DoWidthAnimation(this FrameworkElement element, double to, int milliseconds)
        {
            Animate(element, FrameworkElement.WidthProperty, element.ActualWidth, to, milliseconds, 0, false, null);
        }

        public static void DoHeightAnimation(this FrameworkElement element, double to, SELLARIOEasingType easing, bool autoReverse = false, int delay = 0)
        {
            Animate(element, FrameworkElement.HeightProperty, element.ActualHeight, to, 400, delay, autoReverse, SELLARIOElasticAnimation.SELLARIOGetEasing(easing));
        }

        public static void DoHeightAnimation(this FrameworkElement element, double to, int milliseconds)
        {
            Animate(element, FrameworkElement.HeightProperty, element.ActualHeight, to, milliseconds, 0, false, null);
        }

        /// <summary>
        /// Fades the element to the given opacity in the given milliseconds (750 by default).
        /// </summary>
        public static void DoOpacityAnimation(this UIElement element, double to, int milliseconds = 750)
        {
            Animate(element, UIElement.OpacityProperty, element.Opacity, to, milliseconds, 0, false, null);
        }

        /// <summary>
        /// Fades the element to the given opacity in the given milliseconds, starting after delay milliseconds.
        /// </summary>
        public static void DoOpacityAnimationByMilliseconds(this UIElement element, double to, int milliseconds, int delay = 0)
        {
            Animate(element, UIElement.OpacityProperty, element.Opacity, to, milliseconds, delay, false, null);
        }

        /// <summary>
        /// Moves the top margin (top) or else the left margin from one value to the other in the given
        /// milliseconds, played at the given speed ratio.
        /// </summary>
        public static void DoMarginAnimation(this FrameworkElement element, double from, double to, double speedRatio, int milliseconds, bool autoReverse, bool top)
        {
            Thickness start = element.Margin;
            Thickness end = element.Margin;
            if (top)
            {
                start.Top = from;
                end.Top = to;
            }
            else
            {
                start.Left = from;
                end.Left = to;
            }
            ThicknessAnimation animation = new ThicknessAnimation(start, end, new Duration(TimeSpan.FromMilliseconds(milliseconds)));
            animation.SpeedRatio = speedRatio;
            animation.AutoReverse = autoReverse;
            element.BeginAnimation(FrameworkElement.MarginProperty, animation);
        }

        /// <summary>
        /// Moves the window's top edge to the given value in 300 ms.
        /// </summary>
        public static void DoTopAnimation(this Window window, double top)
        {
            Animate(window, Window.TopProperty, window.Top, top, 300, 0, false, null);
        }

        /// <summary>
        /// Moves the window's left edge to the given value in 300 ms.
        /// </summary>
        public static void DoLeftAnimation(this Window window, double left)
        {
            Animate(window, Window.LeftProperty, window.Left, left, 300, 0, false, null);
        }

        /// <summary>
        /// Animates the window's width and height in 300 ms; both start together after delay milliseconds.
        /// </summary>
        public static void DoSizeAnimation(this Window window, double width, double height, double delay)
        {
            Animate(window, FrameworkElement.WidthProperty, window.ActualWidth, width, 300, (int)delay, false, null);
            Animate(window, FrameworkElement.HeightProperty, window.ActualHeight, height, 300, (int)delay, false, null);
        }

        private static void Animate(UIElement element, DependencyProperty property, double from, double to, int milliseconds, int delay, bool autoReverse, IEasingFunction easing)
        {
            DoubleAnimation animation = new DoubleAnimation(to, new Duration(TimeSpan.FromMilliseconds(milliseconds)));
            if (!double.IsNaN(from))
            {
                animation.From = from;
            }
            animation.BeginTime = TimeSpan.FromMilliseconds(delay);
            animation.AutoReverse = autoReverse;
            animation.EasingFunction = easing;
            element.BeginAnimation(property, animation);
        }
    }
}
