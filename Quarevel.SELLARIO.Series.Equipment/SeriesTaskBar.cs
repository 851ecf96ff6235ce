/*
 * Binds the routed SeriesCommands New, Save, Delete and FormOptions to handlers that pass the work
 * to SeriesGlobalContext.ME.RunWorker with the matching WorkerType and parameter string. On load
 * it also fills a template WrapPanel with one SeriesButton for each entry of CommandItems and
 * EventItems. The Is...Visible flags decide which commands get bindings and which fixed template
 * buttons are collapsed or removed, so they must be set before the template is applied and the
 * control is loaded. With IsAnimated set, mouse enter and leave grow and shrink the bar along the
 * axis chosen by Orientation. It also handles the global ItemOptions event by putting an item
 * option view into the master page's Center.
 */
namespace Quarevel.SELLARIO.Series.Equipment
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.Series.Controls.Elementary;

    using Quarevel.SELLARIO.v6.AppHost.Services;

    public class SeriesTaskBar : SeriesControlBase
    {
        /// <summary>
        /// The extent Display animates to, 30 by default: it is the width when Orientation is
        /// Vertical and the height otherwise.
        /// </summary>
        public static readonly DependencyProperty TaskBarSizeProperty = DependencyProperty.Register("TaskBarSize", typeof(int), typeof(SeriesTaskBar), new UIPropertyMetadata(30));
        /// <summary>
        /// Filled in OnApplyTemplate from the part named stpButtons; when the template has no such
        /// WrapPanel, OnLoaded adds no dynamic buttons.
        /// </summary>
        public static readonly DependencyProperty CommandHostProperty = DependencyProperty.Register("CommandHost", typeof(WrapPanel), typeof(SeriesTaskBar));
        /// <summary>
        /// When false, which is the default, mouse enter and leave do nothing and the bar stays at
        /// the size Display gave it on load.
        /// </summary>
        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register("IsAnimated", typeof(bool), typeof(SeriesTaskBar), new UIPropertyMetadata(false));
        /// <summary>
        /// Each key becomes both the button Title and its Tag, and each value becomes the ICommand
        /// the button runs; a repeated key gives a repeated button.
        /// </summary>
        public static readonly DependencyProperty CommandItemsProperty = DependencyProperty.Register("CommandItems", typeof(List<KeyValuePair<string, ICommand>>), typeof(SeriesTaskBar));
        /// <summary>
        /// Each value goes to SeriesButtonCommand instead of Command, so these buttons carry a
        /// string rather than an ICommand.
        /// </summary>
        public static readonly DependencyProperty EventItemsProperty = DependencyProperty.Register("EventItems", typeof(List<KeyValuePair<string, string>>), typeof(SeriesTaskBar));

        public int TaskBarSize
        {
            get
            {
                return (int)GetValue(TaskBarSizeProperty);
            }
            set
            {
                SetValue(TaskBarSizeProperty, value);
            }
        }

        public WrapPanel CommandHost
        {
            get
            {
                return (WrapPanel)GetValue(CommandHostProperty);
            }
            set
            {
                SetValue(CommandHostProperty, value);
            }
        }

        /// <summary>
        /// A plain CLR property, not a dependency property, so it cannot be a binding target;
        /// Display and Hide read it each time they run.
        /// </summary>
        private Orientation _Orientation = Orientation.Horizontal;
        public Orientation Orientation
        {
            get
            {
                return _Orientation;
            }
            set
            {
                _Orientation = value;
            }
        }

        public bool IsAnimated
        {
            get
            {
                return (bool)GetValue(IsAnimatedProperty);
            }
            set
            {
                SetValue(IsAnimatedProperty, value);
            }
        }

        public List<KeyValuePair<string, ICommand>> CommandItems
        {
            get
            {
                return (List<KeyValuePair<string, ICommand>>)GetValue(CommandItemsProperty);
            }
            set
            {
                SetValue(CommandItemsProperty, value);
            }
        }

        public List<KeyValuePair<string, string>> EventItems
        {
            get
            {
                return (List<KeyValuePair<string, string>>)GetValue(EventItemsProperty);
            }
            set
            {
                SetValue(EventItemsProperty, value);
            }
        }

        /// <summary>
        /// When set, OnNew runs an extra NewForm worker with no form and Guid.Empty, on top of the
        /// run for the current form if there is one.
        /// </summary>
        private bool _IsIndividualMode = false;
        public bool IsIndividualMode
        {
            get
            {
                return _IsIndividualMode;
            }
            set
            {
                _IsIndividualMode = value;
            }
        }

        /// <summary>
        /// NewParam, SaveParam and DeleteParam are the string arguments OnNew, OnSave and OnDelete
        /// pass to RunWorker; they default to New, Save and Delete.
        /// </summary>
        private string _NewParam = "New";
        public string NewParam
        {
            get
            {
                return _NewParam;
            }
            set
            {
                _NewParam = value;
            }
        }

        private string _SaveParam = "Save";
        public string SaveParam
        {
            get
            {
                return _SaveParam;
            }
            set
            {
                _SaveParam = value;
            }
        }

        private string _DeleteParam = "Delete";
        public string DeleteParam
        {
            get
            {
                return _DeleteParam;
            }
            set
            {
                _DeleteParam = value;
            }
        }

        /// <summary>
        /// The visibility flags are read in RegisterCommands on Loaded and in OnApplyTemplate, so a
        /// change after those points leaves existing bindings and template parts as they were.
        /// </summary>
        private bool _IsOptionVisible = true;
        public bool IsOptionVisible
        {
            get
            {
                return _IsOptionVisible;
            }
            set
            {
                _IsOptionVisible = value;
            }
        }

        private bool _IsDeleteVisible = true;
        public bool IsDeleteVisible
        {
            get
            {
                return _IsDeleteVisible;
            }
            set
            {
                _IsDeleteVisible = value;
            }
        }

        private bool _IsUpdateVisible = true;
        public bool IsUpdateVisible
        {
            get
            {
                return _IsUpdateVisible;
            }
            set
            {
                _IsUpdateVisible = value;
            }
        }

        private bool _IsNewVisible = true;
        public bool IsNewVisible
        {
            get
            {
                return _IsNewVisible;
            }
            set
            {
                _IsNewVisible = value;
            }
        }

        private bool _IsCheckInOutVisible = true;
        public bool IsCheckInOutVisible
        {
            get
            {
                return _IsCheckInOutVisible;
            }
            set
            {
                _IsCheckInOutVisible = value;
            }
        }

        public SeriesTaskBar() 
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(OnMouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);

            // ItemOptions lives on a shared global context, so every task bar instance subscribes
            // and each one shows the option view in its own master page; the subscription keeps
            // this instance reachable from that context until it is removed.
            SeriesGlobalContext.ME.ItemOptions += new SeriesOptionWorker(OnItemOptionsClick);
        }

        

        static SeriesTaskBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTaskBar), new FrameworkPropertyMetadata(typeof(SeriesTaskBar)));
        }

        /// <summary>
        /// Removes the same handlers as Dispose; delegate removal matches by target and method, so
        /// newly created delegates still detach the ones added in the constructor.
        /// </summary>
        ~SeriesTaskBar()
        {
            this.Loaded -= new RoutedEventHandler(OnLoaded);

            this.MouseEnter -= new System.Windows.Input.MouseEventHandler(OnMouseEnter);
            this.MouseLeave -= new System.Windows.Input.MouseEventHandler(OnMouseLeave);

            SeriesGlobalContext.ME.ItemOptions -= new SeriesOptionWorker(OnItemOptionsClick);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Bindings are registered first so the routed commands have handlers on this element;
            // InitializeComponents then expands the bar whether or not IsAnimated is set.
            RegisterCommands();
            InitializeComponents();

            if (CommandHost != null)
            {
                // Clearing first means that when Loaded fires again, for example after the control
                // is re-added to the visual tree, the buttons are rebuilt instead of duplicated.
                CommandHost.Children.Clear();

                if (CommandItems != null)
                {
                    foreach (var item in CommandItems)
                    {
                        // Command buttons are added before event buttons, so CommandItems appear
                        // first and then EventItems, each in list order.
                        SeriesButton newButton = new SeriesButton();
                        newButton.Title = item.Key;
                        newButton.Command = item.Value;
                        newButton.Tag = item.Key;
                        
                        newButton.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        newButton.Margin = new Thickness(3);

                        CommandHost.Children.Add(newButton);
                    }
                }

                if(EventItems != null)
                {
                    foreach (var item in EventItems)
                    {
                        SeriesButton newButton = new SeriesButton();
                        newButton.Title = item.Key;
                        newButton.SeriesButtonCommand = item.Value;
                        newButton.Tag = item.Key;

                        newButton.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                        newButton.Margin = new Thickness(3);

                        CommandHost.Children.Add(newButton);
                    }
                }
            }
        }

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if(IsAnimated)
            {
                Hide();
            }
        }

        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if(IsAnimated)
            {
                Display();
            }
        }

        private void OnItemOptionsClick(object sender, SeriesOptionWorkerArgs e)
        {
            // The event's GUID picks the item and Page becomes the option view's tab index; the
            // view then replaces the master page's Center content.
            SeriesItemConfigOption newOption = new SeriesItemConfigOption(e.GUID);
            newOption.TabPageIndex = e.Page;


            // When no master page is found from this control, the option view is created but never
            // shown.
            ISeriesMasterPage master = SeriesHelper.TryFindIMasterPage(this);

            if(master != null)
            {
                master.Center = newOption;
            }
        }
     
        private void RegisterCommands()
        {
            // Clearing first keeps repeated Loaded events from stacking duplicate bindings.
            CommandBindings.Clear();

            // A false flag leaves its command unbound here, so a button that uses that command is
            // disabled unless an ancestor handles it.
            if (IsNewVisible)
            {
                CommandBinding cmdNew = new CommandBinding(SeriesCommands.New);
                cmdNew.Executed += new ExecutedRoutedEventHandler(OnNew);
                CommandBindings.Add(cmdNew);
            }

            // IsUpdateVisible governs the Save command here and the part named btnSave in
            // OnApplyTemplate.
            if (IsUpdateVisible)
            {
                CommandBinding cmdUpdate = new CommandBinding(SeriesCommands.Save);
                cmdUpdate.Executed += new ExecutedRoutedEventHandler(OnSave);
                CommandBindings.Add(cmdUpdate);
            }

            if (IsDeleteVisible)
            {
                CommandBinding cmdDelete = new CommandBinding(SeriesCommands.Delete);
                cmdDelete.Executed += new ExecutedRoutedEventHandler(OnDelete);
                CommandBindings.Add(cmdDelete);
            }

            if (IsOptionVisible)
            {
                CommandBinding cmdOption = new CommandBinding(SeriesCommands.FormOptions);
                cmdOption.Executed += new ExecutedRoutedEventHandler(OnFormOptions);
                CommandBindings.Add(cmdOption);
            }
        }

        private void InitializeComponents()
        {
            // Display runs on every load, so the bar starts expanded even in animated mode.
            Display();
        }

        public void Display()
        {
            if (Orientation == System.Windows.Controls.Orientation.Vertical)
            {
                // Animates the width to TaskBarSize with a sine ease and the opacity to fully
                // opaque; horizontal bars animate the height instead.
                this.DoWidthAnimation(TaskBarSize, Quarevel.SELLARIO.General.Infrastructure.SELLARIOEasingType.SineEase, false, 0);
                this.DoOpacityAnimation(1.0);
            }
            else
            {
                this.DoHeightAnimation(TaskBarSize, Quarevel.SELLARIO.General.Infrastructure.SELLARIOEasingType.SineEase, false, 0);
                this.DoOpacityAnimation(1.0);
            }
        }

        public void Hide()
        {
            if (Orientation == System.Windows.Controls.Orientation.Vertical)
            {
                // Shrinks to 20 units rather than to zero, leaving a strip the pointer can
                // re-enter to raise MouseEnter and call Display again.
                this.DoWidthAnimation(20, 3);
                this.DoOpacityAnimation(0.0001, 3);
            }
            else
            {
                this.DoHeightAnimation(20, 3);
                this.DoOpacityAnimation(0.0001, 3);
            }
        }

        #region Test and Debug Stuff

        /// <summary>
        /// Builds ControlTemplate XAML as a string: a Viewbox-scaled 50 by 50 canvas with one
        /// outlined rectangle above two filled ones, stroked and filled with the control's
        /// BorderBrush over its Background. The string declares no xmlns, so a parser must supply
        /// the WPF namespace itself.
        /// </summary>
        public string GetNewTemplate()
        {
            string templateString =
                "<" + "ControlTemplate" + " TargetType='Control' >" +
                "<Viewbox>" +
                "<Border Background='{TemplateBinding Background}'>" +
                "<Canvas  Width='50' Height='50'>" +
                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='5' " +
                        " Width='40' Height='25' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='35' " +
                        " Width='20' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='30' " +
                        "Canvas.Top='35' " +
                        " Width='15' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +
                "</Canvas>" +
                "</Border>" +
                "</Viewbox>" +
                "</" + "ControlTemplate" + ">";

            return templateString;
        }

        /// <summary>
        /// Returns the same markup as GetNewTemplate, character for character.
        /// </summary>
        public string GetSaveTemplate()
        {
            string templateString =
                "<" + "ControlTemplate" + " TargetType='Control' >" +
                "<Viewbox>" +
                "<Border Background='{TemplateBinding Background}'>" +
                "<Canvas  Width='50' Height='50'>" +
                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='5' " +
                        " Width='40' Height='25' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='35' " +
                        " Width='20' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='30' " +
                        "Canvas.Top='35' " +
                        " Width='15' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +
                "</Canvas>" +
                "</Border>" +
                "</Viewbox>" +
                "</" + "ControlTemplate" + ">";

            return templateString;
        }

        /// <summary>
        /// Also identical to GetNewTemplate's markup.
        /// </summary>
        public string GetDeleteTemplate()
        {
            string templateString =
                "<" + "ControlTemplate" + " TargetType='Control' >" +
                "<Viewbox>" +
                "<Border Background='{TemplateBinding Background}'>" +
                "<Canvas  Width='50' Height='50'>" +
                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='5' " +
                        " Width='40' Height='25' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='5' " +
                        "Canvas.Top='35' " +
                        " Width='20' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +

                        "<Rectangle " +
                        "Canvas.Left='30' " +
                        "Canvas.Top='35' " +
                        " Width='15' Height='10' " +
                        "Stroke='{TemplateBinding BorderBrush}' " +
                        " Fill='{TemplateBinding BorderBrush}' " +
                        " StrokeThickness='3' " +
                        " SnapsToDevicePixels='True'/> " +
                "</Canvas>" +
                "</Border>" +
                "</Viewbox>" +
                "</" + "ControlTemplate" + ">";

            return templateString;
        }
        #endregion

        private void OnNew(object sender, ExecutedRoutedEventArgs e)
        {
            // With a current form, NewForm runs for that form and its GUID; IsIndividualMode adds
            // a second run with no form, so one command can start two workers.
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                MBSv6Form form = MBSv6AppHostServicesInstance.ME.Form;

                SeriesGlobalContext.ME.RunWorker(WorkerType.Service_ORGA_NewForm, this, NewParam, form, form.GUID);
            }

            if (IsIndividualMode)
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.Service_ORGA_NewForm, this, NewParam, null, Guid.Empty);
            }
        }

        private void OnSave(object sender, ExecutedRoutedEventArgs e)
        {
            // Save and Delete pass no form and Guid.Empty whatever the current form is; only the
            // WorkerType and the parameter string differ between them.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ProcessHost_ServiceOperation_Update, this, SaveParam, null, Guid.Empty);
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.ProcessHost_ServiceOperation_Delete, this, DeleteParam, null, Guid.Empty);
        }

        private void OnFormOptions(object sender, ExecutedRoutedEventArgs e)
        {
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                // The FormOption worker runs only when there is a current form, but the form
                // option view below is shown in the master page either way.
                SeriesGlobalContext.ME.RunWorker(WorkerType.Process_StateMachine_StateServiceConfig, this, "FormOption", MBSv6AppHostServicesInstance.ME.Form, MBSv6AppHostServicesInstance.ME.Form.GUID);
            }

            ISeriesMasterPage master = SeriesHelper.TryFindIMasterPage(this);

            if (master != null)
            {
                SeriesFormConfigOption newOption = new SeriesFormConfigOption();
                master.Center = newOption;
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Dynamic buttons go into the part named stpButtons, which is separate from the fixed
            // btnNew, btnSave, btnDelete and btnOptions parts handled below.
            CommandHost = this.Template.FindName("stpButtons", this) as WrapPanel;

            Button btnNew, btnUpdate, btnDelete, btnOption;
            Panel panel, stpCheckInCheckOut;

            // Each lookup is followed by a null check, so a template may leave out any of these
            // parts.
            if (!IsNewVisible)
            {
                btnNew = this.Template.FindName("btnNew", this) as Button;
                {
                    if (btnNew != null)
                    {
                        btnNew.Visibility = Visibility.Collapsed;
                    }
                }
            }

            if (!IsUpdateVisible)
            {
                btnUpdate = this.Template.FindName("btnSave", this) as Button;
                {
                    if (btnUpdate != null)
                    {
                        btnUpdate.Visibility = Visibility.Collapsed;
                    }
                }
            }
            if (!IsDeleteVisible)
            {
                btnDelete = this.Template.FindName("btnDelete", this) as Button;
                {
                    if (btnDelete != null)
                    {
                        btnDelete.Visibility = Visibility.Collapsed;
                    }
                }

                // The delete button is both collapsed and taken out of the panel named wrap; only
                // a direct child of wrap is removed this way.
                panel = this.Template.FindName("wrap", this) as Panel;
                if (panel != null)
                {
                    if (btnDelete != null)
                    {
                        panel.Children.Remove(btnDelete);
                    }
                }
            }

            if (!IsOptionVisible)
            {
                btnOption = this.Template.FindName("btnOptions", this) as Button;
                if (btnOption != null)
                {
                    btnOption.Visibility = Visibility.Collapsed;
                }
            }

            // In service hosting mode the check-in/check-out panel is removed from wrap whatever
            // IsCheckInOutVisible says; when both conditions hold, the second removal finds the
            // panel already gone.
            if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Service)
            {
                panel = this.Template.FindName("wrap", this) as Panel;
                if (panel != null)
                {
                    stpCheckInCheckOut = this.Template.FindName("stpCheckInCheckOut", this) as Panel;
                    if (stpCheckInCheckOut != null)
                    {
                        panel.Children.Remove(stpCheckInCheckOut);
                    }
                }
            }

            if (!IsCheckInOutVisible)
            {
                panel = this.Template.FindName("wrap", this) as Panel;
                if (panel != null)
                {
                    stpCheckInCheckOut = this.Template.FindName("stpCheckInCheckOut", this) as Panel;
                    if (stpCheckInCheckOut != null)
                    {
                        panel.Children.Remove(stpCheckInCheckOut);
                    }
                }
            }
        }

        public override void Dispose()
        {
            // Detaches the same handlers as the finalizer; the global ItemOptions handler matters
            // most, because that event would otherwise keep calling this bar and keep it in
            // memory.
            base.Dispose();
            this.Loaded -= new RoutedEventHandler(OnLoaded);

            this.MouseEnter -= new System.Windows.Input.MouseEventHandler(OnMouseEnter);
            this.MouseLeave -= new System.Windows.Input.MouseEventHandler(OnMouseLeave);

            SeriesGlobalContext.ME.ItemOptions -= new SeriesOptionWorker(OnItemOptionsClick);
        }
    }
}
