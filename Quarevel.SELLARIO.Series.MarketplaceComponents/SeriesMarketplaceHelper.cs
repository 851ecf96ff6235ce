/*
 * Builds the marketplace pages of the WPF client in code. Most Display methods first make sure an
 * online account is known, then find or create a context for the frame, give it the account and
 * assemble a SeriesPageLayoutBase from marketplace controls before placing it in the master page.
 * The account is shared through the SeriesMarketplaceSingle.ME singleton.
 * CheckOnlineAccountDisplayCreation fills it from the web service, or opens the create-account
 * form when the service has none. Lists are tied to context properties by name strings and draw
 * their items with the XAML template strings built here. DisplayMarketplaceEntry maps command
 * names to the page builders, and BuildList turns MBSv6RelatedList descriptions into collapsible
 * related lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.Series.SecurityServices;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Equipment;
using SELLARIOBaseObject = Quarevel.SELLARIO.General.Infrastructure.SELLARIOBaseObject;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public static class SeriesMarketplaceHelper
    {
        #region Templates

        /// <summary>
        /// Case labels for BuildList's ListType switch. A switch on a string compares ordinally, so
        /// an argument matches only if it is equal to one of these values character for character.
        /// </summary>
        const string ListView = "LIstView";
        const string Wrapping = "Wrapping";
        
        /// <summary>
        /// Returns the XAML of one invoice row: four bold labels, each followed by its bound value.
        /// Labels take Auto width, and the value columns share what is left at 2:3:5:1. For
        /// example, 1100 pixels left over give 200 to the number, 300 to the date, 500 to the text
        /// and 100 to the summary. Every TextBlock trims with an ellipsis rather than wrapping. The
        /// binding names must be properties of the list items.
        /// </summary>
        public static String GetSellerInvoiceTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border>" +
                        "<Grid>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                         "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='2*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='3*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='5*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                       "</Grid.ColumnDefinitions>" +
                       "<TextBlock Grid.Column='0' Grid.Row='0' Text='No: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding InvoiceNo}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='2' Grid.Row='0' Text='Date: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='3' Grid.Row='0' Text='{Binding InvoiceDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='4' Grid.Row='0' Text='Text: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='5' Grid.Row='0' Text='{Binding Process}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='6' Grid.Row='0' Text='Summary: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='7' Grid.Row='0' Text='{Binding Summary}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        /// <summary>
        /// Returns the XAML of one sales order row: date, customer and vendor as label/value pairs.
        /// The grid declares eight columns, but only the first six are filled, so the last
        /// Auto/star pair stays empty and still takes its star share of the width. The markup is
        /// the same as GetBuyerOrderTemplate's.
        /// </summary>
        public static String GetSellerSalesInformationTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border>" +
                        "<Grid Margin='3'>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                       "</Grid.ColumnDefinitions>" +
                       "<TextBlock Grid.Column='0' Grid.Row='0' Text='Date: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding OrderDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='2' Grid.Row='0' Text='Customer: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='3' Grid.Row='0' Text='{Binding Customer}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='4' Grid.Row='0' Text='Vendor: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='5' Grid.Row='0' Text='{Binding Vendor}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        /// <summary>
        /// Returns the XAML of one sold download awaiting activation: four rows of label and value,
        /// covering approval flag, approval date, invoice number and invoice date. The labels sit
        /// in an Auto column and the values fill the rest. Unlike the row templates, its labels are
        /// not bold.
        /// </summary>
        public static String GetSellerDownloadActivationTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border>" +
                        "<Grid>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                        "</Grid.ColumnDefinitions>" +
                        "<TextBlock Grid.Column='0' Grid.Row='0' Text='Approved: ' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding IsApproved}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='0' Grid.Row='1' Text='Approval Date: ' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding ApprovalDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='0' Grid.Row='2' Text='Invoice No: ' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='2' Text='{Binding InvoiceNo}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='0' Grid.Row='3' Text='Invoice Date: ' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='3' Text='{Binding InvoiceDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +

                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        /// <summary>
        /// Returns the XAML of one bought download as two label/value pairs per row. The left pair
        /// shows product title, then order date taken from InvoiceDate. The right pair shows
        /// approval date, then installation date. The border's thickness is zero on all sides, so
        /// its brush never shows.
        /// </summary>
        public static String GetBuyerDownloadInstallationTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >" +
                        "<Grid Margin='2'>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                        "</Grid.ColumnDefinitions>" +
                        "<TextBlock Grid.Column='0' Grid.Row='0' Text='Invoice Product: ' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding ProductTitle}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='0' Grid.Row='1' Text='Order-Date: ' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='1' Grid.Row='1' Text='{Binding InvoiceDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='2' Grid.Row='0' Text='Approval Date: ' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='3' Grid.Row='0' Text='{Binding ApprovalDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='2' Grid.Row='1' Text='Installation-Date: ' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='3' Grid.Row='1' Text='{Binding InstallationDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        /// <summary>
        /// Returns the XAML of one buyer order row, with date, customer and vendor. It is the same
        /// markup as the seller sales template, so a change to one does not reach the other.
        /// </summary>
        public static String GetBuyerOrderTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border>" +
                        "<Grid Margin='3'>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                            "<ColumnDefinition Width='Auto'/>" +
                            "<ColumnDefinition Width='*'/>" +
                       "</Grid.ColumnDefinitions>" +
                       "<TextBlock Grid.Column='0' Grid.Row='0' Text='Date: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding OrderDate}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='2' Grid.Row='0' Text='Customer: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='3' Grid.Row='0' Text='{Binding Customer}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='4' Grid.Row='0' Text='Vendor: ' Margin='3' FontWeight='Bold' TextTrimming='CharacterEllipsis' />" +
                       "<TextBlock Grid.Column='5' Grid.Row='0' Text='{Binding Vendor}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        /// <summary>
        /// Returns the XAML of one rating card, capped at 280 pixels wide. The rating is shown
        /// large and bold above the reason. Only the reason wraps; a rating too long for the width
        /// is cut with an ellipsis.
        /// </summary>
        public static String GetRatingTemplate()
        {
            String DataTemplate = string.Empty;
            DataTemplate = "" +
                "<DataTemplate>" +
                    "<Border MaxWidth='280'>" +
                        "<Grid Margin='3'>" +
                        "<Grid.RowDefinitions>" +
                            "<RowDefinition Height='Auto'/>" +
                            "<RowDefinition Height='Auto'/>" +
                        "</Grid.RowDefinitions>" +
                        "<Grid.ColumnDefinitions>" +
                            "<ColumnDefinition Width='*'/>" +
                        "</Grid.ColumnDefinitions>" +
                        "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Rating}' FontSize='18' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                        "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Reason}' FontSize='12' Margin='5'  TextTrimming='CharacterEllipsis' TextWrapping='Wrap' />" +
                   "</Grid>" +
                   "</Border>" +
                "</DataTemplate>";
            return DataTemplate;
        }

        #endregion

        #region "My Online Account"

        /// <summary>
        /// Shows the account control on the singleton's standard page layout. It returns false and
        /// opens the create-account flow when the web service knows no account for this user,
        /// mandant and domain. It returns true once the page is set.
        /// </summary>
        public static bool DisplayOnlineAccountView()
        { 
            // A context of another type, or none, yields null here, and a new account context then
            // takes its place.
            SeriesMarketplaceAccountContext context = SeriesHelper.GetFrameContext() as SeriesMarketplaceAccountContext;
            if (context == null)
            {
                context = new SeriesMarketplaceAccountContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                // Passes false where the buyer and production views pass true, so the frame's
                // previous context is handled differently here.
                SeriesHelper.SetFrameContext(context, false);
            }

            // The account is looked up on every call and overwrites the singleton even when null,
            // so a cached account is dropped if the lookup now finds none.
            var account = SeriesOnlineHelper.WebProxy().GetOnlineAccountByParameter(GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.Domain);
            SeriesMarketplaceSingle.ME.OnlineAccount = account;

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                // With the singleton now null, this queries the service again by user GUID alone.
                // Only if that also finds nothing does it show the create-account form; either way
                // this method reports false.
                CheckOnlineAccountDisplayCreation("CreateOnlineAccount");
                return false;
            }
            else
            {
                context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
                // Replaces whatever was selected on a reused context, so the page never opens on
                // an item from an earlier view.
                context.SelectedItem = new SELLARIOBaseObject();
                SeriesMarketplaceAccount SeriesMarketplaceAccount = new SeriesMarketplaceAccount();
                // The account is shown on a page with the marketplace header, so the buyer and
                // seller pages, the store and the cart stay one click away.
                SeriesPageLayoutBase layout_page = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
                // Thickness takes left, top, right, bottom; every marketplace page here uses the
                // same 65/15/25/15 margin.
                layout_page.Margin = new Thickness(65, 15, 25, 15);
                layout_page.Header = GetHeader();
                layout_page.List = SeriesMarketplaceAccount;
                SeriesHelper.SetContent(layout_page);
                return true;
            }
        }

        /// <summary>
        /// Builds the seller or developer page straight into the master page. It returns false when
        /// there is no master page, no frame, or no online account. The header's seller account
        /// button opens it.
        /// </summary>
        public static bool DisplaySellerView()
        { 
            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return false;
            ISeriesFrame frame = master.GetFrame();
            if (frame == null) return false;
            // Reads the frame's context through GetContext (SetContext never fills frame.Context), so
            // an account context already shown is reused and not left subscribed beside a new one.
            SeriesMarketplaceAccountContext context = frame.GetContext() as SeriesMarketplaceAccountContext;
            if (context == null)
            {
                context = new SeriesMarketplaceAccountContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                frame.SetContext(context);
            }

            // Like the online account view, this asks by user, mandant and domain, and a null
            // answer clears the singleton before the create-account flow runs.
            var account = SeriesOnlineHelper.WebProxy().GetOnlineAccountByParameter(GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.Domain);
            SeriesMarketplaceSingle.ME.OnlineAccount = account;

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                CheckOnlineAccountDisplayCreation("CreateOnlineAccount");
                return false;
            }
            else
            {
                context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
                context.SelectedItem = new SELLARIOBaseObject();
                // A fresh layout rather than the singleton's standard one, since this page carries
                // its own tab control and task bar.
                SeriesPageLayoutBase layout_page = new SeriesPageLayoutBase();
                layout_page.Margin = new Thickness(65, 15, 25, 15);
                layout_page.PageType = SeriesPageType.Custom;
                layout_page.Header = GetHeader();
                // Tabs are added in this order: developer account, agreements, credit points,
                // platform invoices, seller orders, downloads to activate.
                SeriesTabControl Tabs = new SeriesTabControl();
                Tabs.Title = "my Developer Account";
                SeriesMarketplacePersonalMyAccount SeriesMarketplacePersonalMyAccount = new SeriesMarketplacePersonalMyAccount();
                Controls.Elementary.SeriesTabPage TabDeveloper = new Controls.Elementary.SeriesTabPage();
                TabDeveloper.Title = "Developer Account";
                TabDeveloper.Content = SeriesMarketplacePersonalMyAccount;
                Tabs.Items.Add(TabDeveloper);
                SeriesMarketplacePersonalMarketplaceAgreements SeriesMarketplacePersonalMarketplaceAgreements = new SeriesMarketplacePersonalMarketplaceAgreements();
                Controls.Elementary.SeriesTabPage TabAgreement = new Controls.Elementary.SeriesTabPage();
                TabAgreement.Title = "Agreements";
                TabAgreement.Content = SeriesMarketplacePersonalMarketplaceAgreements;
                Tabs.Items.Add(TabAgreement);
                SeriesMarketplaceSaleBuyOnlineMoney SeriesMarketplaceSaleBuyOnlineMoney = new SeriesMarketplaceSaleBuyOnlineMoney();
                Controls.Elementary.SeriesTabPage TabDeposit = new Controls.Elementary.SeriesTabPage();
                TabDeposit.Title = "Buy Online Credit Points";
                TabDeposit.Content = SeriesMarketplaceSaleBuyOnlineMoney;
                Tabs.Items.Add(TabDeposit);
                SeriesListContainer Invoice = new SeriesListContainer();
                Invoice.DisplayPagingBar = false;
                Invoice.ListType = SeriesListType.ListView;
                Invoice.Title = "Invoices from the platform";
                // The binding names are plain strings resolved at run time, so they must match the
                // property names of the context that is bound. A mismatch leaves the list empty
                // rather than failing to compile.
                Invoice.ItemsSourceBinding = "InvoiceItems";
                Invoice.SelectedItemBinding = "SelectedInvoice";
                Invoice.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetSellerInvoiceTemplate());
                Controls.Elementary.SeriesTabPage TabInvoice = new Controls.Elementary.SeriesTabPage();
                TabInvoice.Title = "Platform Invoices";
                TabInvoice.Content = Invoice;
                Tabs.Items.Add(TabInvoice);
                Controls.Elementary.SeriesTabPage TabOrders = new Controls.Elementary.SeriesTabPage();
                TabOrders.Title = "my seller Orders";
                // Orders tab: the sales order list, the selected order's details as the edit part,
                // its items as the related part, and the PDF button in the search slot.
                SeriesPageLayoutBase layout_page_orders = new SeriesPageLayoutBase();
                layout_page_orders.PageLayoutType = SeriesPageLayoutType.Tab;
                // The second argument is the command name the button sends; this one and the
                // invoice PDF button below differ only in that name.
                SeriesButton openpdf = new SeriesButton("open order as pdf", "OpenOrderAsPDF");
                openpdf.Margin = new Thickness(3);
                layout_page_orders.Search = openpdf;
                SeriesListContainer SalesInformation = new SeriesListContainer();
                SalesInformation.DisplayPagingBar = false;
                SalesInformation.ListType = SeriesListType.ListView;
                // Seller orders come from OnlineSalesOrders. The buyer view binds OnlineOrders
                // instead, yet both use SelectedOrder for the selection.
                SalesInformation.ItemsSourceBinding = "OnlineSalesOrders";
                SalesInformation.SelectedItemBinding = "SelectedOrder";
                SalesInformation.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetSellerSalesInformationTemplate());
                layout_page_orders.List = SalesInformation;
                SeriesMarketplaceSalesOrderDetails OrderSummary = new SeriesMarketplaceSalesOrderDetails();
                layout_page_orders.Edit = OrderSummary;
                SeriesMarketplaceSalesOrderItems OrderItems = new SeriesMarketplaceSalesOrderItems();
                layout_page_orders.Related = OrderItems;
                TabOrders.Content = layout_page_orders;
                Tabs.Items.Add(TabOrders);
                Controls.Elementary.SeriesTabPage TabDownloads2Activision = new Controls.Elementary.SeriesTabPage();
                TabDownloads2Activision.Title = "sold downloads, to activate";
                SeriesPageLayoutBase layout_page_downloads = new SeriesPageLayoutBase();
                layout_page_downloads.PageLayoutType = SeriesPageLayoutType.Tab;
                SeriesListContainer Downloads2Activate = new SeriesListContainer();
                Downloads2Activate.DisplayPagingBar = false;
                // Downloads are laid out as wrapping cards, not as rows, to fit the multi-row
                // activation template.
                Downloads2Activate.ListType = SeriesListType.Wrapping;
                Downloads2Activate.ItemsSourceBinding = "Downloads2ActivateItems";
                Downloads2Activate.SelectedItemBinding = "SelectedDownload2Activate";
                Downloads2Activate.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetSellerDownloadActivationTemplate());
                layout_page_downloads.List = Downloads2Activate;
                TabDownloads2Activision.Content = layout_page_downloads;
                Tabs.Items.Add(TabDownloads2Activision);

                // The invoice PDF button goes on the outer page's task bar, not inside the
                // invoices tab.
                StackPanel TaskBarStack = new StackPanel();
                TaskBarStack.Orientation = Orientation.Horizontal;

                SeriesButton InvoiceOpenAsPDF = new SeriesButton("open invoice as pdf", "OpenInvoiceAsPDF");
                InvoiceOpenAsPDF.Margin = new Thickness(3);
                TaskBarStack.Children.Add(InvoiceOpenAsPDF);

                layout_page.TaskBar = TaskBarStack;
                layout_page.List = Tabs;
                // Set on the master page directly, where the buyer view goes through
                // SeriesHelper.SetContent.
                master.Content = layout_page;
                return true;
            }
        }
        
        /// <summary>
        /// Builds the buyer's account page. It looks up the account by user GUID only, unlike the
        /// seller view, which also passes the mandant and the domain. The header's buyer account
        /// button opens it.
        /// </summary>
        public static bool DisplayBuyerView()
        {
           
            // Reuses the frame's context only if it is an account context; otherwise a new one is
            // installed with true, which lets go of the old context.
            SeriesMarketplaceAccountContext context = SeriesHelper.GetFrameContext() as SeriesMarketplaceAccountContext;
            if (context == null)
            {
                context = new SeriesMarketplaceAccountContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                SeriesHelper.SetFrameContext(context, true);
            }

            var account = SeriesOnlineHelper.WebProxy().GetOnlineAccount(GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            SeriesMarketplaceSingle.ME.OnlineAccount = account;
            
            // A null account means this user has none yet; CheckOnlineAccountDisplayCreation
            // offers to create it, and the page is not built.
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                CheckOnlineAccountDisplayCreation("CreateOnlineAccount");
                return false;
            }
            else
            {
                context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
                context.SelectedItem = new SELLARIOBaseObject();
                SeriesPageLayoutBase layout_page = new SeriesPageLayoutBase();
                layout_page.PageType = SeriesPageType.Custom;
                layout_page.Margin = new Thickness(65, 15, 25, 15);
                layout_page.Header = GetHeader();
                SeriesTabControl Tabs = new SeriesTabControl();
                Tabs.Title = "my Online Account";

                SeriesMarketplacePersonalMyAccount SeriesMarketplacePersonalMyAccount = new SeriesMarketplacePersonalMyAccount();
                Controls.Elementary.SeriesTabPage TabAccount = new Controls.Elementary.SeriesTabPage();
                TabAccount.Title = "Account";
                TabAccount.Content = SeriesMarketplacePersonalMyAccount;


                

                // The wishlist tab uses the NTAB layout type, where the other tabs of this page
                // use Tab.
                SeriesPageLayoutBase layout_page_wish = new SeriesPageLayoutBase();
                layout_page_wish.PageLayoutType = SeriesPageLayoutType.NTAB;
                SeriesMarketplacePersonalMyWishlistEntryDetails WishlistDetails = new SeriesMarketplacePersonalMyWishlistEntryDetails();
                layout_page_wish.Edit = WishlistDetails;

                List<MBSv6RelatedList> RelatedListWishlist = new List<MBSv6RelatedList>();
                RelatedListWishlist.Add(new MBSv6RelatedList()
                {
                    Title = "Feature",
                    ItemsSource = "FeatureItems",
                    SelectedItem = "SelectedFeature",
                    ItemType = "feature",
                    AddType = null,
                    IsNewVisible = true,
                    IsDeleteVisible = true,
                });
                RelatedListWishlist.Add(new MBSv6RelatedList()
                {
                    Title = "Assigned Solutions",
                    ItemsSource = "AssignedSolutionItems",
                    SelectedItem = "SelectedAssignedSolution",
                    ItemType = "assignedSolution",
                    AddType = null,
                    IsNewVisible = false,
                    IsDeleteVisible = false,
                });

                // The wishlist entries are the list of the wishlist tab; the selected one is shown
                // in the details beside it.
                SeriesListContainer WishlistEntries = new SeriesListContainer();
                WishlistEntries.DisplayPagingBar = false;
                // Marked as a related list, unlike the other lists on this page.
                WishlistEntries.IsRelatedList = true;
                WishlistEntries.ListType = SeriesListType.ListView;
                WishlistEntries.Title = "my Wishlist";
                WishlistEntries.ItemsSourceBinding = "WishlistItems";
                WishlistEntries.SelectedItemBinding = "SelectedWishlist";
                // The generic template, since no wishlist template is built in this class.
                WishlistEntries.ListDataTemplate = SeriesHelper.GetStandardDataTemplate();


                Controls.Elementary.SeriesTabPage TabWishlist = new Controls.Elementary.SeriesTabPage();
                TabWishlist.Title = "Wishlist";
                layout_page_wish.List = WishlistEntries;
                TabWishlist.Content = layout_page_wish;

                SeriesMarketplacePersonalMarketplaceAgreements SeriesMarketplacePersonalMarketplaceAgreements = new SeriesMarketplacePersonalMarketplaceAgreements();
                Controls.Elementary.SeriesTabPage TabAgreement = new Controls.Elementary.SeriesTabPage();
                TabAgreement.Title = "Agreements";
                TabAgreement.Content = SeriesMarketplacePersonalMarketplaceAgreements;
               
                Controls.Elementary.SeriesTabPage TabOrders = new Controls.Elementary.SeriesTabPage();
                TabOrders.Title = "my Orders";
                SeriesPageLayoutBase layout_page_orders = new SeriesPageLayoutBase();
                layout_page_orders.PageLayoutType = SeriesPageLayoutType.Tab;
                // The list, details and items controls of this tab are the same types as on the
                // seller orders tab; only the source binding and template differ.
                SeriesListContainer SalesInformation = new SeriesListContainer();
                SalesInformation.DisplayPagingBar = false;
                SalesInformation.ListType = SeriesListType.ListView;
                SalesInformation.ItemsSourceBinding = "OnlineOrders";
                SalesInformation.SelectedItemBinding = "SelectedOrder";
                SalesInformation.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetBuyerOrderTemplate());
                layout_page_orders.List = SalesInformation;
                SeriesMarketplaceSalesOrderDetails OrderSummary = new SeriesMarketplaceSalesOrderDetails();
                layout_page_orders.Edit = OrderSummary;
                SeriesMarketplaceSalesOrderItems OrderItems = new SeriesMarketplaceSalesOrderItems();
                layout_page_orders.Related = OrderItems;
                TabOrders.Content = layout_page_orders;


                Controls.Elementary.SeriesTabPage TabDownloads2Installing = new Controls.Elementary.SeriesTabPage();
                TabDownloads2Installing.Title = "my Downloads";
                SeriesPageLayoutBase layout_page_downloads = new SeriesPageLayoutBase();
                layout_page_downloads.PageLayoutType = SeriesPageLayoutType.Tab;
                
                SeriesListContainer Downloads2Download = new SeriesListContainer();
                Downloads2Download.DisplayPagingBar = false;
                Downloads2Download.ListType = SeriesListType.Wrapping;
                Downloads2Download.ItemsSourceBinding = "Downloads2DownloadItems";
                Downloads2Download.SelectedItemBinding = "SelectedDownload2Download";
                // Each download is drawn with the two-column installation template as a wrapping
                // card.
                Downloads2Download.ListDataTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceHelper.GetBuyerDownloadInstallationTemplate());
                layout_page_downloads.List = Downloads2Download;
                TabDownloads2Installing.Content = layout_page_downloads;


                // Stays null unless the user holds the BuyUser direct permission, in which case
                // the user tab is built and added last.
                Controls.Elementary.SeriesTabPage TabUser = null;
                // Only whether such a permission exists matters; the entry found is not used
                // further.
                var plugin = GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.BuyUser).FirstOrDefault();
                if (plugin != null)
                {
                    TabUser = new Controls.Elementary.SeriesTabPage();
                    TabUser.Title = "User";
                    SeriesPageLayoutBase layout_page_user = new SeriesPageLayoutBase();
                    layout_page_user.PageLayoutType = SeriesPageLayoutType.Tab;
                    layout_page_user.Margin = new Thickness(10);
                    SeriesListContainer SeriesListContainerUser = new SeriesListContainer();
                    SeriesListContainerUser.DisplayPagingBar = false;
                    SeriesListContainerUser.ListType = SeriesListType.ListView;
                    SeriesListContainerUser.ItemsSourceBinding = "UserItems";
                    SeriesListContainerUser.SelectedItemBinding = "SelectedUser";
                    SeriesListContainerUser.ListDataTemplate = SeriesHelper.GetStandardDataTemplate();
                    layout_page_user.List = SeriesListContainerUser;
                    // The container has no template yet, so its Loaded builds the user's fields.
                    SeriesEditContainer EditUser = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6User), "Edit");
                    EditUser.IsManualMode = true;
                    layout_page_user.Edit = EditUser;
                    // Two buttons share the search slot through a horizontal stack: buying a new
                    // user and extending the selected user's licence.
                    SeriesButton search = new SeriesButton("buy new user", "#BuyNewUserAccount");
                    search.Margin = new Thickness(3);
                    // The licence of the user selected in the list is expanded by the second button.
                    SeriesButton expand = new SeriesButton("expand user licence", "#ExpandUserLicenceDuration");
                    expand.Margin = new Thickness(3);
                    StackPanel UserButtons = new StackPanel();
                    UserButtons.Orientation = Orientation.Horizontal;
                    UserButtons.Children.Add(search);
                    UserButtons.Children.Add(expand);
                    layout_page_user.Search = UserButtons;
                    TabUser.Content = layout_page_user;
                }

                // Tabs are added only here, after all are built, in the order: account, wishlist,
                // agreements, orders, downloads, then the optional user tab.
                Tabs.Items.Add(TabAccount);
                Tabs.Items.Add(TabWishlist);
                Tabs.Items.Add(TabAgreement);
                Tabs.Items.Add(TabOrders);
                Tabs.Items.Add(TabDownloads2Installing);
                if (TabUser != null)
                {
                    Tabs.Items.Add(TabUser);
                }

                // An empty filter list, so the header built below gets no filter entries.
                List<KeyValuePair<string, string>> FilterList = new List<KeyValuePair<string, string>>();

                // Builds the page header through the shared layout helper, after the marketplace
                // header was set above.
                SeriesLayoutHelper.SeriesBuild_PL_Header(layout_page, null, FilterList, null);
                layout_page.List = Tabs;
                SeriesHelper.SetContent(layout_page);
                return true;
            }
        }

        /// <summary>
        /// Shows the seller's production page, where products and their features, images,
        /// categories, keywords and solution parts are kept. It returns false without building
        /// anything when no online account can be found.
        /// </summary>
        public static bool DisplayProduction()
        {
            // Sets the back target before the account check, so it holds even when the method
            // returns early.
            SeriesInstance.SE.BackwardNavigation = "Marketplace";
            // The command name matches a case of DisplayMarketplaceEntry.
            SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPProduction");
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return false;
            
            // Always a new production context. Unlike the search and store pages, an existing one
            // is never reused.
            SeriesMarketplaceProductionContext context = new SeriesMarketplaceProductionContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceAccountPicker.SetAccount();
            }
            context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
            context.Matchcode = string.Empty;
            // Passing true lets go of the frame's previous context before this one is shown.
            SeriesHelper.SetFrameContext(context, true);

            SeriesPageLayoutBase page = new SeriesPageLayoutBase();
            page.PageType = SeriesPageType.Custom;
            page.Margin = new Thickness(65,15,25,15);
            page.Header = GetHeader();

            SeriesMarketplaceSalesStage sales_stage = new SeriesMarketplaceSalesStage();
            // The sales stage's own task bar offers new and update only; delete, options and
            // check-in/out are hidden.
            Equipment.SeriesTaskBar menu = new Equipment.SeriesTaskBar();
            menu.IsIndividualMode = true;
            menu.IsNewVisible = true;
            menu.IsUpdateVisible = true;
            menu.IsDeleteVisible = false;
            menu.IsOptionVisible = false;
            menu.IsCheckInOutVisible = false;
            sales_stage.Menu = menu;
            page.List = sales_stage;

            // The first group: features, images and related products; the related products are
            // only listed, as no operation adds or removes one.
            List<MBSv6RelatedList> RelatedListImages = new List<MBSv6RelatedList>();
            RelatedListImages.Add(new MBSv6RelatedList()
            {
                Title = "Features",
                ItemsSource = "FeatureItems",
                SelectedItem = "SelectedFeature",
                ItemType = "feature",
                AddType = null,
                IsNewVisible = true,
                IsDeleteVisible = true,
            });
            RelatedListImages.Add(new MBSv6RelatedList()
            {
                Title = "Product Images",
                ItemsSource = "ImageItems",
                SelectedItem = "SelectedImage",
                ItemType = "image",
                AddType = null,
                IsNewVisible = true,
                IsDeleteVisible = true,
            });
            RelatedListImages.Add(new MBSv6RelatedList()
            {
                Title = "Related Products",
                ItemsSource = "RelatedProductItems",
                SelectedItem = "SelectedRelatedProduct",
                ItemType = "relatedproduct",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            // BuildList returns a plain StackPanel, so the scrolling for this group comes from the
            // viewer wrapped around it here.
            StackPanel Relateds = BuildList(RelatedListImages, "Wrapping", "Features and Images");
            SeriesScrollViewer SW = new SeriesScrollViewer();
            SW.Content = Relateds;
            sales_stage.RelatedSource1 = SW;

            // The second group lets categories and keywords be added but not deleted from this
            // page; wishlist assignments are listed only.
            List<MBSv6RelatedList> RelatedList = new List<MBSv6RelatedList>();
            RelatedList.Add(new MBSv6RelatedList()
            {
                Title = "Categories",
                ItemsSource = "CategoryItems",
                SelectedItem = "SelectedCategory",
                ItemType = "category",
                AddType = null,
                IsNewVisible = true,
                IsDeleteVisible = false,
            });
            RelatedList.Add(new MBSv6RelatedList()
            {
                Title = "Keywords",
                ItemsSource = "KeywordItems",
                SelectedItem = "SelectedKeyword",
                ItemType = "keyword",
                AddType = null,
                IsNewVisible = true,
                IsDeleteVisible = false,
            });
            RelatedList.Add(new MBSv6RelatedList()
            {
                Title = "Wishlist Assignments",
                ItemsSource = "WishlistItems",
                SelectedItem = "SelectedWishlist",
                ItemType = "wishlistassignment",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            // The headline passed here is shown above the group's expanders.
            StackPanel lists = BuildList(RelatedList, "Wrapping", "Search and Store");
            SeriesScrollViewer SW2 = new SeriesScrollViewer();
            SW2.Content = lists;
            sales_stage.RelatedSource2 = SW2;

            List<MBSv6RelatedList> RelatedForm = new List<MBSv6RelatedList>();
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Form Definition",
                ItemsSource = "PackageFormsItems",
                SelectedItem = "SelectedForm",
                ItemType = "formdefinition",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            // The solution parts are only listed: no operation adds a part to a solution or takes
            // it out.
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Columns",
                ItemsSource = "PackageColumnsItems",
                SelectedItem = "SelectedColumn",
                ItemType = "columndefinition",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Custom Apps",
                ItemsSource = "PackageCustomAppsItems",
                SelectedItem = "SelectedCustomApp",
                ItemType = "customapp",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Custom Self Service",
                ItemsSource = "PackageCustomSelfServicesItems",
                SelectedItem = "SelectedCustomSelfService",
                ItemType = "customselfservice",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Custom Control",
                ItemsSource = "PackageCustomControlsItems",
                SelectedItem = "SelectedCustomControl",
                ItemType = "customcontrol",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Custom Event",
                ItemsSource = "PackageCustomEventsItems",
                SelectedItem = "SelectedCustomEvent",
                ItemType = "customevent",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Master Page",
                ItemsSource = "PackageCustomMasterPagesItems",
                SelectedItem = "SelectedCustomMasterPage",
                ItemType = "custommasterpage",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            RelatedForm.Add(new MBSv6RelatedList()
            {
                Title = "Page Layout",
                ItemsSource = "PackageCustomPageLayoutsItems",
                SelectedItem = "SelectedCustomPageLayout",
                ItemType = "custompagelayout",
                AddType = null,
                IsNewVisible = false,
                IsDeleteVisible = false,
            });
            StackPanel Forms = BuildList(RelatedForm, "Wrapping", "Solution Parts");
            // The solution parts go into RelatedSource4 without a scroll viewer of their own.
            // RelatedSource3 is not set by this method.
            sales_stage.RelatedSource4 = Forms;
            
            SeriesHelper.SetContent(page);
            return true;
        }

        /// <summary>
        /// Shows the marketplace search page when an online account is known and the master page
        /// has a frame. Any missing piece makes it return without changing the page.
        /// </summary>
        public static void DisplaySearch()
        {
            SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPSearch");
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return;

            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            ISeriesFrame frame = master.GetFrame();
            if (frame == null) return;
            // A result context already in the frame is reused; otherwise a new one is made.
            SeriesMarketplaceResultContext context = frame.GetContext() as SeriesMarketplaceResultContext;
            if (context == null)
            {
                context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            }
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceAccountPicker.SetAccount();
            }
            context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
            // Clearing the matchcode on a reused context drops its last search term.
            context.Matchcode = string.Empty;
            // Set even when the context was reused, so the frame's context is always the one just
            // prepared.
            frame.SetContext(context);

            // Starts from the singleton's standard layout and overrides its page type and margin.
            SeriesPageLayoutBase pagelayout = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
            pagelayout.PageType = SeriesPageType.Custom;
            pagelayout.Margin = new Thickness(65, 15, 25, 15);
            // The back target is set only after the master page and frame checks pass.
            SeriesInstance.SE.BackwardNavigation = "MarketplaceSearch";

            SeriesMarketplaceSearch SeriesMarketplaceSearch = new SeriesMarketplaceSearch();
            pagelayout.List = SeriesMarketplaceSearch;
            pagelayout.Header = GetHeader();
            master.Content = pagelayout;
        }

        /// <summary>
        /// Shows the store's search results for the given matchcode; an empty matchcode on a new
        /// context loads the standard products instead. Any exception inside the method ends in a
        /// message box and a log entry, and the page is left as it was.
        /// </summary>
        public static void DisplaySearchResult(String matchcode = "")
        {
            try
            {
                SeriesInstance.SE.BackwardNavigation = "MarketplaceSearchResult";
                // Passes the search page's command name to the create-account flow.
                SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPSearch");
                if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return;

                SeriesMarketplaceResultContext context = SeriesHelper.GetFrameContext() as SeriesMarketplaceResultContext;
                // Recorded before the null check below replaces the context, since the loading and
                // installing steps depend on it.
                bool isNew = (context == null);
                if (context == null)
                {
                    context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                }
                if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
                {
                    SeriesMarketplaceAccountPicker.SetAccount();
                }
                context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
                // Takes the matchcode given by the caller; a changed, non-empty matchcode starts the
                // search of the context itself.
                context.Matchcode = matchcode;
                // Only a new context without a search term gets the standard products. A context
                // already shown keeps what it holds: a search, a category's products, the results
                // to return to with the back arrow or after a purchase.
                if (isNew && string.IsNullOrEmpty(matchcode))
                {
                    context.LoadStandardProducts();
                }
                // Only a new context is installed: SetFrameContext(ctx, true) disposes the frame's
                // old context, which must not be the one shown again.
                if (isNew)
                {
                    SeriesHelper.SetFrameContext(context, true);
                }

                SeriesPageLayoutBase pagelayout = new SeriesPageLayoutBase();
                // The only page here with the MarketplaceSearch page type.
                pagelayout.PageType = SeriesPageType.MarketplaceSearch;
                pagelayout.Margin = new Thickness(65, 15, 25, 15);

                // Built directly rather than through GetHeader; the result is the same kind of
                // header control.
                SeriesMarketplaceHeader SeriesMarketplaceHeader = new SeriesMarketplaceHeader();
                pagelayout.Header = SeriesMarketplaceHeader;
                SeriesMarketplaceStoreCategoryResult SeriesMarketplaceStoreCategoryResult = new SeriesMarketplaceStoreCategoryResult();
                pagelayout.List = SeriesMarketplaceStoreCategoryResult;
                SeriesHelper.SetContent(pagelayout);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Marketplace is currently not available.");
                // Only the exception message is logged, not the stack.
                SELLARIOLogging.WriteError("Error while loading marketplace entry point - display search result: " + ex.Message, "Loading Marketplace Search Result");
            }
            
        }

        /// <summary>
        /// Builds the cart page. It does not check for an online account and only needs a master
        /// page. The cart is the result context's: when another page's context is shown (the
        /// account pages), a result context is installed, which reads the shared cart.
        /// </summary>
        public static void DisplayCard()
        {
            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            // Any context that is not a result context, including none, gets a new result context
            // for the cart.
            if (!(SeriesHelper.GetFrameContext() is SeriesMarketplaceResultContext))
            {
                SeriesMarketplaceResultContext context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                // The account is taken as it is, so it may be null if no account page was opened
                // before.
                context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
                SeriesHelper.SetFrameContext(context, true);
            }

            SeriesPageLayoutBase pagelayout = new SeriesPageLayoutBase();
            pagelayout.PageType = SeriesPageType.Standard;
            // The cart uses the Standard page type with the Tab layout, unlike the Custom pages
            // above.
            pagelayout.PageLayoutType = SeriesPageLayoutType.Tab;
            pagelayout.Margin = new Thickness(65,15, 25, 15);
            // The header is put in the Menu slot here, not in Header as on the other pages.
            pagelayout.Menu = GetHeader();

            // Headline and cart list share one scrolling stack, so the headline scrolls with the
            // entries.
            SeriesScrollViewer sv = new SeriesScrollViewer();
            StackPanel stack = new StackPanel();
            sv.Content = stack;
            SeriesHeadline headline = new SeriesHeadline();
            headline.Title = "Card";
            stack.Children.Add(headline);
            Controls.List.SeriesListView cardview = new Controls.List.SeriesListView();
            cardview.ItemsSourceBinding = "CardEntryItems";
            cardview.SelectedItemBinding = "SelectedCardEntry";
            // The row template comes from the singleton.
            cardview.ItemTemplate = SeriesHelper.GetDataTemplateByString(SeriesMarketplaceSingle.ME.GetCardItemTemplate());
            stack.Children.Add(cardview);
            pagelayout.List = sv;

            // Order summary as the edit part and the cart control as the related part, beside the
            // cart list.
            SeriesMarketplaceStoreOrderSummary SeriesMarketplaceStoreOrderSummary = new SeriesMarketplaceStoreOrderSummary();
            pagelayout.Edit = SeriesMarketplaceStoreOrderSummary;

            SeriesMarketplaceStoreCard SeriesMarketplaceStoreCard = new SeriesMarketplaceStoreCard();
            pagelayout.Related = SeriesMarketplaceStoreCard;

            StackPanel ButtonBar = new StackPanel();
            ButtonBar.Orientation = Orientation.Horizontal;
            
            // Both cart buttons sit in the search slot; their second arguments are the command
            // names sent.
            SeriesButton remove = new SeriesButton("remove position", "RemoveCurrentPositionFromCard");
            remove.Margin = new Thickness(3);
            ButtonBar.Children.Add(remove);

            SeriesButton buy = new SeriesButton("checkout", "PurchaseOrderOnline");
            buy.Margin = new Thickness(3);
            ButtonBar.Children.Add(buy);
            pagelayout.Search = ButtonBar;
            master.Content = pagelayout;
        }

        /// <summary>
        /// Shows the account overview in the standard layout. It goes through the same checks and
        /// result-context setup as DisplaySearch.
        /// </summary>
        public static void DisplayAccountOverview()
        {
            SeriesInstance.SE.BackwardNavigation = "Marketplace";
            SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPAccount");
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return;

            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            ISeriesFrame frame = master.GetFrame();
            if (frame == null) return;
            SeriesMarketplaceResultContext context = frame.GetContext() as SeriesMarketplaceResultContext;
            if (context == null)
            {
                context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            }
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceAccountPicker.SetAccount();
            }
            context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
            context.Matchcode = string.Empty;
            // The account page shares the result context with the search and store pages, so a
            // cart held in a reused context survives moving between them.
            frame.SetContext(context);

            SeriesPageLayoutBase pagelayout = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
            SeriesMarketplaceAccount acco = new SeriesMarketplaceAccount();
            pagelayout.Margin = new Thickness(65,15,25,15);
            pagelayout.List = acco;
            pagelayout.Header = GetHeader();
            master.Content = pagelayout;
        }

        /// <summary>
        /// Shows the wishlist with the same account, frame and context steps as
        /// DisplayAccountOverview, but sets no header.
        /// </summary>
        public static void DisplayWishlist()
        {
            SeriesInstance.SE.BackwardNavigation = "Marketplace";
            SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPWishList");
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return;

            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            ISeriesFrame frame = master.GetFrame();
            if (frame == null) return;
            SeriesMarketplaceResultContext context = frame.GetContext() as SeriesMarketplaceResultContext;
            if (context == null)
            {
                context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            }
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceAccountPicker.SetAccount();
            }
            context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
            context.Matchcode = string.Empty;
            frame.SetContext(context);
            
            SeriesPageLayoutBase pagelayout = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
            pagelayout.Margin = new Thickness(65,15,25,15);
            SeriesMarketplaceWishlist SeriesMarketplaceWishlist = new SeriesMarketplaceWishlist();
            pagelayout.List = SeriesMarketplaceWishlist;
            master.Content = pagelayout;
        }

        /// <summary>
        /// Shows the store overview with the same account, frame and context steps as the wishlist.
        /// It sets no header and uses its own back target.
        /// </summary>
        public static void DisplayStore()
        {
            SeriesInstance.SE.BackwardNavigation = "MarketplaceStore";
            SeriesMarketplaceSingle.ME.OnlineAccount = CheckOnlineAccountDisplayCreation("MPStore");
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null) return;

            SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
            if (master == null) return;
            ISeriesFrame frame = master.GetFrame();
            if (frame == null) return;
            SeriesMarketplaceResultContext context = frame.GetContext() as SeriesMarketplaceResultContext;
            if (context == null)
            {
                context = new SeriesMarketplaceResultContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            }
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceAccountPicker.SetAccount();
            }
            context.Account = SeriesMarketplaceSingle.ME.OnlineAccount;
            context.Matchcode = string.Empty;
            frame.SetContext(context);
            
            SeriesPageLayoutBase pagelayout = SeriesMarketplaceSingle.ME.GetStandardPageLayout();
            pagelayout.Margin = new Thickness(65,15, 25, 15);
            SeriesStoreOverview SeriesStoreOverview = new SeriesStoreOverview();
            pagelayout.List = SeriesStoreOverview;
            master.Content = pagelayout;
        }

        #endregion

        #region "My View"

        /// <summary>
        /// Builds the product detail layout and returns it without showing it; the caller places
        /// it. It does not check the account or touch the frame context.
        /// </summary>
        public static SeriesPageLayoutBase DisplayProductDetails(MBSv6OnlineProduct product)
        {
            SeriesPageLayoutBase Layout = new SeriesPageLayoutBase();
            SeriesMarketplaceHeader SeriesMarketplaceHeader = new SeriesMarketplaceHeader();
            Layout.Menu = SeriesMarketplaceHeader;
            Layout.PageLayoutType = SeriesPageLayoutType.Product;
            Layout.Margin = new Thickness(65,15,25,15);

            SeriesTabControl IMagesAndScreenshots = new SeriesTabControl();
            IMagesAndScreenshots.Title = "Product Images";
            Controls.Elementary.SeriesTabPage ImagesTab = new Controls.Elementary.SeriesTabPage();
            ImagesTab.Title = "Product";
            Controls.Elementary.SeriesTabPage ScreenShotsTab = new Controls.Elementary.SeriesTabPage();
            ScreenShotsTab.Title = "ScreenShots";
            // Only the primary image is handed the product; the other controls on this page are
            // built without it.
            SeriesMarketplaceStoreProductImage PrimaryImage = new SeriesMarketplaceStoreProductImage(product);
            SeriesMarketplaceStoreProductScreenShots AllScreenShots = new SeriesMarketplaceStoreProductScreenShots();
            ImagesTab.Content = PrimaryImage;
            ScreenShotsTab.Content = AllScreenShots;
            IMagesAndScreenshots.Items.Add(ImagesTab);
            IMagesAndScreenshots.Items.Add(ScreenShotsTab);
            Layout.List = IMagesAndScreenshots;

            // Details take the edit part and features the action part; the ratings and vendor tabs
            // below fill the related part.
            SeriesMarketplaceStoreProductDetails Details = new SeriesMarketplaceStoreProductDetails();
            Layout.Edit = Details;

            SeriesMarketplaceStoreProductFeatures Features = new SeriesMarketplaceStoreProductFeatures();
            Layout.Action = Features;

            SeriesTabControl Ratings = new SeriesTabControl();
            Ratings.Title = "Ratings";
            SeriesMarketplaceStoreProductRatingsComments SeriesMarketplaceStoreProductRatingsComments = new SeriesMarketplaceStoreProductRatingsComments();
            Controls.Elementary.SeriesTabPage RatingsComments = new Controls.Elementary.SeriesTabPage();
            RatingsComments.Title = "Rating and Comments";
            RatingsComments.Content = SeriesMarketplaceStoreProductRatingsComments;
            Ratings.Items.Add(RatingsComments);
            SeriesMarketplaceStoreVendorInformation SeriesMarketplaceStoreVendorInformation = new SeriesMarketplaceStoreVendorInformation();
            Controls.Elementary.SeriesTabPage VendorInformationTab = new Controls.Elementary.SeriesTabPage();
            VendorInformationTab.Title = "Vendor Information";
            VendorInformationTab.Content = SeriesMarketplaceStoreVendorInformation;
            Ratings.Items.Add(VendorInformationTab);

            Layout.Related = Ratings;

            return Layout;
        }

        #endregion

        #region "Online Account"

        /// <summary>
        /// Returns the cached online account, or fetches it by user GUID when none is cached. When
        /// the service has none, it shows the create-account form with the given command. A failing
        /// service call is logged, and null is returned, so callers stop.
        /// </summary>
        public static MBSv6OnlineAccount CheckOnlineAccountDisplayCreation(string cmd)
        {
            // With an account cached, the web service is not asked again.
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                try
                {
                    SeriesMarketplaceSingle.ME.OnlineAccount = SeriesOnlineHelper.WebProxy().GetOnlineAccount(GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
                    {
                        // The command passed in goes to the form, which may use it to continue
                        // after creating the account.
                        SeriesMarketplaceCreateOnlineAccount createAccount = new SeriesMarketplaceCreateOnlineAccount(cmd);
                        SeriesHelper.SetCenter(createAccount);
                        // Shows the form in the centre area and clears the action area beside it.
                        SeriesHelper.ClearAction();
                    }
                }
                catch (Exception)
                {
                    // The exception is swallowed and its details are not logged; the account stays
                    // null.
                    SELLARIOLogging.WriteError("Error while getting online account from web.", "Online Account");
                }
            }
            return SeriesMarketplaceSingle.ME.OnlineAccount;
        }

        /// <summary>
        /// Maps a marketplace command name to its page. The comparison is exact and case-sensitive,
        /// an unknown name does nothing, and at most one branch runs because the names differ.
        /// </summary>
        public static void DisplayMarketplaceEntry(string cmd)
        {
            if (cmd == "MPAccount") { DisplayAccountOverview(); }
            if (cmd == "MPSearch") { DisplaySearch(); }
            // Calls with the default empty matchcode, so a new result context loads the standard
            // products.
            if (cmd == "MPSearchResult") { DisplaySearchResult(); }
            if (cmd == "MPWishList") { DisplayWishlist(); }
            if (cmd == "MPStore") { DisplayStore(); }
            if (cmd == "MPProduction") { DisplayProduction(); }
        }

        #endregion

        #region "Marketplace Index"

        /// <summary>
        /// A new header for each page, so no header instance is shared between pages.
        /// </summary>
        public static SeriesMarketplaceHeader GetHeader()
        {
            return new SeriesMarketplaceHeader();
        }

        #endregion

        #region "List"

        /// <summary>
        /// Builds a stack with the headline followed by one collapsed expander per related list.
        /// Each expander holds the list's own task bar and a list container bound by the given
        /// names. A null or empty list gives the headline alone. A ListType other than the Wrapping
        /// value yields ListView, since the default case also picks it.
        /// </summary>
        public static StackPanel BuildList(List<MBSv6RelatedList> RelatedLists, string ListType = "Wrapping", string Headline = "Related")
        {
            SeriesScrollViewer PanelStore = new SeriesScrollViewer();
            PanelStore.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            PanelStore.HorizontalScrollBarVisibility = ScrollBarVisibility.Disabled;

            StackPanel Stack = new StackPanel();
            Stack.Margin = new Thickness(5);
            SeriesHeadline HeadlineControl = new SeriesHeadline();
            HeadlineControl.Title = Headline;
            HeadlineControl.Margin = new Thickness(0, 0, 0, 5);
            Stack.Children.Add(HeadlineControl);

            if(RelatedLists != null)
            {
                for (int i = 0; i < RelatedLists.Count; i++)
                {
                    // The task bar is created for the list's item type, so its new and delete
                    // actions refer to that type; the download button is always hidden.
                    SeriesRelatedTaskBar MenuRelated = new SeriesRelatedTaskBar(RelatedLists[i].ItemType);
                    MenuRelated.DownloadButtonVisibility = Visibility.Collapsed;
                    MenuRelated.IsNewVisible = RelatedLists[i].IsNewVisible;
                    MenuRelated.IsDeleteVisible = RelatedLists[i].IsDeleteVisible;

                    SeriesExpanderBase ExpList = new SeriesExpanderBase();
                    ExpList.Margin = new Thickness(0, 0, 0, 5);
                    ExpList.Menu = MenuRelated;
                    ExpList.RunExpandedEvent = true;
                    // Every expander built here shares this group name and starts collapsed;
                    // RunExpandedEvent lets expanding one be reported.
                    ExpList.ExpandGroup = "#CustomDevMarketplaceSolutions";
                    ExpList.IsExpanded = false;
                    ExpList.Header = RelatedLists[i].Title;

                    SeriesListContainer RelatedList = new SeriesListContainer();
                    RelatedList.IsRelatedList = true;
                    RelatedList.Title = string.Empty;
                    // Without a template of its own, the container keeps its default template.
                    if(RelatedLists[i].ListDataTemplate != null)
                    {
                        RelatedList.ListDataTemplate = RelatedLists[i].ListDataTemplate;
                    }
                    switch (ListType)
                    {
                        case Wrapping:
                            RelatedList.ListType = SeriesListType.Wrapping;
                            break;
                        case ListView:
                            RelatedList.ListType = SeriesListType.ListView;
                            break;
                        
                        default:
                            RelatedList.ListType = SeriesListType.ListView;
                            break;
                    }
                    // Item and selection bindings come straight from the description, so they must
                    // name properties of the context that is shown.
                    RelatedList.ItemsSourceBinding = RelatedLists[i].ItemsSource;
                    RelatedList.SelectedItemBinding = RelatedLists[i].SelectedItem;
                    ExpList.Content = RelatedList;
                    Stack.Children.Add(ExpList);
                }
            }
            return Stack;
        }

        #endregion
        
    }
}
