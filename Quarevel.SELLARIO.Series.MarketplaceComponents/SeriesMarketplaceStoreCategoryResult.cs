namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Result list of a marketplace search or category: the products of the result context in three
    /// columns; the chosen one is shown below with its price and can be put into the cart. The lists
    /// only write the choice (OneWayToSource), so a product opened before opens again when picked on
    /// a later visit.
    /// </summary>
    public class SeriesMarketplaceStoreCategoryResult : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        private const string Content =
            "<DockPanel Margin='5'>" +
                "<StackPanel DockPanel.Dock='Bottom' Orientation='Horizontal'>" +
                    "<TextBlock Text='{Binding SelectedProduct.ProductTitle}' Margin='3' FontWeight='Bold' />" +
                    "<TextBlock Text='{Binding SelectedProduct.Price}' Margin='3' />" +
                    "<TextBlock Text='net' Margin='3' /><TextBlock Text='{Binding PriceExklMwSt}' Margin='3' />" +
                    "<el:SeriesButton Title='add to card' SeriesButtonCommand='AddProductToCard' Margin='3' />" +
                "</StackPanel>" +
                "<StackPanel DockPanel.Dock='Top' Orientation='Horizontal'><TextBlock Text='Results:' Margin='3' /><TextBlock Text='{Binding ResultCount}' Margin='3' /></StackPanel>" +
                "<UniformGrid Rows='1'>" +
                    "<ListBox ItemsSource='{Binding ProductItems1}' SelectedItem='{Binding SelectedProduct1, Mode=OneWayToSource}' DisplayMemberPath='ProductTitle' />" +
                    "<ListBox ItemsSource='{Binding ProductItems2}' SelectedItem='{Binding SelectedProduct2, Mode=OneWayToSource}' DisplayMemberPath='ProductTitle' />" +
                    "<ListBox ItemsSource='{Binding ProductItems3}' SelectedItem='{Binding SelectedProduct3, Mode=OneWayToSource}' DisplayMemberPath='ProductTitle' />" +
                "</UniformGrid>" +
            "</DockPanel>";

        public SeriesMarketplaceStoreCategoryResult()
        {
            Template = Quarevel.SELLARIO.Series.Controls.Base.SeriesControlTemplates.Build("Control", Content);
        }
    }
}
