namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Detail part of the product page: title, description and price of the selected product of the
    /// result context, and the button that puts it into the cart.
    /// </summary>
    public class SeriesMarketplaceStoreProductDetails : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<StackPanel Margin='5'>" +
                "<TextBlock Text='{Binding SelectedProduct.ProductTitle}' FontWeight='Bold' Margin='3' />" +
                "<TextBlock Text='{Binding SelectedProduct.ProductDescription}' TextWrapping='Wrap' Margin='3' />" +
                "<TextBlock Text='{Binding SelectedProduct.Price}' Margin='3' />" +
                "<TextBlock Text='net' Margin='3' /><TextBlock Text='{Binding PriceExklMwSt}' Margin='3' />" +
                "<el:SeriesButton Title='add to card' SeriesButtonCommand='AddProductToCard' Margin='3' HorizontalAlignment='Left' />" +
            "</StackPanel>";

        public SeriesMarketplaceStoreProductDetails()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
