/*
 * Binds a dependency property of an element to a path through a Binding that has no source, so WPF
 * resolves the path against the element's DataContext. Each overload adds one optional part, a
 * mode or a converter.
 */
using System.Windows;
using System.Windows.Data;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Binds a property of an element to a path on the element's own DataContext.
    /// </summary>
    public static class SELLARIOBinding
    {
        public static void BindPropertyThis(DependencyObject target, DependencyProperty property, string path)
        {
            // BindingMode.Default lets the target property's metadata choose between one-way and
            // two-way.
            BindPropertyThis(target, property, path, BindingMode.Default);
        }

        public static void BindPropertyThis(DependencyObject target, DependencyProperty property, string path, BindingMode mode)
        {
            Binding binding = new Binding(path);
            binding.Mode = mode;
            BindingOperations.SetBinding(target, property, binding);
        }

        public static void BindPropertyThis(DependencyObject target, DependencyProperty property, string path, IValueConverter converter)
        {
            Binding binding = new Binding(path);
            binding.Converter = converter;
            BindingOperations.SetBinding(target, property, binding);
        }
    }
}
