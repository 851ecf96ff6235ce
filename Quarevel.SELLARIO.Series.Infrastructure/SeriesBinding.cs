/*
 * Helpers that replace whatever binding a dependency property has with a new path binding, and
 * that push a bound target value back to its source. The three BindingPropertyThis overloads
 * follow the same sequence: clear any existing binding, build a Binding from the path, set it, and
 * return it, or return null when nothing was set. ValidateBindingValues works on the
 * BindingExpression that such a call leaves on an element.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class SeriesBinding
    {
        /// <summary>
        /// Always binds TwoWay. No Source is set, so the path is resolved against the target's
        /// DataContext. A null target returns null and changes nothing.
        /// </summary>
        public static Binding BindingPropertyThis(this DependencyObject dependencyObject, DependencyProperty dependencyProperty, string bindingPath)
        {
            Binding binding = null;

            if (dependencyObject != null)
            {
                // Clearing first means an already bound property gets the new binding in place of
                // its old one, not beside it.
                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty))
                {
                    BindingOperations.ClearBinding(dependencyObject, dependencyProperty);
                }

                // Checked again after the clear, so a binding is only set when the property
                // carries none.
                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty) == false)
                {
                    // Any exception from building or setting the binding is swallowed, and the
                    // method then returns null instead of throwing.
                    try
                    {
                        Binding bd = new Binding(bindingPath);
                        bd.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(dependencyObject, dependencyProperty, bd);
                        binding = bd;
                    }
                    catch { };
                }
            }

            return(binding);
        }

        /// <summary>
        /// Same sequence as the first overload, with the converter attached; a null converter
        /// leaves the value unconverted.
        /// </summary>
        public static Binding BindingPropertyThis(this DependencyObject dependencyObject, DependencyProperty dependencyProperty, string bindingPath, IValueConverter converter)
        {
            Binding binding = null;

            if (dependencyObject != null)
            {
                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty))
                {
                    BindingOperations.ClearBinding(dependencyObject, dependencyProperty);
                }

                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty) == false)
                {
                    try
                    {
                        Binding bd = new Binding(bindingPath);
                        bd.Converter = converter;
                        bd.Mode = BindingMode.TwoWay;
                        BindingOperations.SetBinding(dependencyObject, dependencyProperty, bd);
                        binding = bd;
                    }
                    catch { };
                }
            }

            return (binding);
        }

        /// <summary>
        /// Same sequence, but the caller picks the mode. For example, BindingMode.OneWay gives a
        /// binding that never writes back, unlike the TwoWay used by the other overloads.
        /// </summary>
        public static Binding BindingPropertyThis(this DependencyObject dependencyObject, DependencyProperty dependencyProperty, string bindingPath, BindingMode mode)
        {
            Binding binding = null;

            if (dependencyObject != null)
            {
                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty))
                {
                    BindingOperations.ClearBinding(dependencyObject, dependencyProperty);
                }

                if (BindingOperations.IsDataBound(dependencyObject, dependencyProperty) == false)
                {
                    try
                    {
                        Binding bd = new Binding(bindingPath);
                        bd.Mode = mode;
                        BindingOperations.SetBinding(dependencyObject, dependencyProperty, bd);
                        binding = bd;
                    }
                    catch { };
                }
            }

            return (binding);
        }

        /// <summary>
        /// Writes the element's current value for dp to its bound source through UpdateSource. When
        /// dp has no binding nothing happens, and any exception raised by the update is swallowed.
        /// </summary>
        public static void ValidateBindingValues(FrameworkElement fe, DependencyProperty dp)
        {
            BindingExpression binding = fe.GetBindingExpression(dp);

            if (binding != null)
            {
                try
                {
                    binding.UpdateSource();
                }
                catch { }
            }
        }
    }
}
