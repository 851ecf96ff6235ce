namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Start screen of marketplace support: one button per support level; the account context
    /// answers their commands ("#StartSupportRequest", "#Start2LevelSupport", "#Start3LevelSupport").
    /// </summary>
    public class SeriesMarketplaceStartSupport : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<StackPanel Margin='5'>" +
                "<TextBlock Text='Marketplace Support' FontWeight='Bold' Margin='3' />" +
                "<el:SeriesButton Title='support request' SeriesButtonCommand='#StartSupportRequest' Margin='3' HorizontalAlignment='Left' />" +
                "<el:SeriesButton Title='second level support' SeriesButtonCommand='#Start2LevelSupport' Margin='3' HorizontalAlignment='Left' />" +
                "<el:SeriesButton Title='third level support' SeriesButtonCommand='#Start3LevelSupport' Margin='3' HorizontalAlignment='Left' />" +
            "</StackPanel>";

        public SeriesMarketplaceStartSupport()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
