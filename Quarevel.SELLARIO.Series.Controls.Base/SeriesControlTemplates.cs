using System.Windows.Controls;
using System.Windows.Markup;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Builds the control templates that the series controls without a theme style carry in code.
    /// The markup may use the prefixes base, el, edit and list for the namespaces Series.Controls.Base,
    /// .Elementary, .Edit and .List.
    /// </summary>
    internal static class SeriesControlTemplates
    {
        internal static ControlTemplate Build(string targetType, string content)
        {
            string assembly = typeof(SeriesControlTemplates).Assembly.GetName().Name;
            string xaml =
                "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation'" +
                " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'" +
                " xmlns:base='clr-namespace:Quarevel.SELLARIO.Series.Controls.Base;assembly=" + assembly + "'" +
                " xmlns:el='clr-namespace:Quarevel.SELLARIO.Series.Controls.Elementary;assembly=" + assembly + "'" +
                " xmlns:edit='clr-namespace:Quarevel.SELLARIO.Series.Controls.Edit;assembly=" + assembly + "'" +
                " xmlns:list='clr-namespace:Quarevel.SELLARIO.Series.Controls.List;assembly=" + assembly + "'" +
                " TargetType='{x:Type " + targetType + "}'>" +
                content +
                "</ControlTemplate>";

            return (ControlTemplate)XamlReader.Parse(xaml);
        }
    }
}
