namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Action panel shown when a sold download is selected: its invoice and the button whose
    /// command ("ActivateDownload4CustomerNOW") the account context sends to the server.
    /// </summary>
    public class SeriesMarketplaceProductionActivateDownload4Buyer : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<StackPanel Margin='5'>" +
                "<TextBlock Text='{Binding SelectedDownload2Activate.Title}' FontWeight='Bold' Margin='3' />" +
                "<TextBlock Text='{Binding SelectedDownload2Activate.InvoiceNo}' Margin='3' />" +
                "<TextBlock Text='{Binding SelectedDownload2Activate.InvoiceDate}' Margin='3' />" +
                "<el:SeriesButton Title='activate download' SeriesButtonCommand='ActivateDownload4CustomerNOW' Margin='3' HorizontalAlignment='Left' />" +
            "</StackPanel>";

        public SeriesMarketplaceProductionActivateDownload4Buyer()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
