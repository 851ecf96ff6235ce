using System.Collections.Generic;
using System.ComponentModel;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// The shared cart: the invoice the cart entries belong to and the entries themselves. Nothing
    /// here buys or pays; the cart is sent to the server by the result context. Also the solutions
    /// started on the production page.
    /// </summary>
    public partial class SeriesMarketplaceSingle : INotifyPropertyChanged
    {
        private MBSv6OnlineBill _Invoice;
        private List<MBSv6OnlineCardEntry> _CardEntries = new List<MBSv6OnlineCardEntry>();
        private List<MBSv6MPSolution> _Solutions = new List<MBSv6MPSolution>();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Created on the first entry put into the cart; every entry carries its GUID.
        /// </summary>
        public MBSv6OnlineBill Invoice
        {
            get { return _Invoice; }
            set
            {
                _Invoice = value;
                NotifyPropertyChanged("Invoice");
            }
        }

        public List<MBSv6OnlineCardEntry> CardEntries
        {
            get { return _CardEntries; }
        }

        /// <summary>
        /// The solutions the seller started on the production page in this session; every new
        /// production context lists them (no marketplace service lists a seller's solutions).
        /// </summary>
        public List<MBSv6MPSolution> Solutions
        {
            get { return _Solutions; }
        }

        /// <summary>
        /// Puts one entry into the cart and tells the listeners (the account picker shows the count
        /// and the total).
        /// </summary>
        public void SetCardEntry(MBSv6OnlineCardEntry entry)
        {
            _CardEntries.Add(entry);
            NotifyPropertyChanged("CardItems");
        }

        /// <summary>
        /// Asks the online service for the account of the current user in the current mandant and
        /// keeps it in OnlineAccount; stays null when the service has none.
        /// </summary>
        public MBSv6OnlineAccount CheckOnlineAccount()
        {
            if (OnlineAccount == null)
            {
                OnlineAccount = SeriesOnlineHelper.WebProxy().GetOnlineAccountByParameter(GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.Domain);
            }
            return OnlineAccount;
        }

        /// <summary>
        /// A new standard page for the marketplace screens on every call (one element cannot sit in
        /// two parents); the callers set its margin, header and parts.
        /// </summary>
        public SeriesPageLayoutBase GetStandardPageLayout()
        {
            SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
            layout.PageType = SeriesPageType.Standard;
            return layout;
        }

        /// <summary>
        /// XAML of one cart line: position, article, count, price and sum of an MBSv6OnlineCardEntry.
        /// </summary>
        public string GetCardItemTemplate()
        {
            return "" +
                "<DataTemplate>" +
                    "<Grid>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                        "</Grid.ColumnDefinitions>" +
                        "<TextBlock Grid.Column='0' Text='{Binding CardPosition}' Margin='3' FontWeight='Bold' />" +
                        "<TextBlock Grid.Column='1' Text='{Binding CardArticle}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='2' Text='{Binding ArticleCount}' Margin='3' />" +
                        "<TextBlock Grid.Column='3' Text='{Binding ArticlePrice}' Margin='3' />" +
                        "<TextBlock Grid.Column='4' Text='{Binding Sum}' Margin='3' FontWeight='Bold' />" +
                    "</Grid>" +
                "</DataTemplate>";
        }

        private void NotifyPropertyChanged(string info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
    }
}
