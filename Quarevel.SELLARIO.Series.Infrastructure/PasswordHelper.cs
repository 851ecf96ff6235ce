/*
 * Lets a WPF `PasswordBox`'s password take part in data binding through an attached `Password`
 * property. Setting `Attach` to true subscribes to the box's `PasswordChanged` event. Typing then
 * copies the box's text into the attached property while the private `IsUpdating` flag is set. A
 * change that comes from a binding runs the other way and writes into the box, but only when that
 * flag is clear, so the box's own edits are not written back into it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class PasswordHelper
    {
        /// <summary>
        /// The default is an empty string. Every change, whether from a binding or from
        /// `PasswordChanged`, passes through `OnPasswordPropertyChanged`.
        /// </summary>
        public static readonly DependencyProperty PasswordProperty = 
            DependencyProperty.RegisterAttached("Password", typeof(string), typeof(PasswordHelper), new FrameworkPropertyMetadata(string.Empty, OnPasswordPropertyChanged));
        public static readonly DependencyProperty AttachProperty = 
            DependencyProperty.RegisterAttached("Attach", typeof(bool), typeof(PasswordHelper), new PropertyMetadata(false, Attach));

        /// <summary>
        /// A per-box flag that is true only while `PasswordChanged` is pushing the box's own text
        /// into the attached `Password` property.
        /// </summary>
        private static readonly DependencyProperty IsUpdatingProperty = 
            DependencyProperty.RegisterAttached("IsUpdating", typeof(bool), typeof(PasswordHelper));

        public static void SetAttach(DependencyObject dp, bool value)
        {
            dp.SetValue(AttachProperty, value);
        }

        public static bool GetAttach(DependencyObject dp)
        {
            return (bool)dp.GetValue(AttachProperty);
        }

        public static string GetPassword(DependencyObject dp)
        {
            return (string)dp.GetValue(PasswordProperty);
        }

        public static void SetPassword(DependencyObject dp, string value)
        {
            dp.SetValue(PasswordProperty, value);
        }

        private static bool GetIsUpdating(DependencyObject dp)
        {
            return (bool)dp.GetValue(IsUpdatingProperty);
        }

        private static void SetIsUpdating(DependencyObject dp, bool value)
        {
            dp.SetValue(IsUpdatingProperty, value);
        }

        /// <summary>
        /// The handler is removed before the write and added again afterwards, so assigning
        /// `passwordBox.Password` cannot re-enter `PasswordChanged`. When `IsUpdating` is set, the
        /// change came from the box itself and the write is skipped.
        /// </summary>
        private static void OnPasswordPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            passwordBox.PasswordChanged -= PasswordChanged;

            if (!GetIsUpdating(passwordBox))
            {
                passwordBox.Password = (string)e.NewValue;
            }
            passwordBox.PasswordChanged += PasswordChanged;
        }

        /// <summary>
        /// Pairs the old and new values so a box ends with a single subscription from this path:
        /// true to false removes it and false to true adds it. Targets that are not a `PasswordBox`
        /// are ignored.
        /// </summary>
        private static void Attach(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;

            if (passwordBox == null)

                return;

            if ((bool)e.OldValue)
            {
                passwordBox.PasswordChanged -= PasswordChanged;
            }

            if ((bool)e.NewValue)
            {
                passwordBox.PasswordChanged += PasswordChanged;
            }
        }

        /// <summary>
        /// `SetPassword` runs the change callback synchronously inside this call. Setting
        /// `IsUpdating` around it makes that callback leave the box's text untouched.
        /// </summary>
        private static void PasswordChanged(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = sender as PasswordBox;
            SetIsUpdating(passwordBox, true);
            SetPassword(passwordBox, passwordBox.Password);
            SetIsUpdating(passwordBox, false);
        }
    }
}
