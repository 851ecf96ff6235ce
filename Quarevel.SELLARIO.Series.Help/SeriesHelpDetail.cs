/*
 * Help article view whose look comes from a control template parsed once from XAML text and shared
 * by all instances. Its bindings resolve against the data context: they show the selected
 * article's title and description, and a pick in the related list writes back to
 * SelectedRelatedOnlineHelp.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Help
{
    /// <summary>
    /// Shows the help article selected in the SeriesHelpContext it inherits (HelpGUID names it),
    /// with the related articles of its topic to pick the next one from.
    /// </summary>
    public class SeriesHelpDetail : SeriesControlBase
    {
        /// <summary>
        /// Static, so the XAML is parsed only on the first construction and every later instance
        /// reuses the same template object.
        /// </summary>
        private static ControlTemplate _template;

        /// <summary>
        /// Defaults to Guid.Empty; this class only stores the value and does not act on it.
        /// </summary>
        public static readonly DependencyProperty HelpGUIDProperty =
            DependencyProperty.Register("HelpGUID", typeof(Guid), typeof(SeriesHelpDetail), new UIPropertyMetadata(Guid.Empty));

        public SeriesHelpDetail()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<DockPanel>" +
                    "<TextBlock DockPanel.Dock='Top' Text='{Binding SelectedOnlineHelp.Title}' FontSize='24' TextWrapping='Wrap' />" +
                    "<StackPanel DockPanel.Dock='Right' Width='220' Margin='20,0,0,0'>" +
                    "<TextBlock Text='Related' FontWeight='Bold' />" +
                    "<ListBox ItemsSource='{Binding RelatedOnlineHelpItems}' SelectedItem='{Binding SelectedRelatedOnlineHelp}' DisplayMemberPath='Title' />" +
                    "</StackPanel>" +
                    "<ScrollViewer VerticalScrollBarVisibility='Auto'><TextBlock Text='{Binding SelectedOnlineHelp.Description}' TextWrapping='Wrap' /></ScrollViewer>" +
                    "</DockPanel>");
            }
            // Assigned after the null check, so the first instance gets the freshly built template
            // as well.
            this.Template = _template;
        }

        public Guid HelpGUID
        {
            get { return (Guid)GetValue(HelpGUIDProperty); }
            set { SetValue(HelpGUIDProperty, value); }
        }
    }
}
