/*
 * Backs the marketplace account screens. It keeps one online account and observable lists of its
 * wishlist, one page of invoices, downloads to fetch or to activate, bought orders, sales orders,
 * order lines, users and service requests. It also answers button commands and refresh messages
 * that arrive through SeriesGlobalContext.ME. Assigning Account or sending #GeneralAccountRefresh
 * reads the credit balance and reloads every list, and each loader restores the current selection
 * by GUID after refilling. Purchase-type commands pass a marketplace check and a server-side
 * unpaid-invoice check before a dialog is placed in the center area. The install command unpacks a
 * downloaded solution package and recreates its parts for the current mandant, collecting the
 * parts that fail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Equipment;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.SecurityServices;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Every list is an ObservableCollection field that the loaders clear and refill in place, so
    /// bindings to the collection properties keep the same instance unless a setter replaces it.
    /// The selected item of each list is a separate property that the loaders restore by GUID.
    /// </summary>
    public class SeriesMarketplaceAccountContext : SeriesBaseContext
    {
        /// <summary>
        /// The account shown and edited by the screen. Only LoadBankAccount, the PDF invoice, the
        /// save command and LoadOrderItemsByOrder read it. Most list loaders query by
        /// SeriesMarketplaceSingle.ME.OnlineAccount instead.
        /// </summary>
        private MBSv6OnlineAccount _Account;

        public MBSv6OnlineAccount Account
        {
            get { return _Account; }
            set
            {
                // The field is stored before anything loads, because LoadBankAccount writes the
                // credit balance onto this new object. A null value skips only the balance step;
                // the other lists still reload, since they are keyed by the singleton online
                // account, the current user or the principal.
                _Account = value;
                LoadBankAccount();

                // Wishlist
                LoadWishlist();

                // Invoices
                LoadInvoice();

                // Both download lists are keyed by the singleton online account. Reloading them
                // reassigns their selections, and the selection setters may open a panel in the
                // action area.
                LoadDownloads2Download();
                LoadDownloads2Activate();

                // Reloading the bought orders reassigns SelectedOrder, whose setter also reloads
                // the lines of that order.
                LoadOnlineOrders();
                LoadOnlineSalesOrders();

                // Users come from the local principal store, while requests come from the server
                // by the singleton account's principal and GUID.
                LoadUsers();
                LoadOnlineRequests();

                // A single notification at the end lets bindings read the account with its balance
                // already filled in.
                NotifyPropertyChanged("Account");
            }
        }

        private Guid guid = Guid.NewGuid();

        /// <summary>
        /// Filled in place by LoadWishlist; the collection instance is created once with the
        /// context.
        /// </summary>
        private ObservableCollection<MBSv6OnlineWishlist> _WishlistItems =
            new ObservableCollection<MBSv6OnlineWishlist>();

        /// <summary>
        /// Listens to its own property changes, so that paging and search edits refetch invoices.
        /// It also listens to the global button and refresh events, which reach this instance until
        /// Dispose detaches them.
        /// </summary>
        public SeriesMarketplaceAccountContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            PropertyChanged += OnCurrentPropertyChanged;

            // Every subscribed context sees every command raised here, and e.Handled is the only
            // thing that tells later subscribers that a command was consumed.
            SeriesGlobalContext.ME.RunButtonClick += OnClick;
            SeriesGlobalContext.ME.RefreshMessage += OnRefresh;
        }

        /// <summary>
        /// Detaches the same three handlers as Dispose.
        /// </summary>
        ~SeriesMarketplaceAccountContext()
        {
            PropertyChanged -= OnCurrentPropertyChanged;

            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
            SeriesGlobalContext.ME.RefreshMessage -= OnRefresh;
        }

        /// <summary>
        /// Dispatches on e.Command through a run of independent if blocks. The command strings
        /// differ, so at most one block acts per call. A block sets e.Handled once it has dealt
        /// with the command, and also when one of its checks refused it. A block leaves e.Handled
        /// false when its own precondition is missing, such as no selection or incomplete data, so
        /// another subscriber may still act. Refusals return at once and skip the blocks that
        /// follow.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Another subscriber already consumed this command, so nothing here runs.
            if (e.Handled)
                return;
            
            #region "BuyOnlineCreditPoints"

            // Buying credit points passes three gates in order: the marketplace check, the local
            // account completeness check, and the server's unpaid-invoice answer. Any failure ends
            // the command as handled with no dialog opened.
            if (e.Command == "BuyOnlineCreditPoints")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                // A failed marketplace check still marks the command handled, so no later
                // subscriber opens a purchase dialog for it.
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                // Only this purchase command checks the local account fields and agreement dates,
                // through CheckAccountPreCondition, which shows its own message.
                if (!CheckAccountPreCondition())
                {
                    e.Handled = true;
                    return;
                }

                // ======= Security ======
                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                // The token is built for the buyer purchase action and sent with the current user
                // and mandant GUIDs. The proxy's boolean answer alone decides whether buying may
                // go on.
                SeriesResponseToken tokenXX = SeriesOnlineHelper.BuildToken(SeriesRequestAction.BuySomething4Buyer);
                if (!SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, tokenXX))
                {
                    // On a false answer the user sees this notice, and the command ends as handled
                    // without opening anything.
                    string msgIsFriendlyUser = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                    MessageBox.Show(msgIsFriendlyUser, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                    return;
                }

                // ======= Security ======
                SeriesMarketplaceSaleBuyOnlineMoneyNOW control = new SeriesMarketplaceSaleBuyOnlineMoneyNOW();
                // The center lies outside the frame, so the dialog gets this account from here.
                control.DataContext = this;
                // The command counts as handled once the dialog is placed in the center area.
                SeriesHelper.SetCenter(control);
                e.Handled = true;
            }

            #endregion

            #region "BuyNewUserAccount"

            // The user licence purchase uses the marketplace and unpaid-invoice gates but not
            // CheckAccountPreCondition. Its dialog is placed without setting a data context here.
            if (e.Command == "#BuyNewUserAccount")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                // ======= Security ======
                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                SeriesResponseToken tokenXX = SeriesOnlineHelper.BuildToken(SeriesRequestAction.BuySomething4Buyer);
                if (!SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, tokenXX))
                {
                    string msgIsFriendlyUser = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                    MessageBox.Show(msgIsFriendlyUser, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                    return;
                }

                // ======= Security ======                
                SeriesMarketplaceBuyUserLicence control = new SeriesMarketplaceBuyUserLicence();
                SeriesHelper.SetCenter(control);
                e.Handled = true;
            }

            #endregion

            #region "#ExpandUserLicenceDuration"

            // Extending a licence needs a user picked in UserItems. Without SelectedUser the gates
            // still run and the command is still marked handled, but no dialog opens.
            if (e.Command == "#ExpandUserLicenceDuration")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                // ======= Security ======
                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                SeriesResponseToken tokenXX = SeriesOnlineHelper.BuildToken(SeriesRequestAction.BuySomething4Buyer);
                if (!SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, tokenXX))
                {
                    string msgIsFriendlyUser = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                    MessageBox.Show(msgIsFriendlyUser, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                    return;
                }

                // ======= Security ======                

                if (SelectedUser != null)
                {
                    // The dialog receives only the GUID of the selected user, not the user object.
                    SeriesMarketplaceExpandUserLicense control = new SeriesMarketplaceExpandUserLicense(SelectedUser.GUID);
                    SeriesHelper.SetCenter(control);
                }

                e.Handled = true;
            }

            #endregion

            #region "OpenOrderAsPDF"

            // Builds a sales order PDF for the seller side. All card entries of the order's
            // invoice are fetched, and only those whose DeveloperGUID equals the singleton online
            // account's GUID are kept. For example, an invoice with three lines of which one
            // belongs to this developer yields a one-line document. Without a selected order the
            // command stays unhandled.
            if (e.Command == "OpenOrderAsPDF")
            {
                if (SelectedOrder != null)
                {
                    MBSv6OnlineCardEntry[] items = SeriesOnlineHelper.WebProxy().GetAllItemsByInvoice(SelectedOrder.InvoiceGUID);
                    List<MBSv6OnlineCardEntry> qusi = items.Where(item => item.DeveloperGUID == SeriesMarketplaceSingle.ME.OnlineAccount.GUID).ToList();
                    SeriesMarketplacePDFHelper.BuildSalesOrder(SelectedOrder, qusi);
                    e.Handled = true;
                }
            }

            #endregion

            #region "OpenInvoiceAsPDF"

            if (e.Command == "OpenInvoiceAsPDF")
            {
                if (SelectedInvoice != null)
                {
                    // Unlike the order PDF, the platform invoice receives every line of the
                    // invoice plus the current Account.
                    MBSv6OnlineCardEntry[] items = SeriesOnlineHelper.WebProxy().GetAllItemsByInvoice(SelectedInvoice.GUID);
                    SeriesMarketplacePDFHelper.BuildPlatformInvoice(SelectedInvoice, items.ToList<MBSv6OnlineCardEntry>(), Account);
                    e.Handled = true;
                }
            }

            #endregion

            #region "#SaveAccount"

            // Saving needs Name, Street, No, City, Code, Phone, EMail and a Birthday. If any is
            // missing, nothing is sent, no message appears and the command stays unhandled.
            if (e.Command == "#SaveAccount")
            {
                if (Account != null)
                {
                    if (!(string.IsNullOrEmpty(Account.Name) || string.IsNullOrEmpty(Account.Street) || string.IsNullOrEmpty(Account.City) || string.IsNullOrEmpty(Account.No) ||
                            string.IsNullOrEmpty(Account.Code) || string.IsNullOrEmpty(Account.Phone) || string.IsNullOrEmpty(Account.EMail) || (Account.Birthday == null)))
                    {
                        // =========== Account ===========
                        SeriesOnlineHelper.WebProxy().UpdateOnlineAccount(Account);

                        SELLARIOUser user = SELLARIOUser.GetItem(Account.UserGUID);
                        // A missing local user is skipped, but the server update above has already
                        // happened.
                        if (user != null)
                        {
                            user.FullName = Account.Name;
                            SELLARIOUser.UpdateItem(user);
                        }

                        e.Handled = true;
                    }
                }
            }

            #endregion

            #region "ActivateDownload4CustomerNOW"

            // Activation needs only the marketplace check, not the unpaid-invoice gate, plus a
            // download picked in Downloads2ActivateItems.
            if (e.Command == "ActivateDownload4CustomerNOW")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                if (SelectedDownload2Activate != null)
                {
                    SeriesOnlineHelper.WebProxy().ActivateDownloadByManufactor(SelectedDownload2Activate);
                    // The action area is cleared before the reload. The reload then looks up the
                    // old selection by GUID. If the server still lists the download, the
                    // SelectedDownload2Activate setter runs again and reopens the panel. If not,
                    // the selection becomes null.
                    SeriesHelper.ClearAction();
                    LoadDownloads2Activate();
                    e.Handled = true;
                }
            }

            #endregion

            #region "InstallSolution4MarketplaceNOW"

            // Installs a bought solution into the current mandant from the download picked in
            // Downloads2DownloadItems. The order of the steps matters: containers first, then
            // forms and columns with GUID remapping, then their associations, extensions and
            // templates.
            if (e.Command == "InstallSolution4MarketplaceNOW")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                if (SelectedDownload2Download != null)
                {
                    OnlineDownload helper1 = SeriesOnlineHelper.WebProxy().InstallDownload4Customer(SelectedDownload2Download);
                    // When the server returns no bytes, or the bytes do not deserialize into a
                    // SeriesSolutionPackage, nothing is installed and the command stays unhandled.
                    if (helper1.Binary != null)
                    {
                        SeriesSolutionPackage solution = SELLARIOFileIO.DeSerialize(typeof (SeriesSolutionPackage),
                                                                               helper1.Binary) as SeriesSolutionPackage;
                        if (solution != null)
                        {

                            #region "MBSv6Farm"
                            // Each container below is looked up by a fixed title among the
                            // mandant's items and created only when absent. Repeated installs
                            // therefore reuse one farm, system type, system, edition, version,
                            // release, application, app config and module.
                            string farmTitle = "generated Farm";
                            
                            Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;

                            // When several items share the title, FirstOrDefault takes the first
                            // one returned.
                            MBSv6Farm farm = MBSv6Farm.GetAllItems(principalGUID, null).Where(item => item.Title == farmTitle).FirstOrDefault<MBSv6Farm>();
                            if (farm == null)
                            {
                                farm = MBSv6Farm.CreateItem(farmTitle, String.Empty, principalGUID, @".\SQLEXPRESS", @"sellario6farm", @".\SQLEXPRESS", @"sellario6security");
                            }

                            // If both finding and creating yield null, the method returns before
                            // any solution part is written, and the command stays unhandled.
                            if (farm == null)
                                return;
                            #endregion

                            #region "MBSv6SystemType"
                            string systemTypeTitle = "generated System Type";

                            MBSv6SystemType systemType = MBSv6SystemType.GetAllItems(principalGUID).Where(item => item.Title == systemTypeTitle).FirstOrDefault<MBSv6SystemType>();
                            if (systemType == null)
                            {
                                systemType = MBSv6SystemType.CreateItem(systemTypeTitle, String.Empty, principalGUID);
                            }

                            if (systemType == null)
                                return;
                            #endregion

                            #region "MBSv6System"
                            string systemTitle = "generated System";

                            MBSv6System system = MBSv6System.GetAllItems(principalGUID, null).Where(item => item.Title == systemTitle).FirstOrDefault<MBSv6System>();
                            if (system == null)
                            {
                                // The system links the GUIDs of the farm and system type obtained
                                // above, so those two steps must come first.
                                system = MBSv6System.CreateItem(systemTitle, String.Empty, principalGUID, farm.GUID, systemType.GUID, @".\SQLEXPRESS", @"sellario6content", @".\SQLEXPRESS", @"sellario6search", @".\SQLEXPRESS", @"sellario6extensible", @".\SQLEXPRESS", @"sellario6storage");
                            }

                            if (system == null)
                                return;
                            #endregion

                            #region "MBSv6Edition"

                            string editionTitle = "generated Edition";

                            MBSv6Edition edition = MBSv6Edition.GetAllItems(principalGUID).Where(item => item.Title == editionTitle).FirstOrDefault<MBSv6Edition>();
                            if (edition == null)
                            {
                                edition = MBSv6Edition.CreateItem(editionTitle, String.Empty, principalGUID);
                            }

                            if (edition == null)
                                return;
                            #endregion

                            #region "MBSv6Version"
                            string VersionTitle = "generated Version";

                            MBSv6Version version = MBSv6Version.GetAllItems(principalGUID).Where(item => item.Title == VersionTitle).FirstOrDefault<MBSv6Version>();
                            if (version == null)
                            {
                                version = MBSv6Version.CreateItem(VersionTitle, String.Empty, principalGUID);
                            }

                            if (version == null)
                                return;
                            #endregion

                            #region "MBSv6Release"
                            string ReleaseTitle = "generated Release";

                            MBSv6Release release = MBSv6Release.GetAllItems(principalGUID).Where(item => item.Title == ReleaseTitle).FirstOrDefault<MBSv6Release>();
                            if (release == null)
                            {
                                release = MBSv6Release.CreateItem(ReleaseTitle, String.Empty, principalGUID);
                            }

                            if (release == null)
                                return;
                            #endregion

                            #region "MBSv6Application"
                            string ApplicationTitle = "generated Application";

                            MBSv6Application solutionHelper = MBSv6Application.GetAllItems(principalGUID, null).Where(item => item.Title == ApplicationTitle).FirstOrDefault<MBSv6Application>();
                            if (solutionHelper == null)
                            {
                                solutionHelper = MBSv6Application.CreateItem(ApplicationTitle, String.Empty, principalGUID);
                            }

                            if (solutionHelper == null)
                                return;


                            #endregion

                            #region "MBSv6ApplicationConfig"
                            string ApplicationConfigTitle = "generated ApplicationConfig";

                            MBSv6AppConfig appConfig = MBSv6AppConfig.GetAllItems(principalGUID).Where(item => item.Title == ApplicationConfigTitle).FirstOrDefault<MBSv6AppConfig>();
                            if (appConfig == null)
                            {
                                // The app config ties together the version, release, application,
                                // edition and system created or found above. Every form and column
                                // assignment later in the install is made for this config.
                                appConfig = MBSv6AppConfig.CreateItem(ApplicationConfigTitle, String.Empty, version.GUID, release.GUID, solutionHelper.GUID,
                                                                      edition.GUID, system.GUID, principalGUID);
                            }

                            if (appConfig == null)
                                return;
                            #endregion

                            #region "MBSv6Modul"
                            
                            string ModulTitle = "generated Modul";

                            MBSv6Modul solutionModul = MBSv6Modul.GetAllItems(principalGUID, "", 10, 1).Where(item => item.Title == ModulTitle).FirstOrDefault<MBSv6Modul>();
                            if (solutionModul == null)
                            {
                                solutionModul = MBSv6Modul.CreateItem(ModulTitle, String.Empty, "gM", solutionHelper.GUID, principalGUID);
                            }

                            if (solutionModul == null)
                                return;

                            #endregion

                            #region "Forms"
                            // A part that fails is named at the end instead of being dropped.
                            List<string> failedParts = new List<string>();
                            // Forms are matched by title within the mandant. A package form whose
                            // title already exists updates that local form's display title and
                            // description instead of creating a second one. A new form takes its
                            // title, description and type from the package, fixed column and list
                            // view settings, and a fresh external key.
                            foreach (MBSv6Form form in solution.FormItems)
                            {
                                try
                                {
                                    MBSv6Form solutionForm = MBSv6Form.GetAllItems(principalGUID, "").Where(item => item.Title == form.Title).FirstOrDefault();
                                    if (solutionForm == null)
                                    {
                                        solutionForm = MBSv6Form.CreateItem(form.Title, form.Description, form.Type,
                                                                                            GlobalSecurityConfiguration.Instance
                                                                                                       .CurrentMandant.GUID, "Columns", "ListView",
                                                                                          SeriesKeyHelper.GenerateExternalKey());
                                    }

                                    if (solutionForm != null)
                                    {
                                        solutionForm.DisplayTitle = form.DisplayTitle;
                                        solutionForm.DisplayDescription = form.DisplayDescription;
                                        // A failed update is listed, but the remapping below still
                                        // runs, because the local form exists.
                                        if (MBSv6Form.UpdateItem(solutionForm) == null) failedParts.Add(form.Title);

                                        // Correct associations
                                        for (int f = 0; f < solution.FormColumnAssociations.Count; f++ )
                                        {
                                            // Package associations refer to a form by the GUID it
                                            // had in the package, so each one is rewritten to the
                                            // local GUID. For example, package form A matching
                                            // local form B turns every association with FormGUID A
                                            // into B, which the association step later reads.
                                            if (solution.FormColumnAssociations[f].FormGUID == form.GUID)
                                            {
                                                solution.FormColumnAssociations[f].FormGUID = solutionForm.GUID;
                                            }
                                        }
                                    }
                                    else failedParts.Add(form.Title);
                                }
                                catch (Exception ex)
                                {
                                    // An exception marks only this form as failed, and the loop
                                    // moves on, so one bad part does not stop the install.
                                    failedParts.Add(form.Title + ": " + ex.Message);
                                }
                            }
                            #endregion

                            #region "Columns"

                            // Columns follow the form pattern: matched by title, created if
                            // absent, and their association ColumnGUIDs rewritten to local GUIDs.
                            // An existing local column is reused as it is, with no update.
                            foreach (MBSv6Column column in solution.Columns)
                            {
                                try
                                {
                                    // Because these two columns are skipped, their associations
                                    // keep the package column GUIDs. Those associations are
                                    // applied only if MBSv6Column.GetItem finds a local column
                                    // under such a GUID.
                                    if ((column.Title == "Title")  || (column.Title == "Description"))
                                    {
                                        // The column exists and must not copied. Ignore it.
                                        continue;
                                    }
                                    MBSv6Column solutionColumn = MBSv6Column.GetAllItems(principalGUID, "", 10, 1).Where(item => item.Title == column.Title).FirstOrDefault();
                                    if (solutionColumn == null)
                                    {
                                        solutionColumn = MBSv6Column.CreateItem(column.Title, column.Description,GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, "SelectedItem", "Items", "SelectedItem");
                                    }


                                    // A column that could be neither found nor created is listed
                                    // by title, and its associations keep the package GUID.
                                    if (solutionColumn != null)
                                    {
                                        // Correct associations
                                        for (int f = 0; f < solution.FormColumnAssociations.Count; f++)
                                        {
                                            if (solution.FormColumnAssociations[f].ColumnGUID == column.GUID)
                                            {
                                                solution.FormColumnAssociations[f].ColumnGUID = solutionColumn.GUID;
                                            }
                                        }
                                    }
                                    else failedParts.Add(column.Title);
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(column.Title + ": " + ex.Message);
                                }
                            }

                            #endregion

                            #region "MBSv6Column/MBSv6Form association"

                            // Runs after both remapping loops, so FormGUID and ColumnGUID now hold
                            // local GUIDs wherever a match or a creation succeeded. Form, column
                            // and app config are read again for each association. If any of them
                            // is missing, the association is skipped without a failure entry.
                            foreach (DTOFormColumn fc in solution.FormColumnAssociations)
                            {
                                try
                                {
                                    MBSv6Form form = MBSv6Form.GetItem(fc.FormGUID, principalGUID);
                                    MBSv6Column column = MBSv6Column.GetItem(fc.ColumnGUID, principalGUID);
                                    MBSv6AppConfig app = MBSv6AppConfig.GetItem(appConfig.GUID, principalGUID);

                                    if ((form != null) && (column != null) &&
                                        (app != null))
                                    {
                                        // A combo box association needs a form that supplies its
                                        // items. That form is found by the title in ItemsSource or
                                        // created empty, and the association is assigned with its
                                        // GUID and the category Standard. No column position is
                                        // set on this path.
                                        if (fc.ControlType == "ItemsComboBox")
                                        {
                                            MBSv6Form itemsForm = MBSv6Form.GetAllItems(principalGUID, "").Where(item => item.Title == fc.ItemsSource).FirstOrDefault();
                                            if (itemsForm == null)
                                            {
                                                // The items form is created with type Form, the same
                                                // column and list view settings as other forms, and
                                                // an empty external key.
                                                itemsForm = MBSv6Form.CreateItem(fc.ItemsSource, String.Empty, "Form", GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, "Columns", "ListView", "");
                                            }

                                            if( itemsForm != null)
                                            {
                                                MBSv6Form.AssignColumn(form, column, app, fc.EditType, "ItemsComboBox", itemsForm.GUID, "Standard");
                                            }
                                            else
                                            {
                                                // Without an items form the association falls back
                                                // to a text box. The changed ControlType makes the
                                                // next if assign it like any plain control.
                                                fc.ControlType = "TextBox";
                                            }
                                        }

                                        // Plain controls are assigned with the package's category,
                                        // then positioned by ColumnOrder for this form, column and
                                        // app config.
                                        if (fc.ControlType != "ItemsComboBox")
                                        {
                                            MBSv6Form.AssignColumn(form, column, app, fc.EditType, fc.ControlType, null, fc.ColumnCategory);
                                            MBSv6Column.SetColumnPosition(form.GUID, column.GUID, app.GUID,
                                                                          GlobalSecurityConfiguration.Instance.CurrentMandant
                                                                                                     .GUID,
                                                                          fc.ColumnOrder);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // The failure entry names the form and column GUIDs, because
                                    // an association carries no title.
                                    failedParts.Add(fc.FormGUID + "/" + fc.ColumnGUID + ": " + ex.Message);
                                }
                            }

                            #endregion

                            #region "Extensible Controls"

                            // Each extensible object is installed from the DLL bytes in the
                            // package entry whose ExtensionGUID equals the object's GUID. Objects
                            // without such an entry are skipped and not listed. The next three
                            // loops repeat these steps and differ only in the type text passed to
                            // CreateItem.
                            foreach (SELLARIOExtensibleObject extObje in solution.ExtensibleControls)
                            {
                                try
                                {
                                    DTOExtensionDLL helper =
                                            solution.DLLConnections.Where(item => item.ExtensionGUID == extObje.GUID).FirstOrDefault();

                                    if (helper != null)
                                    {
                                        // 1st retrieve the DLL and write it to a temporary local folder
                                        string path = @"C:\Temp\";

                                        // The bytes go to one fixed file name under C:\Temp, and
                                        // the folder is created if needed. Every extension reuses
                                        // that name, so each one is written, registered and
                                        // deleted before the next begins.
                                        if (!Directory.Exists(path))
                                            Directory.CreateDirectory(path);

                                        path = path + "solution.package";
                                        SELLARIOFileIO.WriteByteArray2HD(path, helper.ObjectArray);

                                        // 2nd insert it as DLL
                                        SELLARIOExtensibleDLL dll = SELLARIOExtensibleDLL.CreateItem(path, PrincipalGUID.Value,
                                                                             helper.ObjectArray);

                                        // 3rd insert objects parent and the children
                                        SELLARIOExtensibleObject created = null;
                                        // The object is created only when the DLL record exists.
                                        // It keeps the package's title, description, date,
                                        // version, category and namespace, class and method, is
                                        // marked as a custom control, points to the new DLL record
                                        // and gets a new external key.
                                        if (dll != null)
                                        {
                                            created = SELLARIOExtensibleObject.CreateItem(

                                                extObje.Title,
                                                extObje.Description,
                                                extObje.Date,
                                                extObje.Version,
                                                extObje.Category,
                                                "Custom Control",
                                                dll.GUID,
                                                PrincipalGUID.Value,
                                                extObje.Namespace,
                                                extObje.Class,
                                                extObje.Method,
                                                SeriesKeyHelper.GenerateExternalKey());

                                        }
                                        // A null DLL record or object is listed as failed, and the
                                        // temporary file is deleted either way.
                                        if (created == null) failedParts.Add(extObje.Title);

                                        // 3rd delete temporary file
                                        File.Delete(path);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // An exception marks only this extension as failed; the
                                    // remaining extensions are still tried.
                                    failedParts.Add(extObje.Title + ": " + ex.Message);
                                }
                            }

                            #endregion

                            #region "Extensible Events"

                            // Same steps as the control loop, recorded with the type text Custom
                            // Event.
                            foreach (SELLARIOExtensibleObject extObje in solution.ExtensibleEvents)
                            {
                                try
                                {
                                    DTOExtensionDLL helper =
                                            solution.DLLConnections.Where(item => item.ExtensionGUID == extObje.GUID).FirstOrDefault();

                                    if (helper != null)
                                    {
                                        // 1st retrieve the DLL and write it to a temporary local folder
                                        string path = @"C:\Temp\";

                                        if (!Directory.Exists(path))
                                            Directory.CreateDirectory(path);

                                        path = path + "solution.package";
                                        SELLARIOFileIO.WriteByteArray2HD(path, helper.ObjectArray);

                                        // 2nd insert it as DLL
                                        SELLARIOExtensibleDLL dll = SELLARIOExtensibleDLL.CreateItem(path, PrincipalGUID.Value,
                                                                             helper.ObjectArray);

                                        // 3rd insert objects parent and the children
                                        SELLARIOExtensibleObject created = null;
                                        if (dll != null)
                                        {
                                            created = SELLARIOExtensibleObject.CreateItem(

                                                extObje.Title,
                                                extObje.Description,
                                                extObje.Date,
                                                extObje.Version,
                                                extObje.Category,
                                                "Custom Event",
                                                dll.GUID,
                                                PrincipalGUID.Value,
                                                extObje.Namespace,
                                                extObje.Class,
                                                extObje.Method,
                                                SeriesKeyHelper.GenerateExternalKey());

                                        }
                                        if (created == null) failedParts.Add(extObje.Title);

                                        // 3rd delete temporary file
                                        File.Delete(path);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(extObje.Title + ": " + ex.Message);
                                }
                            }
                            #endregion

                            #region "Extensible Self Services"

                            // Same steps as the control loop, recorded with the type text Custom
                            // Self Service.
                            foreach (SELLARIOExtensibleObject extObje in solution.ExtensibleSelfServices)
                            {
                                try
                                {
                                    DTOExtensionDLL helper =
                                            solution.DLLConnections.Where(item => item.ExtensionGUID == extObje.GUID).FirstOrDefault();

                                    if (helper != null)
                                    {
                                        // 1st retrieve the DLL and write it to a temporary local folder
                                        string path = @"C:\Temp\";

                                        if (!Directory.Exists(path))
                                            Directory.CreateDirectory(path);

                                        path = path + "solution.package";
                                        SELLARIOFileIO.WriteByteArray2HD(path, helper.ObjectArray);

                                        // 2nd insert it as DLL
                                        SELLARIOExtensibleDLL dll = SELLARIOExtensibleDLL.CreateItem(path, PrincipalGUID.Value,
                                                                             helper.ObjectArray);

                                        // 3rd insert objects parent and the children
                                        SELLARIOExtensibleObject created = null;
                                        if (dll != null)
                                        {
                                            created = SELLARIOExtensibleObject.CreateItem(

                                                extObje.Title,
                                                extObje.Description,
                                                extObje.Date,
                                                extObje.Version,
                                                extObje.Category,
                                                "Custom Self Service",
                                                dll.GUID,
                                                PrincipalGUID.Value,
                                                extObje.Namespace,
                                                extObje.Class,
                                                extObje.Method,
                                                SeriesKeyHelper.GenerateExternalKey());

                                        }
                                        if (created == null) failedParts.Add(extObje.Title);

                                        // 3rd delete temporary file
                                        File.Delete(path);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(extObje.Title + ": " + ex.Message);
                                }
                            }
                            #endregion

                            #region "Extensible App"

                            // Same steps as the control loop, recorded with the type text Custom
                            // App.
                            foreach (SELLARIOExtensibleObject extObje in solution.ExtensibleApps)
                            {
                                try
                                {
                                    DTOExtensionDLL helper =
                                            solution.DLLConnections.Where(item => item.ExtensionGUID == extObje.GUID).FirstOrDefault();

                                    if (helper != null)
                                    {
                                        // 1st retrieve the DLL and write it to a temporary local folder
                                        string path = @"C:\Temp\";

                                        if (!Directory.Exists(path))
                                            Directory.CreateDirectory(path);

                                        path = path + "solution.package";
                                        SELLARIOFileIO.WriteByteArray2HD(path, helper.ObjectArray);

                                        // 2nd insert it as DLL
                                        SELLARIOExtensibleDLL dll = SELLARIOExtensibleDLL.CreateItem(path, PrincipalGUID.Value,
                                                                             helper.ObjectArray);

                                        // 3rd insert objects parent and the children
                                        SELLARIOExtensibleObject created = null;
                                        if (dll != null)
                                        {
                                            created = SELLARIOExtensibleObject.CreateItem(

                                                extObje.Title,
                                                extObje.Description,
                                                extObje.Date,
                                                extObje.Version,
                                                extObje.Category,
                                                "Custom App",
                                                dll.GUID,
                                                PrincipalGUID.Value,
                                                extObje.Namespace,
                                                extObje.Class,
                                                extObje.Method,
                                                SeriesKeyHelper.GenerateExternalKey());

                                        }
                                        if (created == null) failedParts.Add(extObje.Title);

                                        // 3rd delete temporary file
                                        File.Delete(path);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(extObje.Title + ": " + ex.Message);
                                }
                            }
                            #endregion

                            #region "Templates MasterPage"
                            // Master pages are created from their XAML with the package's title,
                            // description and key under the type Master Page. Templates with empty
                            // XAML are skipped without a failure entry. There is no lookup by
                            // title, so each install adds new template records.
                            foreach (SeriesCustomTemplate item in solution.ExtensibleMasterPages)
                            {
                                try
                                {
                                    if (!String.IsNullOrEmpty(item.XAML))
                                    {
                                        // The XML namespaces are already part of the XAML
                                        if (SeriesCustomTemplate.CreateItem(item.Title,
                                                  item.Description,
                                                  item.Key,
                                                  GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                                  "Master Page",
                                                  item.XAML,
                                                  SeriesKeyHelper.GenerateExternalKey()) == null) failedParts.Add(item.Title);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(item.Title + ": " + ex.Message);
                                }
                            }

                            #endregion

                            #region "Templates PageLayout"
                            // Page layouts follow the master page steps with the type Page Layout.
                            foreach (SeriesCustomTemplate item in solution.ExtensiblePageLayouts)
                            {
                                try
                                {
                                    if (!String.IsNullOrEmpty(item.XAML))
                                    {
                                        // The XML namespaces are already part of the XAML
                                        if (SeriesCustomTemplate.CreateItem(item.Title,
                                                       item.Description,
                                                       item.Key,
                                                       GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                                                       "Page Layout",
                                                       item.XAML,
                                                       SeriesKeyHelper.GenerateExternalKey()) == null) failedParts.Add(item.Title);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    failedParts.Add(item.Title + ": " + ex.Message);
                                }
                            }

                            #endregion


                            // The install is reported complete only when every part was installed.
                            if (failedParts.Count > 0)
                            {
                                // The warning lists one line per failed part, such as a form
                                // title, or a title followed by the exception message. The install
                                // is still concluded by the steps below either way.
                                MessageBox.Show("The solution was installed incompletely. These parts could not be installed:\n" + string.Join("\n", failedParts), "Marketplace", MessageBoxButton.OK, MessageBoxImage.Warning);
                            }

                            // Clears the action and center areas, then reloads the bought
                            // downloads, which looks up the old selection again by GUID.
                            SeriesHelper.ClearAction();
                            SeriesHelper.ClearCenter();
                            LoadDownloads2Download();
                            e.Handled = true;
                        }
                    }

                }
            }

            // Clears the action area without installing anything.
            if (e.Command == "CloseInstallSolutionBox")
            {
                SeriesHelper.ClearAction();
                e.Handled = true;
            }
            #endregion

            #region "#StartServiceRequest"

            // A service request passes the marketplace and unpaid-invoice gates, then opens the
            // request dialog in the center area.
            if (e.Command == "#StartServiceRequest")
            {
                // Check SoldPlatform
                bool result = SeriesOnlineHelper.Check4Marketplace();
                if (!result)
                {
                    e.Handled = true;
                    return;
                }

                // ======= Security ======
                Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                SeriesResponseToken tokenXX = SeriesOnlineHelper.BuildToken(SeriesRequestAction.BuySomething4Buyer);
                if (!SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, tokenXX))
                {
                    string msgIsFriendlyUser = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                    MessageBox.Show(msgIsFriendlyUser, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Information);
                    e.Handled = true;
                    return;
                }
                // ======= Security ======

                SeriesMPCreateServiceRequest control = new SeriesMPCreateServiceRequest();
                SeriesHelper.SetCenter(control);
                e.Handled = true;
            } 

            #endregion

            // Support commands go through DisplayBuySupport, which returns true on every path, so
            // they are always marked handled. The first two commands both open single-level
            // support.
            if (e.Command == "#StartSupportRequest")
            {
                e.Handled = DisplayBuySupport(MBSv6OnlineSupportRequestType.SingleSupport);
            }
            else if (e.Command == "#Start1LevelService")
            {
                e.Handled = DisplayBuySupport(MBSv6OnlineSupportRequestType.SingleSupport);
            }
            else if (e.Command == "#Start2LevelSupport")
            {
                e.Handled = DisplayBuySupport(MBSv6OnlineSupportRequestType.SecondLevelSupport);
            }
            else if (e.Command == "#Start3LevelSupport")
            {
                e.Handled = DisplayBuySupport(MBSv6OnlineSupportRequestType.ThirdLevelSupport);
            }

            // Repeats the loads of the Account setter without assigning a new account. The command
            // is handled even when no account is set, in which case nothing reloads.
            if (e.Command == "#GeneralAccountRefresh")
            {
                if (Account != null)
                {
                    LoadBankAccount();

                    // Wishlist
                    LoadWishlist();

                    // Invoices
                    LoadInvoice();

                    LoadDownloads2Download();
                    LoadDownloads2Activate();

                    LoadOnlineOrders();
                    LoadOnlineSalesOrders();

                    LoadUsers();
                    LoadOnlineRequests();

                    // The account's fields (the credit balance just read) are shown again.
                    NotifyPropertyChanged("Account");
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Static, so it needs no instance. It clears the center area first, which means a refused
        /// check also leaves the center empty. It then applies the marketplace and unpaid-invoice
        /// gates and shows the support dialog for the given level. It returns true on every path,
        /// so callers mark the command consumed.
        /// </summary>
        public static bool DisplayBuySupport(MBSv6OnlineSupportRequestType requestType)
        {
            SeriesHelper.ClearCenter();

            // Check SoldPlatform
            bool result1 = SeriesOnlineHelper.Check4Marketplace();
            if (!result1)
                return true;

            // ======= Security ======
            Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            Guid principalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            SeriesResponseToken tokenXX = SeriesOnlineHelper.BuildToken(SeriesRequestAction.BuySomething4Buyer);
            if (!SeriesOnlineHelper.WebProxy().IsFriendlyUser(userGUID, principalGUID, tokenXX))
            {
                string msgIsFriendlyUser = "You have got a lot of unpaid invoices. Please pay this invoices before you go shopping.";
                MessageBox.Show(msgIsFriendlyUser, "Marketplace Invoice", MessageBoxButton.OK, MessageBoxImage.Information);
                return true;
            }
            // ======= Security ======

            SeriesMPCreateSupportRequest control = new SeriesMPCreateSupportRequest(requestType);
            SeriesHelper.SetCenter(control);
            return true;
        }

        /// <summary>
        /// PageSize, CurrentPage and Matchcode are sent to the server by LoadInvoice, so a change
        /// to any of them refetches the page. Other notifications, such as Account, are ignored
        /// here.
        /// </summary>
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "PageSize")
            {
                LoadInvoice();
            }

            if (e.PropertyName == "CurrentPage")
            {
                LoadInvoice();
            }

            if (e.PropertyName == "Matchcode")
            {
                LoadInvoice();
            }
        }

        /// <summary>
        /// Handles reload messages that other screens raise through the global context. The second
        /// message reloads invoices as well as requests.
        /// </summary>
        private void OnRefresh(object sender, SeriesMessageWorkerArgs e)
        {
            if (e.Handled)
                return; // Message is already resolved

            if (e.Command == "#ReloadOnlineInvoices4DeveloperAccount")
            {
                LoadInvoice();
                e.Handled = true;
            }

            if(e.Command == "#ReloadOnlineRequests4DeveloperAccount")
            {
                LoadInvoice();
                LoadOnlineRequests();
                e.Handled = true;
            }

        }

        /// <summary>
        /// Bound list of the wishlist entries of the singleton online account.
        /// </summary>
        public ObservableCollection<MBSv6OnlineWishlist> WishlistItems
        {
            get { return _WishlistItems; }
            set
            {
                _WishlistItems = value;
                NotifyPropertyChanged("FeatureItems");
            }
        }

        /// <summary>
        /// Restored by GUID after each LoadWishlist, or set to null when the entry is no longer
        /// returned.
        /// </summary>
        MBSv6OnlineWishlist _SelectedWishlist;
        public MBSv6OnlineWishlist SelectedWishlist
        {
            get { return _SelectedWishlist; }
            set
            {
                _SelectedWishlist = value;
                NotifyPropertyChanged("SelectedWishlist");
            }
        }

        /// <summary>
        /// Remembers the selected entry, clears the list, makes sure the singleton online account
        /// is loaded, refills from the server and reselects by GUID. The sentinel new object()
        /// makes the later as-cast yield null when nothing was selected, so no reselection is
        /// tried.
        /// </summary>
        public void LoadWishlist()
        {


            // From the generated server
            object wl = new object();
            if (SelectedWishlist != null)
            {
                wl = SelectedWishlist;
            }

            // The list is emptied before the server call, so a call that throws leaves it empty.
            _WishlistItems.Clear();

            // CheckOnlineAccount is asked to load the singleton account when it is missing. If it
            // is still null afterwards, the list stays empty.
            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineWishlist[] AllWishListByAccount = SeriesOnlineHelper.WebProxy().GetAllWishListEntriesByAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineWishlist item in AllWishListByAccount)
                {

                    _WishlistItems.Add(item);

                }
            }

            // If the previous entry is no longer among the items, FirstOrDefault returns null and
            // the selection is cleared.
            MBSv6OnlineWishlist _wl = wl as MBSv6OnlineWishlist;
            if (_wl != null)
            {
                SelectedWishlist = WishlistItems.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
            }
        }

        /// <summary>
        /// Holds only the page of invoices that LoadInvoice fetched last.
        /// </summary>
        public ObservableCollection<MBSv6OnlineBill> InvoiceItems
        {
            get { return _InvoiceItems; }
            set
            {
                _InvoiceItems = value;
                NotifyPropertyChanged("InvoiceItems");
            }
        }

        /// <summary>
        /// Read by the invoice PDF command and restored by GUID within the freshly loaded page.
        /// </summary>
        MBSv6OnlineBill _SelectedInvoice;
        public MBSv6OnlineBill SelectedInvoice
        {
            get { return _SelectedInvoice; }
            set
            {
                _SelectedInvoice = value;
                NotifyPropertyChanged("SelectedInvoice");
            }
        }

        ObservableCollection<MBSv6OnlineBill> _InvoiceItems =
            new ObservableCollection<MBSv6OnlineBill>();

        /// <summary>
        /// Fetches one page of invoices for the current user and mandant, filtered by Matchcode,
        /// with the total count in the Key of the returned pair. Unlike the other loaders, it does
        /// not depend on the singleton online account.
        /// </summary>
        public void LoadInvoice()
        {
            // From the generated server
            object wl = new object();
            if (SelectedInvoice != null)
            {
                wl = SelectedInvoice;
            }

            _InvoiceItems.Clear();

            // PageSize and CurrentPage are passed to the server as they stand, and the server
            // selects the page.
            KeyValuePairOfInt32ListOfMBSv6OnlineBill invoices = SeriesOnlineHelper.WebProxy().GetInvoiceByClientUserSizing(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, PageSize, CurrentPage, Matchcode);
            MBSv6OnlineBill[] AllInvoices = invoices.Value;
            foreach (MBSv6OnlineBill item in AllInvoices)
                {
                   
                    _InvoiceItems.Add(item);

                }

                // The selection is restored only within the page just loaded, so an invoice on
                // another page leaves nothing selected.
                MBSv6OnlineBill _wl = wl as MBSv6OnlineBill;
                if (_wl != null)
                {
                    SelectedInvoice = InvoiceItems.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
                }

            ItemCount = invoices.Key;
            // Integer division plus one: 45 invoices at PageSize 20 give 45 / 20 = 2, plus 1, so 3
            // pages.
            PageCount = ItemCount / PageSize + 1;
            if (string.IsNullOrEmpty(Matchcode))
            {
                ItemCount = invoices.Key;
                PageCount = ItemCount / PageSize + 1;
            }
        }

        #region "Downloads to activate"

        /// <summary>
        /// Downloads that the server lists for the singleton account to activate as seller.
        /// </summary>
        ObservableCollection<MBSv6OnlineDownload> _Downloads2ActivateItems =
            new ObservableCollection<MBSv6OnlineDownload>();

        public ObservableCollection<MBSv6OnlineDownload> Downloads2ActivateItems
        {
            get { return _Downloads2ActivateItems; }
            set
            {
                _Downloads2ActivateItems = value;
                NotifyPropertyChanged("Downloads2ActivateItems");
            }
        }

        MBSv6OnlineDownload _SelectedDownload2Activate;

        /// <summary>
        /// Selecting a download opens the activation panel in the master page's action area, with
        /// this context as its data. The panel's buttons then act on the stored selection. The
        /// panel is shown only when the application and a SeriesMasterPageBase master page are
        /// available. Setting null stores and notifies only.
        /// </summary>
        public MBSv6OnlineDownload SelectedDownload2Activate
        {
            get { return _SelectedDownload2Activate; }
            set
            {
                _SelectedDownload2Activate = value;

                if (value != null)
                {
                    // Creation of the MasterPage
                    SeriesApplication app = SeriesHelper.GetApplication();
                    if (app == null)
                        return;

                    Quarevel.SELLARIO.Series.Controls.Base.SeriesMasterPageBase lMasterPage = app.GetMasterPage() as Quarevel.SELLARIO.Series.Controls.Base.SeriesMasterPageBase;
                    if (lMasterPage == null)
                        return;

                    SeriesMarketplaceProductionActivateDownload4Buyer control = new SeriesMarketplaceProductionActivateDownload4Buyer();
                    // The action area lies outside the frame, so the panel gets this context here.
                    control.DataContext = this;
                    lMasterPage.Action = control;
                }

                NotifyPropertyChanged("SelectedDownload2Activate");
            }
        }

        /// <summary>
        /// Same refill-and-reselect pattern as LoadWishlist. Reselection goes through the setter,
        /// so a surviving selection reopens the activation panel.
        /// </summary>
        public void LoadDownloads2Activate()
        {
            // From the generated server
            object wl = new object();
            if (SelectedDownload2Activate != null)
            {
                wl = SelectedDownload2Activate;
            }

            _Downloads2ActivateItems.Clear();

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineDownload[] Downloads2Activate = SeriesOnlineHelper.WebProxy().GetDownloads4Seller2Activate(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineDownload item in Downloads2Activate)
                {

                    _Downloads2ActivateItems.Add(item);


                }
            }

            MBSv6OnlineDownload _wl = wl as MBSv6OnlineDownload;
            if (_wl != null)
            {
                SelectedDownload2Activate = Downloads2ActivateItems.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
            }
        } 

        #endregion

        #region "Downloads"

        /// <summary>
        /// Downloads that the server lists for the singleton account to fetch as buyer.
        /// </summary>
        ObservableCollection<MBSv6OnlineDownload> _Downloads2DownloadItems =
            new ObservableCollection<MBSv6OnlineDownload>();

        public ObservableCollection<MBSv6OnlineDownload> Downloads2DownloadItems
        {
            get { return _Downloads2DownloadItems; }
            set
            {
                _Downloads2DownloadItems = value;
                NotifyPropertyChanged("Downloads2DownloadItems");
            }
        }

        MBSv6OnlineDownload _SelectedDownload2Download;

        /// <summary>
        /// Selecting a bought download shows the install panel in the action area. The install
        /// command later reads this property to find the package.
        /// </summary>
        public MBSv6OnlineDownload SelectedDownload2Download
        {
            get { return _SelectedDownload2Download; }
            set
            {
                _SelectedDownload2Download = value;

                if (value != null)
                {
                    // Creation of the MasterPage
                    SeriesApplication app = SeriesHelper.GetApplication();
                    if (app == null)
                        return;

                    Quarevel.SELLARIO.Series.Controls.Base.SeriesMasterPageBase lMasterPage = app.GetMasterPage() as Quarevel.SELLARIO.Series.Controls.Base.SeriesMasterPageBase;
                    if (lMasterPage == null)
                        return;

                    SeriesMarketplaceAccountInstallDownload control = new SeriesMarketplaceAccountInstallDownload();
                    lMasterPage.Action = control;
                }

                NotifyPropertyChanged("SelectedDownload2Download");
            }
        }

        /// <summary>
        /// Refill-and-reselect as in LoadWishlist. A reselected download reopens the install panel
        /// through the setter.
        /// </summary>
        public void LoadDownloads2Download()
        {
            // From the generated server
            object wl = new object();
            if (SelectedDownload2Download != null)
            {
                wl = SelectedDownload2Download;
            }

            _Downloads2DownloadItems.Clear();

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineDownload[] Downloads2Download = SeriesOnlineHelper.WebProxy().GetDownloads4Buyer2Download(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineDownload item in Downloads2Download)
                {

                    _Downloads2DownloadItems.Add(item);


                }
            }

            MBSv6OnlineDownload _wl = wl as MBSv6OnlineDownload;
            if (_wl != null)
            {
                SelectedDownload2Download = Downloads2DownloadItems.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
            }
        } 

        #endregion

        #region "Sales Orders"

        /// <summary>
        /// Orders that the server returns for the singleton account as developer.
        /// </summary>
        ObservableCollection<MBSv6OnlineSalesOrder> _OnlineSalesOrders =
            new ObservableCollection<MBSv6OnlineSalesOrder>();

        public ObservableCollection<MBSv6OnlineSalesOrder> OnlineSalesOrders
        {
            get { return _OnlineSalesOrders; }
            set
            {
                _OnlineSalesOrders = value;
                NotifyPropertyChanged("OnlineSalesOrders");
            }
        }

        MBSv6OnlineSalesOrder _SelectedSalesOrder;

        public MBSv6OnlineSalesOrder SelectedSalesOrder
        {
            get { return _SelectedSalesOrder; }
            set
            {
                _SelectedSalesOrder = value;
                NotifyPropertyChanged("SelectedSalesOrder");
            }
        }

        /// <summary>
        /// Refill-and-reselect by GUID. The SelectedSalesOrder setter only notifies, so reselection
        /// has no side effects.
        /// </summary>
        public void LoadOnlineSalesOrders()
        {
            // From the generated server
            object wl = new object();
            if (SelectedSalesOrder != null)
            {
                wl = SelectedSalesOrder;
            }

            _OnlineSalesOrders.Clear();

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineSalesOrder[] OnlineSalesOrders = SeriesOnlineHelper.WebProxy().GetOrdersByDeveloperAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineSalesOrder item in OnlineSalesOrders)
                {

                    _OnlineSalesOrders.Add(item);


                }
            }

            MBSv6OnlineSalesOrder _wl = wl as MBSv6OnlineSalesOrder;
            if (_wl != null)
            {
                SelectedSalesOrder = OnlineSalesOrders.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
            }
        } 

        #endregion

        #region "Online Orders"

        /// <summary>
        /// Orders that the server returns for the singleton account as buyer. The order PDF command
        /// and the order lines read their selection.
        /// </summary>
        ObservableCollection<MBSv6OnlineSalesOrder> _OnlineOrders =
            new ObservableCollection<MBSv6OnlineSalesOrder>();

        public ObservableCollection<MBSv6OnlineSalesOrder> OnlineOrders
        {
            get { return _OnlineOrders; }
            set
            {
                _OnlineOrders = value;
                NotifyPropertyChanged("OnlineOrders");
            }
        }

        MBSv6OnlineSalesOrder _SelectedOrder;

        /// <summary>
        /// Setting the order reloads SalesOrderCardItems before notifying, so the lines already
        /// match when the change is announced. Null empties the lines.
        /// </summary>
        public MBSv6OnlineSalesOrder SelectedOrder
        {
            get { return _SelectedOrder; }
            set
            {
                _SelectedOrder = value;
                LoadOrderItemsByOrder();
                NotifyPropertyChanged("SelectedOrder");
            }
        }

        /// <summary>
        /// Reselection by GUID runs the SelectedOrder setter, which reloads the order lines. An
        /// order that vanished leaves the lines empty.
        /// </summary>
        public void LoadOnlineOrders()
        {
            // From the generated server
            object wl = new object();
            if (SelectedOrder != null)
            {
                wl = SelectedOrder;
            }

            _OnlineOrders.Clear();

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineSalesOrder[] OnlineSalesOrders = SeriesOnlineHelper.WebProxy().GetOrdersByOnlineAccount(SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineSalesOrder item in OnlineSalesOrders)
                {

                    _OnlineOrders.Add(item);


                }
            }

            MBSv6OnlineSalesOrder _wl = wl as MBSv6OnlineSalesOrder;
            if (_wl != null)
            {
                SelectedOrder = OnlineOrders.Where(item => item.GUID == _wl.GUID).FirstOrDefault();
            }
        } 

        #endregion

        #region "Online Requests"

        ObservableCollection<MBSv6OnlineRequest> _OnlineRequests =
            new ObservableCollection<MBSv6OnlineRequest>();

        public ObservableCollection<MBSv6OnlineRequest> OnlineRequests
        {
            get { return _OnlineRequests; }
            set
            {
                _OnlineRequests = value;
                NotifyPropertyChanged("OnlineRequests");
            }
        }

        MBSv6OnlineRequest _SelectedRequest;

        public MBSv6OnlineRequest SelectedRequest
        {
            get { return _SelectedRequest; }
            set
            {
                _SelectedRequest = value;
                NotifyPropertyChanged("SelectedRequest");
            }
        }

        /// <summary>
        /// Requests for the singleton account's principal and GUID. No selection is restored, so
        /// SelectedRequest keeps whatever object it held before.
        /// </summary>
        public void LoadOnlineRequests()
        {
            _OnlineRequests.Clear();

            if (SeriesMarketplaceSingle.ME.OnlineAccount == null)
            {
                SeriesMarketplaceSingle.ME.CheckOnlineAccount();
            }

            if (SeriesMarketplaceSingle.ME.OnlineAccount != null)
            {
                MBSv6OnlineRequest[] OnlineRequests = SeriesOnlineHelper.WebProxy().GetAllRequestByUser(SeriesMarketplaceSingle.ME.OnlineAccount.PrincipalGUID, SeriesMarketplaceSingle.ME.OnlineAccount.GUID);
                foreach (MBSv6OnlineRequest item in OnlineRequests)
                {

                    _OnlineRequests.Add(item);

                }
            }
        } 

        #endregion

        #region "MBSv6OnlineSalesOrder (Card)"
        /// <summary>
        /// Lines of the selected bought order, refilled by LoadOrderItemsByOrder.
        /// </summary>
        ObservableCollection<MBSv6OnlineCardEntry> _SalesOrderCardItems =
            new ObservableCollection<MBSv6OnlineCardEntry>();

        public ObservableCollection<MBSv6OnlineCardEntry> SalesOrderCardItems
        {
            get { return _SalesOrderCardItems; }
            set
            {
                _SalesOrderCardItems = value;
                NotifyPropertyChanged("SalesOrderCardItems");
            }
        }

        /// <summary>
        /// Loads every card entry of the selected order's invoice, without the developer filter
        /// used for the order PDF. Both SelectedOrder and Account must be set; otherwise the list
        /// is only emptied.
        /// </summary>
        public void LoadOrderItemsByOrder()
        {
            SalesOrderCardItems.Clear();
            if (SelectedOrder != null)
            {
                if (Account != null)
                {
                    MBSv6OnlineCardEntry[] OnlineSalesOrdersCards = SeriesOnlineHelper.WebProxy().GetAllItemsByInvoice(SelectedOrder.InvoiceGUID);
                    foreach (MBSv6OnlineCardEntry item in OnlineSalesOrdersCards)
                    {

                        SalesOrderCardItems.Add(item);

                    }
                }
            }

        } 
        #endregion

        #region "Users"
        ObservableCollection<SELLARIOUser> _UserItems =
            new ObservableCollection<SELLARIOUser>();

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get { return _UserItems; }
            set
            {
                _UserItems = value;
                NotifyPropertyChanged("UserItems");
            }
        }

        /// <summary>
        /// Read by the licence extension command. LoadUsers does not restore it.
        /// </summary>
        SELLARIOUser _SelectedUser;
        public SELLARIOUser SelectedUser
        {
            get { return _SelectedUser; }
            set
            {
                _SelectedUser = value;
                NotifyPropertyChanged("SelectedUser");
            }
        }

        /// <summary>
        /// Lists the local users of this context's principal. A principal object that carries only
        /// the GUID is passed to the query. PrincipalGUID must have a value, since .Value is read.
        /// </summary>
        public void LoadUsers()
        {
            _UserItems.Clear();
            SELLARIOPrincipal p = new SELLARIOPrincipal();
            p.GUID = PrincipalGUID.Value;
            foreach (SELLARIOUser item in SELLARIOUser.GetAllUsersByPrincipal(p))
            {
                UserItems.Add(item);
            }


        }

        /// <summary>
        /// Writes the server balance into Account.CreditBalance without raising a notification.
        /// Both callers raise Account afterwards.
        /// </summary>
        public void LoadBankAccount()
        {
            if (Account != null)
            {
                Account.CreditBalance = SeriesOnlineHelper.WebProxy().GetBankAmountByAccount(Account.GUID);
            }
                
        }  

        #endregion

        #region "helpers"
        /// <summary>
        /// Returns false with a message for the first unmet rule, checked in this order: no
        /// account, a missing contact field, then any of the three agreement dates unset. Only a
        /// true result lets the credit point purchase go on.
        /// </summary>
        private bool CheckAccountPreCondition()
        {
            if (Account == null)
            {
                string msg = "Please select an account.";
                MessageBox.Show(msg, "Marketplace", MessageBoxButton.OK, MessageBoxImage.Information);
                return false;
            }
            else
            {
                if (Account != null)
                {
                    if (string.IsNullOrEmpty(Account.Name) || string.IsNullOrEmpty(Account.EMail) ||
                        string.IsNullOrEmpty(Account.Phone) || string.IsNullOrEmpty(Account.Street) ||
                        string.IsNullOrEmpty(Account.No) || string.IsNullOrEmpty(Account.Code) ||
                        string.IsNullOrEmpty(Account.City) ||
                        string.IsNullOrEmpty(Account.Phone) || string.IsNullOrEmpty(Account.EMail))
                    {
                        string msg = "Please define Contact, E-Mail, Phone, Street, No., Code, City, etc.";
                        MessageBox.Show(msg, "Marketplace", MessageBoxButton.OK, MessageBoxImage.Information);
                        return false;
                    }
                }

                // All three acceptance dates must be set. One missing date is enough to stop the
                // purchase.
                if (Account.PrivacyPolicyAcceptanceDate == null || Account.DevelopmentAcceptanceDate == null || Account.PlatformAcceptanceDate == null)
                {
                    string msg = "Please accept agreements in your Account.";
                    MessageBox.Show(msg, "Marketplace", MessageBoxButton.OK, MessageBoxImage.Information);
                    return false;
                }
                
                
                return true;
            }
        }
        #endregion


        /// <summary>
        /// Runs the base cleanup, then detaches the handlers attached in the constructor, so the
        /// global context stops routing commands and refresh messages to this instance.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            PropertyChanged -= OnCurrentPropertyChanged;

            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
            SeriesGlobalContext.ME.RefreshMessage -= OnRefresh;
        }
    }
}
