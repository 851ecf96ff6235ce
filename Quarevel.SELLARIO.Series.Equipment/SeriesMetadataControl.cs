using System.Windows.Controls;
using System.Windows.Markup;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Panel after the editor that shows when the page's selected item was created and last
    /// modified (the IBaseMetadata of SelectedItem in the page context).
    /// </summary>
    public class SeriesMetadataControl : SeriesControlBase
    {
        private static ControlTemplate _template;

        public SeriesMetadataControl()
        {
            if (_template == null)
            {
                _template = (ControlTemplate)XamlReader.Parse(
                    "<ControlTemplate xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' TargetType='Control'>" +
                    "<StackPanel Margin='5'>" +
                    "<TextBlock Text='Created' FontWeight='Bold' />" +
                    "<TextBlock Text='{Binding SelectedItem.CreatedAt}' />" +
                    "<TextBlock Text='Modified' FontWeight='Bold' />" +
                    "<TextBlock Text='{Binding SelectedItem.ModifiedAt}' />" +
                    "</StackPanel></ControlTemplate>");
            }
            Template = _template;
        }
    }
}
