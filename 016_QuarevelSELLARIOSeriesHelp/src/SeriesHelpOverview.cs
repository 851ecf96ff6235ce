using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Help
{
    /// <summary>
    /// Start page of the help: the three overview columns of the SeriesHelpContext it inherits;
    /// picking an article opens its SeriesHelpDetail.
    /// </summary>
    public class SeriesHelpOverview : SeriesControlBase
    {
        private static ControlTemplate _template;

        public SeriesHelpOverview()
        {
            if (_template == null)
            {
                string column = "<ListBox Grid.Column='{0}' Margin='0,0,10,0' ItemsSource='{{Binding OnlineHelpItems{1}}}' SelectedItem='{{Binding SelectedOnlineHelp{1}}}' DisplayMemberPath='Title' />";
                _template = SeriesControlTemplates.Build("Control",
                    "<DockPanel Margin='65,25,35,25'>" +
                    "<TextBlock DockPanel.Dock='Top' Text='Help' FontSize='24' Margin='0,0,0,10' />" +
                    "<Grid><Grid.ColumnDefinitions><ColumnDefinition /><ColumnDefinition /><ColumnDefinition /></Grid.ColumnDefinitions>" +
                    string.Format(column, 0, 1) + string.Format(column, 1, 2) + string.Format(column, 2, 3) +
                    "</Grid></DockPanel>");
            }
            this.Template = _template;
        }
    }
}
