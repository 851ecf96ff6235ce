/*
 * Shows a user the self-service applications that fit their roles, and opens a chosen one as the
 * current content. When the template is applied, it builds a context from the current mandant and
 * user GUIDs and makes that context the DataContext. It then reads the user's related business
 * hierarchy types and, for each of eight role titles it finds, sets the matching visibility
 * property to Visible and fills the named template panel with one push button per self-service
 * entry. A button click resolves the entry's binary by GUID, loads it as a SeriesControlBase and
 * hands it to SeriesHelper.SetContent. The context is disposed by both Dispose and the finalizer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Business.Services;



namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Implements Host for SelfService Applications.
    /// </summary>
    public class SeriesSelfServiceHost : SeriesControlBase
    {
        /// <summary>
        /// Each call of OnApplyTemplate assigns a new instance here. It is the DataContext and the
        /// source of the per-role self-service lists.
        /// </summary>
        private SeriesCustomSelfServiceHostContext ctx;

        /// <summary>
        /// All eight visibility properties default to Collapsed. OnApplyTemplate only ever switches
        /// one to Visible when the matching relationship title is present, and nothing in this
        /// class sets any of them back to Collapsed.
        /// </summary>
        public static readonly DependencyProperty BoardVisibilityProperty = DependencyProperty.Register("BoardVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty ManagementVisibilityProperty = DependencyProperty.Register("ManagementVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty LeadVisibilityProperty = DependencyProperty.Register("LeadVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// CCVisibility is driven by the "IsFinance" relationship title, not by any title
        /// containing CC.
        /// </summary>
        public static readonly DependencyProperty CCVisibilityProperty = DependencyProperty.Register("CCVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
          
        public static readonly DependencyProperty HCMVisibilityProperty = DependencyProperty.Register("HCMVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty SupervisorVisibilityProperty = DependencyProperty.Register("SupervisorVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty SpecialistVisibilityProperty = DependencyProperty.Register("SpecialistVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty EmployeeVisibilityProperty = DependencyProperty.Register("EmployeeVisibility", typeof(Visibility), typeof(SeriesSelfServiceHost), new UIPropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// These CLR wrappers go through GetValue and SetValue, so values set from code and values
        /// from bindings or styles share the same dependency property store.
        /// </summary>
        public Visibility BoardVisibility { get { return (Visibility)GetValue(BoardVisibilityProperty); } set { SetValue(BoardVisibilityProperty, value); } }
        public Visibility ManagementVisibility { get { return (Visibility)GetValue(ManagementVisibilityProperty); } set { SetValue(ManagementVisibilityProperty, value); } }
        public Visibility LeadVisibility { get { return (Visibility)GetValue(LeadVisibilityProperty); } set { SetValue(LeadVisibilityProperty, value); } }
        public Visibility CCVisibility { get { return (Visibility)GetValue(CCVisibilityProperty); } set { SetValue(CCVisibilityProperty, value); } }


        public Visibility HCMVisibility { get { return (Visibility)GetValue(HCMVisibilityProperty); } set { SetValue(HCMVisibilityProperty, value); } }
        public Visibility SupervisorVisibility { get { return (Visibility)GetValue(SupervisorVisibilityProperty); } set { SetValue(SupervisorVisibilityProperty, value); } }
        public Visibility SpecialistVisibility { get { return (Visibility)GetValue(SpecialistVisibilityProperty); } set { SetValue(SpecialistVisibilityProperty, value); } }
        public Visibility EmployeeVisibility { get { return (Visibility)GetValue(EmployeeVisibilityProperty); } set { SetValue(EmployeeVisibilityProperty, value); } }

        public SeriesSelfServiceHost()
            : base()
        {

        }
        /// <summary>
        /// Overriding DefaultStyleKey makes WPF look up the default style and template keyed by
        /// this type rather than the base type. The panel names searched with FindName in
        /// OnApplyTemplate must exist in that template.
        /// </summary>
        static SeriesSelfServiceHost()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesSelfServiceHost),
                    new FrameworkPropertyMetadata(typeof(SeriesSelfServiceHost)));
        }

        /// <summary>
        /// Disposes the context if one was created. It covers the case where Dispose was never
        /// called.
        /// </summary>
        ~SeriesSelfServiceHost()
        {
            if (ctx != null)
            {
                ctx.Dispose();
            }
        }

        /// <summary>
        /// Precondition: extObj must be non-null, because its Title is read first. The object is
        /// stored in Tag so OnServiceClick can get it back from the sender, and the button is
        /// appended after any children already in the panel.
        /// </summary>
        private void BuildPushButton(Panel pan, SELLARIOExtensibleObject extObj)
        {
            SeriesPushButton pb = new SeriesPushButton(extObj.Title, new Thickness(5.0));
            pb.Tag = extObj;
            pb.Click += new RoutedEventHandler(OnServiceClick);
            pan.Children.Add(pb);
        }

        /// <summary>
        /// Every step is guarded. A non-button sender, a missing Tag, a Tag of another type, a
        /// missing GUID, no matching binary, a binary without bytes, or a loaded object that is not
        /// a SeriesControlBase each ends the handler silently with no content change.
        /// </summary>
        private void OnServiceClick(object sender, RoutedEventArgs e)
        {
            SeriesPushButton pb = sender as SeriesPushButton;
            if (pb != null)
            {
                if (pb.Tag != null)
                {
                    SELLARIOExtensibleObject extObj = pb.Tag as SELLARIOExtensibleObject;
                    if (extObj != null)
                    {
                        // DllReferenceGUID is nullable. Entries without it cannot be opened.
                        if (extObj.DllReferenceGUID != null)
                        {
                            // Takes the first binary in ME.Binaries whose GUID equals the entry's
                            // reference. If several match, only the first is used.
                            tblDllBinary dll = SELLARIOExtensibleInstance.ME.Binaries.Where(binary => binary.GUID == extObj.DllReferenceGUID.Value).FirstOrDefault();
                            if (dll != null)
                            {
                                if (dll.ByteArr != null)
                                {
                                    // Passes the raw bytes plus the entry's Namespace and Class to
                                    // SELLARIOActivator.LoadAndRunAssemblyAsControl. The "as" cast
                                    // turns any result that is not a SeriesControlBase into null,
                                    // so it is skipped.
                                    SeriesControlBase ctrl = SELLARIOActivator.LoadAndRunAssemblyAsControl(dll.ByteArr, extObj.Namespace, extObj.Class) as SeriesControlBase;
                                    if (ctrl != null)
                                    {
                                        SeriesHelper.SetContent(ctrl);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The work is done here rather than in the constructor because Template.FindName can only
        /// locate the named panels once the template has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Reads CurrentMandant and CurrentUser from the global security configuration, so both
            // must already be set before the template is applied.
            this.ctx = new SeriesCustomSelfServiceHostContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

            if (this.ctx != null)
            {
                // The DataContext is assigned only when a template exists. The ctx field is set
                // either way, so Dispose still reaches it.
                if (this.Template != null)
                {
                    this.DataContext = ctx;
                }
            }

            // A user without a BusinessHierarchyGUID gets a context but no sections. All eight
            // visibilities stay Collapsed and no buttons are built.
            if (GlobalSecurityConfiguration.Instance.CurrentUser.BusinessHierarchyGUID != null)
            {
                // Every role below is detected by an exact, case-sensitive Title match in this
                // list, and FirstOrDefault means a duplicated title counts once. For example,
                // titles "IsLead" and "IsEmployee" make LeadVisibility and EmployeeVisibility
                // Visible and fill leadPanel and employeePanel, while the other six sections stay
                // Collapsed.
                List<SELLARIOBaseObject> relationships = MBSv6BusinessHierarchy.GetRelatedBusinessHierarchyTypes(GlobalSecurityConfiguration.Instance.CurrentUser.BusinessHierarchyGUID.Value);

                //BOARD
                SELLARIOBaseObject board = relationships.Where(item => item.Title == "IsBoard").FirstOrDefault();
                // Visibility is set before the panel lookup. If the template lacks a panel named
                // boardPanel, or it is not a Panel, the section shows but stays empty.
                if (board != null)
                {
                    this.BoardVisibility = Visibility.Visible;

                    Panel boardPanel = this.Template.FindName("boardPanel", this) as Panel;
                    if (boardPanel != null)
                    {
                        if (ctx != null)
                        {
                            // The Load call has to come before enumerating BoardSelfServices,
                            // since the list is read right after loading. Each item is cast with
                            // "as", so an item that is not a SELLARIOExtensibleObject reaches
                            // BuildPushButton as null.
                            ctx.LoadBoardSelfServices();
                            foreach (var extensiblebase in ctx.BoardSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                BuildPushButton(boardPanel, extObj);
                            }
                        }
                    }
                }

                //MANAGEMENT
                SELLARIOBaseObject management = relationships.Where(item => item.Title == "IsManagement").FirstOrDefault();
                // Same pattern as the board section, with the "IsManagement" title, the
                // managementPanel name and the management load and list pair.
                if (management != null)
                {
                    this.ManagementVisibility = Visibility.Visible;

                    Panel managementPanel = this.Template.FindName("managementPanel", this) as Panel;
                    if (managementPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadManagementSelfServices();
                            foreach (var extensiblebase in ctx.ManagementSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(managementPanel, extObj);
                            }
                        }
                    }
                }

                //LEAD
                SELLARIOBaseObject lead = relationships.Where(item => item.Title == "IsLead").FirstOrDefault();
                // Same pattern again for "IsLead", using leadPanel and the lead load and list
                // pair.
                if (lead != null)
                {
                    this.LeadVisibility = Visibility.Visible;

                    Panel leadPanel = this.Template.FindName("leadPanel", this) as Panel;
                    if (leadPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadLeadSelfServices();
                            foreach (var extensiblebase in ctx.LeadSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(leadPanel, extObj);
                            }
                        }
                    }
                }

                //FINANCE
                SELLARIOBaseObject finance = relationships.Where(item => item.Title == "IsFinance").FirstOrDefault();
                // The "IsFinance" title maps to the CC-named members: CCVisibility, the ccPanel
                // template part and LoadCCSelfServices with CCSelfServices.
                if (finance != null)
                {
                    this.CCVisibility = Visibility.Visible;

                    Panel ccPanel = this.Template.FindName("ccPanel", this) as Panel;
                    if (ccPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadCCSelfServices();
                            foreach (var extensiblebase in ctx.CCSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(ccPanel, extObj);
                            }
                        }
                    }
                }

                //HCM
                SELLARIOBaseObject hcm = relationships.Where(item => item.Title == "IsHCM").FirstOrDefault();
                // Same pattern for "IsHCM", using HCMVisibility, hcmPanel and the HCM load and
                // list pair.
                if (hcm != null)
                {
                    this.HCMVisibility = Visibility.Visible;

                    Panel hcmPanel = this.Template.FindName("hcmPanel", this) as Panel;
                    if (hcmPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadHCMSelfServices();
                            foreach (var extensiblebase in ctx.HCMSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(hcmPanel, extObj);
                            }
                        }
                    }
                }

                //SUPERVISOR
                SELLARIOBaseObject supervisor = relationships.Where(item => item.Title == "IsSupervisor").FirstOrDefault();
                // Same pattern for "IsSupervisor", using supervisorPanel and the supervisor load
                // and list pair.
                if (supervisor != null)
                {
                    this.SupervisorVisibility = Visibility.Visible;

                    Panel supervisorPanel = this.Template.FindName("supervisorPanel", this) as Panel;
                    if (supervisorPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadSupervisorSelfServices();
                            foreach (var extensiblebase in ctx.SupervisorSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(supervisorPanel, extObj);
                            }
                        }
                    }
                }

                //SPECIALIST
                SELLARIOBaseObject specialist = relationships.Where(item => item.Title == "IsSpecialist").FirstOrDefault();
                // Same pattern for "IsSpecialist", using specialistPanel and the specialist load
                // and list pair.
                if (specialist != null)
                {
                    this.SpecialistVisibility = Visibility.Visible;

                    Panel specialistPanel = this.Template.FindName("specialistPanel", this) as Panel;
                    if (specialistPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadSpecialistSelfServices();
                            foreach (var extensiblebase in ctx.SpecialistSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(specialistPanel, extObj);
                            }
                        }
                    }
                }

                //EMPLOYEE
                SELLARIOBaseObject employee = relationships.Where(item => item.Title == "IsEmployee").FirstOrDefault();
                if (employee != null)
                {
                    this.EmployeeVisibility = Visibility.Visible;

                    // The template part is named "employeePanel", even though the local variable
                    // is shorter.
                    Panel empPanel = this.Template.FindName("employeePanel", this) as Panel;
                    if (empPanel != null)
                    {
                        if (ctx != null)
                        {
                            ctx.LoadEmployeeSelfServices();
                            foreach (var extensiblebase in ctx.EmployeeSelfServices)
                            {
                                SELLARIOExtensibleObject extObj = extensiblebase as SELLARIOExtensibleObject;
                                this.BuildPushButton(empPanel, extObj);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Base cleanup runs first, then the context created in OnApplyTemplate is disposed. If the
        /// template was never applied, ctx is null and only the base cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (this.ctx != null)
            {
                this.ctx.Dispose();
            }
        }
    }
}
