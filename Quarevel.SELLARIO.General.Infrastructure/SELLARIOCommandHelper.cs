/*
 * Shared WPF routed commands, each named by its own string and owned by UserControl, so XAML and
 * code can bind to one common instance per command.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    using System.Windows.Input;
    using System.Windows.Controls;

    public static class SELLARIOCommandHelper
    {
        /// <summary>
        /// These are plain static fields, not readonly. Routing matches commands by instance, so
        /// reassigning one would detach any CommandBindings and input bindings made to the earlier
        /// object.
        /// </summary>
        public static RoutedCommand OK = new RoutedCommand("OK", typeof(UserControl));
        public static RoutedCommand Cancel = new RoutedCommand("Cancel", typeof(UserControl));
        public static RoutedCommand Close = new RoutedCommand("Close", typeof(UserControl));
        public static RoutedCommand Choose = new RoutedCommand("Choose", typeof(UserControl));
        public static RoutedCommand LogIn = new RoutedCommand("LogIn", typeof(UserControl));
        public static RoutedCommand Add = new RoutedCommand("Add", typeof(UserControl));
        public static RoutedCommand Save = new RoutedCommand("Save", typeof(UserControl));
        public static RoutedCommand Delete = new RoutedCommand("Delete", typeof(UserControl));
        public static RoutedCommand Show = new RoutedCommand("Show", typeof(UserControl));
        public static RoutedCommand Exit = new RoutedCommand("Exit", typeof(UserControl));
        public static RoutedCommand Min = new RoutedCommand("Min", typeof(UserControl));
        public static RoutedCommand Max = new RoutedCommand("Max", typeof(UserControl));
        public static RoutedCommand Options = new RoutedCommand("Options", typeof(UserControl));
        public static RoutedCommand Command = new RoutedCommand("Command", typeof(UserControl));
    }
}
