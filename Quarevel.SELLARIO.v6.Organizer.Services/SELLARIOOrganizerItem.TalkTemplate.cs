using System.Windows;
using System.Windows.Markup;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem
    {
        /// <summary>
        /// The list template of a conversation's messages and a journal's entries: title and time of
        /// the entry above its text.
        /// </summary>
        public static DataTemplate GetTalkDataTemplate()
        {
            string template = "<DataTemplate " +
                " xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' " +
                " xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>" +
                "<StackPanel Margin='5,2,5,3'>" +
                    "<DockPanel>" +
                        "<TextBlock Text='{Binding Path=CreatedAt}' Opacity='0.7' DockPanel.Dock='Right' Margin='10,0,0,0'/>" +
                        "<TextBlock Text='{Binding Path=Title}' FontWeight='Bold'/>" +
                    "</DockPanel>" +
                    "<TextBlock Text='{Binding Path=Description}' TextWrapping='Wrap'/>" +
                "</StackPanel>" +
                "</DataTemplate>";
            return (DataTemplate)XamlReader.Parse(template);
        }
    }
}
