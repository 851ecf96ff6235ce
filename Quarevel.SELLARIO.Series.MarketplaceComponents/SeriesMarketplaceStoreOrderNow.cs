/*
 * Builds the checkout form from an inline markup string. Every binding in it resolves against the
 * result context that the constructor receives. The address, the payment choices and the total are
 * read from that context. The two buttons only name commands, which the context then answers.
 */
namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Order form shown in the center while a cart is checked out: the invoice address taken from
    /// the online account, the payment method, the total and the buttons whose commands the result
    /// context answers (the purchase itself is the server's).
    /// </summary>
    public class SeriesMarketplaceStoreOrderNow : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        /// <summary>
        /// The Run bindings state OneWay because Run.Text binds two-way by default. The check boxes
        /// keep the default two-way binding, so ticking one writes IsInvoicePayment or
        /// IsOnlineMoneyPayment back to the context.
        /// </summary>
        private const string Content =
            "<StackPanel Margin='5' MinWidth='250'>" +
                "<TextBlock Text='Invoice Address' FontWeight='Bold' Margin='3' />" +
                "<TextBlock Text='{Binding InvoiceAddress.Contact}' Margin='3,0' />" +
                "<TextBlock Margin='3,0'><Run Text='{Binding InvoiceAddress.Street, Mode=OneWay}' /> <Run Text='{Binding InvoiceAddress.No, Mode=OneWay}' /></TextBlock>" +
                "<TextBlock Margin='3,0'><Run Text='{Binding InvoiceAddress.Code, Mode=OneWay}' /> <Run Text='{Binding InvoiceAddress.City, Mode=OneWay}' /></TextBlock>" +
                "<TextBlock Text='{Binding InvoiceAddress.EMail}' Margin='3,0' />" +
                "<TextBlock Text='{Binding InvoiceAddress.Phone}' Margin='3,0' />" +
                "<CheckBox Content='pay by invoice' IsChecked='{Binding IsInvoicePayment}' Margin='3' />" +
                "<CheckBox Content='pay with online credit points' IsChecked='{Binding IsOnlineMoneyPayment}' Margin='3' />" +
                "<TextBlock Text='{Binding PaymentMethod}' Margin='3' />" +
                "<TextBlock Text='{Binding PaymentDate}' Margin='3' />" +
                "<TextBlock Text='{Binding Summary}' FontWeight='Bold' Margin='3' />" +
                "<StackPanel Orientation='Horizontal'>" +
                    "<el:SeriesButton Title='buy now' SeriesButtonCommand='PurchaseProducts4MarketplaceNow' Margin='3' />" +
                    "<el:SeriesButton Title='cancel' SeriesButtonCommand='CancelPurchase' Margin='3' />" +
                "</StackPanel>" +
            "</StackPanel>";

        /// <summary>
        /// Unlike the parameterless summary and detail parts, this form takes its context at
        /// construction, so it can be placed in the center without any further setup.
        /// </summary>
        public SeriesMarketplaceStoreOrderNow(SeriesMarketplaceResultContext context)
        {
            DataContext = context;
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
