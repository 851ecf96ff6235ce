namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Related part of the cart page: the counts of the cart lines can be changed here, and
    /// "recalculate" has the result context sum them up again.
    /// </summary>
    public class SeriesMarketplaceStoreCard : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<DockPanel Margin='5'>" +
                "<el:SeriesButton DockPanel.Dock='Bottom' Title='recalculate' SeriesButtonCommand='SaveChangesOnCard' Margin='3' HorizontalAlignment='Left' />" +
                "<ItemsControl ItemsSource='{Binding CardEntryItems}'>" +
                    "<ItemsControl.ItemTemplate><DataTemplate>" +
                        "<StackPanel Orientation='Horizontal'>" +
                            "<TextBlock Text='{Binding CardArticle}' Margin='3' MinWidth='150' />" +
                            "<TextBox Text='{Binding ArticleCount}' Margin='3' MinWidth='40' />" +
                            "<TextBlock Text='{Binding Sum}' Margin='3' />" +
                        "</StackPanel>" +
                    "</DataTemplate></ItemsControl.ItemTemplate>" +
                "</ItemsControl>" +
            "</DockPanel>";

        public SeriesMarketplaceStoreCard()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
