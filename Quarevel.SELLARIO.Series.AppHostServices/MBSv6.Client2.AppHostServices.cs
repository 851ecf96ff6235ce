/*
 * Provides a WPF page designer for one form, extension methods that hand out the app host's
 * registration and creation views, and a registration control bound to the OK command. The
 * designer fills three combo boxes and a layout from its template in OnApplyTemplate. It lists the
 * draggable custom controls when loaded and puts each saved control into its layout slot for the
 * chosen app configuration. Picking a page layout or a custom template writes the choice back to
 * the form or to the app packages. A global button event drives Back and Refresh, and Dispose or
 * Unloaded detaches it. The registration control sets its own register context as DataContext and
 * lets OK run only while that context can register.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Extensibility.Components;
using Quarevel.SELLARIO.v6.Microsoft.Services;
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Designer surface for the form given to the constructor; the template must supply the named
    /// parts stpControls, cboAppConfig, cboPageLayout, cboCustomPageLayout and pl.
    /// </summary>
    public class SeriesAdminPageDesigner : SeriesControlBase
    {
        #region Member variables
        /// <summary>
        /// Serves both as the Type filter for the draggable extensible objects and as the type
        /// argument when loading the stored joins, so the two lists describe the same kind of
        /// control.
        /// </summary>
        private const string _type = "Custom Control";
        private Panel pan;
        private SeriesPageLayoutBase pl;
        private SeriesComboBox cbo, cboPL, cboCPL;
        private MBSv6Form _SelectedForm;

        /// <summary>
        /// Defaults to the enum's default value, which is what the constructor also gets when the
        /// form's stored value matches no member name.
        /// </summary>
        public static readonly DependencyProperty PageLayoutTypeProperty = DependencyProperty.Register("PageLayoutType", typeof(SeriesPageLayoutType), typeof(SeriesAdminPageDesigner), new UIPropertyMetadata(default(SeriesPageLayoutType)));

        #endregion

        #region Properties
        /// <summary>
        /// These properties wrap the same fields that OnApplyTemplate fills, so assigning one from
        /// outside changes what the selection handlers and LoadExtensibleControls read.
        /// </summary>
        public SeriesPageLayoutBase CurrentPageLayout { get { return pl; } set { pl = value; } }
        public SeriesComboBox AppConfigSelector { get { return cbo; } set { cbo = value; } }
        public SeriesComboBox PageLayoutSelector { get { return cboPL; } set { cboPL = value; } }
        public SeriesComboBox CustomPageLayoutSelector { get { return cboCPL; } set { cboCPL = value; } }
        public MBSv6Form Form { get { return _SelectedForm; } set { _SelectedForm = value; } }
        public SeriesPageLayoutType PageLayoutType
        {
            get { return (SeriesPageLayoutType)GetValue(PageLayoutTypeProperty); }

            set { SetValue(PageLayoutTypeProperty, value); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// _form must not be null, because its PageLayoutValue is read at once to pick the matching
        /// enum member by name.
        /// </summary>
        public SeriesAdminPageDesigner(MBSv6Form _form)
        {
            Form = _form;

            this.PageLayoutType = Enum.GetValues(typeof(SeriesPageLayoutType)).Cast<SeriesPageLayoutType>().Where((layoutType) => layoutType.ToString() == this.Form.PageLayoutValue).FirstOrDefault();

            // Tracking Form Button
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);

            // Loaded can fire more than once; LoadControls clears the panel first, so the list is
            // rebuilt rather than doubled.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // Left on the global event, a designer shown before would take the Back and Refresh
            // of the one shown now.
            this.Unloaded += delegate { Dispose(); };
        }

        static SeriesAdminPageDesigner()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesAdminPageDesigner), new FrameworkPropertyMetadata(typeof(SeriesAdminPageDesigner)));
        }

        /// <summary>
        /// Runs only when Dispose did not call GC.SuppressFinalize, and removes the same handlers
        /// Dispose removes; a new delegate on the same target and method compares equal, so the
        /// removal matches the earlier add.
        /// </summary>
        ~SeriesAdminPageDesigner()
        {
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);

            this.Loaded -= new RoutedEventHandler(OnLoaded);
        }
        #endregion

        #region Event Handler
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            LoadControls();
        }
        /// <summary>
        /// The button event is global, so every designer still subscribed sees each click; setting
        /// Handled lets the first one that acts stop the others.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // is it handled 
            if (e.Handled) return;

            // prüfen ob Objekt sich angesprochen fühlen muss
            if (e.Command == "#GoBackFromPageDesigner")
            {
                // The form is read from the host instance and assigned back through its property
                // before the menu worker runs.
                MBSv6Form form = MBSv6AppHostServicesInstance.ME.Form;
                MBSv6AppHostServicesInstance.ME.Form = form; // setter method

                if (form != null)
                {
                    // Hands the form and its GUID to the global context as a MenuSelected worker,
                    // which leaves the designer for that form's menu entry.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.MenuSelected, this, "MenuSelected", form, form.GUID, null, 0, string.Empty);
                }

                e.Handled = true;
            }

            if (e.Command == "#RefreshPageDesigner")
            {
                // Rebuilds the layout slots from the stored joins without touching the draggable
                // list on the left.
                LoadExtensibleControls();
                e.Handled = true;
            }
        }
        /// <summary>
        /// A new app configuration changes which stored joins apply, so the slots are rebuilt for
        /// it.
        /// </summary>
        private void OnAppConfigChanged(object sender, SelectionChangedEventArgs e)
        {
            LoadExtensibleControls();
        }
        private void OnPageLayoutChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangePageLayout();
        }
        private void OnCustomPageLayoutChanged(object sender, SelectionChangedEventArgs e)
        {
            ChangeCustomPageLayout();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Relies on OnApplyTemplate having found stpControls, which happens before Loaded; each
        /// object found becomes a drag item tied to this form.
        /// </summary>
        private void LoadControls()
        {
            // clear controls
            pan.Children.Clear();

            // load controls
            List<SELLARIOExtensibleObject> ctrls = SELLARIOExtensibleObject.GetItemsByMatchcode(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, null).Where((item) => item.Type == _type).ToList();

            // add controls for general admin
            foreach (SELLARIOExtensibleObject ex in ctrls)
            {
                // Stamps the form's GUID on each object so a drop made from this drag item is tied
                // to the form being designed.
                ex.HelperFormGUID = Form.GUID;

                SeriesPageDesignerDragItem pd = new SeriesPageDesignerDragItem(ex);
                pd.Background = SeriesColors.GlobalAccent;
                pd.Margin = new Thickness(5.0,3.0,5.0,2.0);
                pan.Children.Add(pd);
            }

        }

        /// <summary>
        /// Returns without change until the layout exists and a MBSv6AppConfig is selected; the
        /// joins are loaded for the mandant, type and form, then narrowed to that configuration.
        /// </summary>
        public void LoadExtensibleControls()
        {
            if (CurrentPageLayout == null) return;

            if(AppConfigSelector == null) return;

            if (AppConfigSelector.SelectedItem == null) return;

            MBSv6AppConfig config = AppConfigSelector.SelectedItem as MBSv6AppConfig;

            if (config == null) return;

            List<SELLARIOJoinExtensible> ctrls = SELLARIOJoinExtensible.GetItemsByMatchcodeWithoutBinary(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, _type, Form.GUID).Where(item => item.AppConfigGUID == config.GUID).ToList();

            // Layouts neu laden
            string[] fields = { "PL_Header", "PL_Search", "PL_Menu", "PL_TaskBar", "PL_Before_Action", "PL_Action", "PL_After_Action", "PL_Before_List", "PL_List", "PL_After_List", "PL_Before_Edit", "PL_Edit", "PL_After_Edit", "PL_Before_Related", "PL_Related", "PL_After_Related" };

            foreach (string field in fields)
            {
                // Turns a field into the layout property name, for example PL_Before_List becomes
                // PLBeforeList and then BeforeList; every field is first set to null by reflection
                // to drop the previous contents.
                string pos = field.Replace("_", "");
                pos = pos.Replace("PL", "");
                SeriesHelper.SetReflectionProperty(pos, CurrentPageLayout, null);
            }

            // The fourteen named slots get fresh empty drop targets, so a slot with no stored join
            // stays a target for dragging a control onto.
            pl.Header = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Header);
            pl.Search = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Search);
            pl.Menu = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Menu);
            pl.TaskBar = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_TaskBar);
            pl.BeforeList = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_List);
            pl.List = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_List);
            pl.AfterList = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_List);
            pl.BeforeEdit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_Edit);
            pl.Edit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Edit);
            pl.AfterEdit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_Edit);
            pl.BeforeRelated = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_Related);
            pl.Related = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Related);
            pl.AfterRelated = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_Related);
            pl.Action = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Action);

            foreach (string field in fields)
            {
                // Only the first join whose Type equals the field is used, so a second join for
                // the same slot is not shown.
                SELLARIOJoinExtensible join = ctrls.Where(item => item.Type == field).FirstOrDefault();
                if (join != null)
                {
                    string pos = field.Replace("_", "");
                    pos = pos.Replace("PL", "");
                    SeriesPageDesignerInterfaceItem sdii = new SeriesPageDesignerInterfaceItem(join);
                    sdii.Margin = new Thickness(5.0);
                    // The slot name lets a later drag and drop know which position the item came
                    // from.
                    sdii.ControlPosition = field; // important for drag and drop
                    // Replaces the empty drop target in that slot with the stored control.
                    SeriesHelper.SetReflectionProperty(pos, CurrentPageLayout, sdii); 
                }
            }

        }

        /// <summary>
        /// Saves only when the selected title names a SeriesPageLayoutType member; the layout
        /// changes first, then the form keeps the title and is written with UpdateItem.
        /// </summary>
        private void ChangePageLayout()
        {
            if (CurrentPageLayout == null) return;

            if (PageLayoutSelector == null) return;

            if (PageLayoutSelector.SelectedItem == null) return;

            SELLARIOBaseObject _pl = PageLayoutSelector.SelectedItem as SELLARIOBaseObject;

            if (_pl == null) return;

            // Matches by enum member name, so a title must be spelled exactly as the member; the
            // first match wins and no match gives the default.
            SeriesPageLayoutType pt = Enum.GetValues(typeof(SeriesPageLayoutType)).Cast<SeriesPageLayoutType>().Where((layoutType) => layoutType.ToString() == _pl.Title).FirstOrDefault();

            // A title that matches no enum member yields the default value NULL (0), and that case
            // is ignored, so nothing is saved. The member NULL itself can never be picked here.
            if (pt != SeriesPageLayoutType.NULL)
            {
                CurrentPageLayout.PageLayoutType = pt;

                Form.PageLayoutValue = _pl.Title;

                MBSv6Form.UpdateItem(Form);
            }
        }

        /// <summary>
        /// Loads a custom master page for the layout. It does nothing when the layout, the selector
        /// or a SELLARIOBaseObject selection is missing.
        /// </summary>
        private void ChangeCustomPageLayout()
        {
            if (CurrentPageLayout == null) return;

            if (CustomPageLayoutSelector == null) return;

            if (CustomPageLayoutSelector.SelectedItem == null) return;

            SELLARIOBaseObject _pl = CustomPageLayoutSelector.SelectedItem as SELLARIOBaseObject;

            if (_pl == null) return;

            // The template is fetched by the selected item's GUID within the current mandant; the
            // combo box is filled with SeriesCustomTemplate items.
            SELLARIOBaseObject custom = this.CustomPageLayoutSelector.SelectedItem as SELLARIOBaseObject;

            if (custom != null)
            {
                ControlTemplate ct = null;

                try
                {
                    SeriesCustomTemplate template = SeriesCustomTemplate.GetItem((custom).GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

                    if (template != null)
                    {
                        if ((!string.IsNullOrEmpty(template.Template)))
                        {
                            if (!string.IsNullOrEmpty(template.Key))
                            {
                                try
                                {
                                    // The stored text must be XAML whose root is a
                                    // ResourceDictionary; any other root makes the cast yield null
                                    // and nothing changes.
                                    ResourceDictionary rd = (XamlReader.Parse(template.Template) as ResourceDictionary);
                                    if (rd != null)
                                    {
                                        // A key that is absent or names something other than a
                                        // ControlTemplate leaves ct null, so the layout keeps its
                                        // current template.
                                        ct = (rd[template.Key] as ControlTemplate);
                                        if (ct != null)
                                        {
                                            // The template is applied before the packages are
                                            // saved, so an exception thrown while saving still
                                            // leaves the new look on screen.
                                            this.CurrentPageLayout.Template = ct;

                                            // The form's entries in the chosen app configuration
                                            // keep the layout; the client applies it when it
                                            // shows the form.
                                            MBSv6AppConfig config = this.AppConfigSelector.SelectedItem as MBSv6AppConfig;
                                            if (config != null)
                                            {
                                                // Every package of the selected configuration that
                                                // belongs to this form gets the template's GUID;
                                                // with no configuration selected, only the screen
                                                // changes.
                                                foreach (MBSv6AppPackage package in MBSv6AppPackage.GetAllItems(config).Where(item => item.FormGUID == Form.GUID))
                                                {
                                                    package.CustomPageLayoutGUID = custom.GUID;
                                                    MBSv6AppPackage.UpdateCustomPageLayout(package);
                                                }
                                            }
                                        }
                                    }
                                }
                                catch (Exception exce)
                                {
                                    // Parse and save errors land here, and the outer catch covers
                                    // GetItem; both show the message with the same caption and do
                                    // not rethrow.
                                    MessageBox.Show(exce.Message, "Fehler beim laden der MasterPage.");
                                }
                            }
                        }
                    }
                }
                catch (Exception exx)
                {
                    MessageBox.Show(exx.Message, "Fehler beim laden der MasterPage.");
                }
            }
        }
        

        #endregion

        #region SeriesControlBase Methods

       /// <summary>
       /// Looks up each template part by name; a missing part stays null, and the handlers and
       /// LoadExtensibleControls then return early for it.
       /// </summary>
       public override void OnApplyTemplate()
        {
            // apply template
            base.OnApplyTemplate();

            // resolve controls
            this.pan = base.Template.FindName("stpControls", this) as Panel;

            this.cbo = base.Template.FindName("cboAppConfig", this) as SeriesComboBox;

            if (this.cbo != null)
            {
                this.cbo.Items.Clear();

                // Only configurations with IsDesignedApp set are offered, taken from the current
                // mandant.
                List<MBSv6AppConfig> items = MBSv6AppConfig.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

                foreach (MBSv6AppConfig item in items.Where((app) => app.IsDesignedApp))
                {
                    this.cbo.Items.Add((item));
                }

                this.cbo.SelectionChanged += new SelectionChangedEventHandler(this.OnAppConfigChanged);
            }

            this.cboPL = base.Template.FindName("cboPageLayout", this) as SeriesComboBox;

            if (this.cboPL != null)
            {
                this.cboPL.Items.Clear();

                SELLARIOBaseObject selectedObj = null;

                // Each allowed layout name is wrapped in a SELLARIOBaseObject whose Title holds
                // the name; that Title is what ChangePageLayout matches against the enum.
                foreach (string item in SeriesHelper.AllowedPageLayouts)
                {
                    SELLARIOBaseObject pageLayout = new SELLARIOBaseObject();
                    pageLayout.Title = item;
                    this.cboPL.Items.Add(pageLayout);

                    if (pageLayout.Title == this.Form.PageLayoutValue)
                    {
                        selectedObj = pageLayout;
                    }
                }

                if (selectedObj != null)
                {
                    // The form's current layout is preselected before the handler below is
                    // attached, so opening the designer does not run ChangePageLayout and save the
                    // form again.
                    this.cboPL.SelectedItem = this.cboPL.Items.Cast<SELLARIOBaseObject>().Where((tit) => tit.Title == selectedObj.Title).FirstOrDefault();
                }


                // Attached only after the preselection, so only a choice made by the user saves.
                this.cboPL.SelectionChanged += new SelectionChangedEventHandler(this.OnPageLayoutChanged);
            }

            this.cboCPL = base.Template.FindName("cboCustomPageLayout", this) as SeriesComboBox;

            if (this.cboCPL != null)
            {
                this.cboCPL.Items.Clear();

                // The mandant's templates of the "Page Layout" editor.
                foreach (SeriesCustomTemplate item in SeriesCustomTemplate.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, "Page Layout"))
                {
                    // No template is preselected, so ChangeCustomPageLayout runs only when the
                    // user picks one.
                    this.cboCPL.Items.Add(item);
                }

                this.cboCPL.SelectionChanged += new SelectionChangedEventHandler(this.OnCustomPageLayoutChanged);
            }

            // Control Template
            this.pl = base.Template.FindName("pl", this) as SeriesPageLayoutBase;

            // The layout starts with the same fourteen empty drop targets that
            // LoadExtensibleControls sets up, so it can take drops before any configuration is
            // chosen.
            if (this.pl != null)
            {
                this.pl.Header = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Header);
                this.pl.Search = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Search);
                this.pl.Menu = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Menu);
                this.pl.TaskBar = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_TaskBar);
                this.pl.BeforeList = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_List);
                this.pl.List = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_List);
                this.pl.AfterList = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_List);
                this.pl.BeforeEdit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_Edit);
                this.pl.Edit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Edit);
                this.pl.AfterEdit = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_Edit);
                this.pl.BeforeRelated = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Before_Related);
                this.pl.Related = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Related);
                this.pl.AfterRelated = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_After_Related);
                this.pl.Action = new SeriesPageDesignerDropItem(SeriesExtensibleControl.PL_Action);
            }
        }

        /// <summary>
        /// Control Dispose methode
        /// </summary>
        public override void Dispose()
        {
           // dispose base
            base.Dispose();

            // Tracking Form Button
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(this.OnClick);

            // Unhooking the global event matters most, since the static context would otherwise
            // keep this designer alive and let it answer Back and Refresh; SuppressFinalize then
            // keeps the finalizer from running.
            this.Loaded -= new RoutedEventHandler(this.OnLoaded);

            GC.SuppressFinalize(this);
        }

        #endregion
    }
}


namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Extension methods place the host's views into a SeriesBoxFrame; the parameterless overloads
    /// return the same properties of SeriesAppHostInstance.ME.
    /// </summary>
    public static class SeriesAppHostHelper
    {
        public static void SeriesAppHostRegisterApp(this SeriesBoxFrame ctl)
        {
            ctl.Content = SeriesAppHostInstance.ME.RegisterApp;
        }

        public static void SeriesAppHostCreateModul(this SeriesBoxFrame ctl)
        {
            ctl.Content = SeriesAppHostInstance.ME.CreateModul;
        }

        public static void SeriesAppHostCreateForm(this SeriesBoxFrame ctl)
        {
            ctl.Content = SeriesAppHostInstance.ME.CreateForm;
        }

        public static SeriesRegisterApp SeriesAppHostRegisterApp()
        {
            return SeriesAppHostInstance.ME.RegisterApp;
        }

        public static SeriesCreateModul SeriesAppHostCreateModul()
        {
            return SeriesAppHostInstance.ME.CreateModul;
        }

        public static SeriesCreateForm SeriesAppHostCreateForm()
        {
            return SeriesAppHostInstance.ME.CreateForm;
        }

        public static SeriesAppHostWelcome SeriesAppHostWelcome()
        {
            return SeriesAppHostInstance.ME.Welcome;
        }
    }
}
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Registration view whose OK command calls Register on its context; it must sit inside a
    /// Window when it loads.
    /// </summary>
    public class SeriesRegisterApp : SeriesControlBase
    {
        private SeriesAppHostRegisterContext ctx;

        public SeriesRegisterApp()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesRegisterApp()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRegisterApp), new FrameworkPropertyMetadata(typeof(SeriesRegisterApp)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void InitializeComponents()
        {
            RegisterCommands();
        }

        private void RegisterCommands()
        {
            // Clears every command binding on the parent window before adding OK, so reloading
            // keeps one binding, and bindings other code put on that window are removed as well.
            SeriesHelper.TryFindParent<Window>(this).CommandBindings.Clear();
            CommandBinding cb = new CommandBinding(SeriesCommands.OK);
            cb.Executed += new ExecutedRoutedEventHandler(OnRegister);
            cb.CanExecute += new CanExecuteRoutedEventHandler(OnCanLogIn);
            SeriesHelper.TryFindParent<Window>(this).CommandBindings.Add(cb);
        }

        /// <summary>
        /// OK is enabled only while the DataContext is a register context and its CanRegister is
        /// true; before OnApplyTemplate sets the context, or after DataContext is replaced with
        /// another type, it stays disabled.
        /// </summary>
        private void OnCanLogIn(object sender, CanExecuteRoutedEventArgs e)
        {
            SeriesAppHostRegisterContext context = GetContext();
            e.CanExecute = context != null && context.CanRegister;
        }

        private void OnRegister(object sender, ExecutedRoutedEventArgs e)
        {
            // The context is read again at execution time, so a DataContext swapped after loading
            // is the one that registers.
            SeriesAppHostRegisterContext context = GetContext();
            if (context != null)
            {
                context.Register();
            }
        }

        private SeriesAppHostRegisterContext GetContext()
        {
            return this.DataContext as SeriesAppHostRegisterContext;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A new context for the current mandant and user is made each time the template is
            // applied, and it replaces any DataContext set earlier.
            this.ctx = new SeriesAppHostRegisterContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            this.DataContext = this.ctx;
        }
    }
}
