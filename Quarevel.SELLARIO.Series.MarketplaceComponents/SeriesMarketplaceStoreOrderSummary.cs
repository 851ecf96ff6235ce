namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Order summary beside the cart: payment method, payment date and total of the result context.
    /// </summary>
    public class SeriesMarketplaceStoreOrderSummary : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<StackPanel Margin='5'>" +
                "<TextBlock Text='Order Summary' FontWeight='Bold' Margin='3' />" +
                "<TextBlock Text='{Binding PaymentMethod}' Margin='3' />" +
                "<TextBlock Text='{Binding PaymentDate}' Margin='3' />" +
                "<TextBlock Text='{Binding Summary}' FontWeight='Bold' Margin='3' />" +
            "</StackPanel>";

        public SeriesMarketplaceStoreOrderSummary()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
