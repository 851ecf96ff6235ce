using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Help
{
    /// <summary>
    /// Start page of the help: the three overview columns of the SeriesHelpContext it inherits and
    /// the articles of a chosen category, role, type, topic or subject; picking an article opens
    /// its SeriesHelpDetail.
    /// </summary>
    public class SeriesHelpOverview : SeriesControlBase
    {
        private static ControlTemplate _template;

        public SeriesHelpOverview()
        {
            if (_template == null)
            {
                string column = "<ListBox Grid.Column='{0}' Margin='0,0,10,0' ItemsSource='{{Binding OnlineHelpItems{1}}}' SelectedItem='{{Binding SelectedOnlineHelp{1}}}' DisplayMemberPath='Title' />";
                // One tab per filter of the context: its picker, then the chosen value's articles
                // in two columns (e.g. CategoryItems, SelectedCategory, CategoryHelpItems1/2).
                string filter = "<TabItem Header='{0}'><DockPanel>" +
                    "<ComboBox DockPanel.Dock='Top' Margin='0,0,0,10' ItemsSource='{{Binding {1}}}' SelectedItem='{{Binding {2}}}' />" +
                    "<Grid><Grid.ColumnDefinitions><ColumnDefinition /><ColumnDefinition /></Grid.ColumnDefinitions>" +
                    "<ListBox Grid.Column='0' Margin='0,0,10,0' ItemsSource='{{Binding {3}HelpItems1}}' SelectedItem='{{Binding Selected{3}HelpItem1}}' DisplayMemberPath='Title' />" +
                    "<ListBox Grid.Column='1' Margin='0,0,10,0' ItemsSource='{{Binding {3}HelpItems2}}' SelectedItem='{{Binding Selected{3}HelpItem2}}' DisplayMemberPath='Title' />" +
                    "</Grid></DockPanel></TabItem>";
                _template = SeriesControlTemplates.Build("Control",
                    "<DockPanel Margin='65,25,35,25'>" +
                    "<TextBlock DockPanel.Dock='Top' Text='Help' FontSize='24' Margin='0,0,0,10' />" +
                    "<TabControl><TabItem Header='Overview'>" +
                    "<Grid><Grid.ColumnDefinitions><ColumnDefinition /><ColumnDefinition /><ColumnDefinition /></Grid.ColumnDefinitions>" +
                    string.Format(column, 0, 1) + string.Format(column, 1, 2) + string.Format(column, 2, 3) +
                    "</Grid></TabItem>" +
                    string.Format(filter, "Categories", "CategoryItems", "SelectedCategory", "Category") +
                    string.Format(filter, "Roles", "RoleItems", "SelectedRole", "Role") +
                    string.Format(filter, "Types", "TypeItems", "SelectedTypeItem", "InformationType") +
                    string.Format(filter, "Topics", "TopicItems", "SelectedTopicItem", "Topic") +
                    string.Format(filter, "Subjects", "SubjectItems", "SelectedSubjectItem", "Subject") +
                    "</TabControl></DockPanel>");
            }
            this.Template = _template;
        }
    }
}
