using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Control templates of the marketplace screens that are written in code: the XAML of the
    /// template's content, with "s:" for the series controls (SeriesButton sends its
    /// SeriesButtonCommand to the contexts). Each template is parsed once.
    /// </summary>
    public static class SeriesMarketplaceTemplate
    {
        private static Dictionary<string, ControlTemplate> _Templates = new Dictionary<string, ControlTemplate>();

        public static ControlTemplate Get(string content)
        {
            ControlTemplate template;
            if (!_Templates.TryGetValue(content, out template))
            {
                template = (ControlTemplate)XamlReader.Parse(
                    "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' " +
                    "xmlns:s='clr-namespace:Quarevel.SELLARIO.Series.Controls.Elementary;assembly=Quarevel.SELLARIO.Series.Infrastructure' " +
                    "TargetType='Control'>" + content + "</ControlTemplate>");
                _Templates.Add(content, template);
            }
            return template;
        }
    }
}
