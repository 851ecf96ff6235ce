/*
 * Builds an edit form inside a templated control: once the template supplies a panel named "host"
 * and a text block named "txt", the container asks SeriesEditHelper to fill the panel either from
 * a Type or from a column list plus the app host's current form. In "Add" mode it also appends a
 * Create button. Loading is started from two places, the Loaded event and the change callbacks of
 * InterfaceType and FormColumns, and the callbacks only act once OnApplyTemplate has set Host, so
 * values set before the template exists are picked up by OnLoaded instead. Dispose releases the
 * SeriesEditControl children and a disposable data context, and SeriesBuilderEdit creates
 * containers preset with a type or columns.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Edit
{
    public class SeriesEditContainer:SeriesControlBase
    {
        public static readonly DependencyProperty HostProperty = DependencyProperty.Register("Host", typeof(Panel), typeof(SeriesEditContainer));
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(TextBlock), typeof(SeriesEditContainer));            
        public static readonly DependencyProperty EditTypeProperty = DependencyProperty.Register("EditType", typeof(string), typeof(SeriesEditContainer));
        /// <summary>
        /// "Details" is the default title, and the LoadEditControls overloads compare against this
        /// exact literal to detect a title nobody changed. A metadata default does not raise
        /// OnTitleChanges, so the header is only shown or hidden once a value is actually set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SeriesEditContainer), new UIPropertyMetadata("Details", OnTitleChanges));        
        public static readonly DependencyProperty InterfaceTypeProperty = DependencyProperty.Register("InterfaceType", typeof(Type), typeof(SeriesEditContainer),
            new UIPropertyMetadata(null, OnInterfaceTypeChanges));
        public static readonly DependencyProperty FormColumnsProperty = DependencyProperty.Register("FormColumns", typeof(List<MBSv6Column>), typeof(SeriesEditContainer),
         new UIPropertyMetadata(null, OnFormColumnsChanges));
        /// <summary>
        /// The empty-string default makes the Add-mode button use the built-in Add button type
        /// rather than a named ButtonEvent.
        /// </summary>
        public static readonly DependencyProperty ButtonCommandProperty = DependencyProperty.Register("ButtonCommand", typeof(string), typeof(SeriesEditContainer), new UIPropertyMetadata(""));

        public static readonly DependencyProperty BorderSizeProperty = DependencyProperty.Register("BorderSize", typeof(double), typeof(SeriesEditContainer), new UIPropertyMetadata(0.0));


        public Panel Host
        {
            get {
                return (Panel)GetValue(SeriesEditContainer.HostProperty); 
            }
            set { SetValue(SeriesEditContainer.HostProperty, value); }
        }
        public TextBlock Header
        {
            get {
                return (TextBlock)GetValue(SeriesEditContainer.HeaderProperty); 
            }
            set { SetValue(SeriesEditContainer.HeaderProperty, value); }
        }
        /// <summary>
        /// Plain CLR flag rather than a dependency property; it is read only in OnLoaded, so
        /// changing it after load does not hide or show the header.
        /// </summary>
        bool _DisplayHeader = true;
        public bool DisplayHeader
        {
            get { return _DisplayHeader; }
            set { _DisplayHeader = value; }
        }

        /// <summary>
        /// Read only in OnLoaded, where it makes the container load from InterfaceType whatever the
        /// app hosting mode is.
        /// </summary>
        bool _IsManualMode = false;
        public bool IsManualMode
        {
            get { return _IsManualMode; }
            set { _IsManualMode = value; }
        }
        /// <summary>
        /// Forwarded to SeriesEditHelper on every load, so it must be set before the controls are
        /// built.
        /// </summary>
        bool _IsPredicatesVisible = false;
        public bool IsPredicatesVisible
        {
            get { return _IsPredicatesVisible; }
            set { _IsPredicatesVisible = value; }
        }
        public string EditType
        {
            get
            {
                return (string)GetValue(SeriesEditContainer.EditTypeProperty);
            }
            set
            {

                SetValue(SeriesEditContainer.EditTypeProperty, value);
            }
        }
        public string Title
        {
            get { return (string)GetValue(SeriesEditContainer.TitleProperty); }
            set { SetValue(SeriesEditContainer.TitleProperty, value); }
        }
        public Type InterfaceType
        {
            get {
                if (GetValue(SeriesEditContainer.InterfaceTypeProperty) != null)
                {
                    return (Type)GetValue(SeriesEditContainer.InterfaceTypeProperty);
                }
                else
                {
                    return null;
                }
            }
            set {  SetValue(SeriesEditContainer.InterfaceTypeProperty, value); }
        }
        public List<MBSv6Column> FormColumns {
            get { return (List<MBSv6Column>)GetValue(FormColumnsProperty); } 
            set { SetValue(FormColumnsProperty, value); }
        }
        public string ButtonCommand { get { return (string)GetValue(ButtonCommandProperty); } set { SetValue(ButtonCommandProperty, value); } }

        public double BorderSize
        {
            get { return (double)GetValue(BorderSizeProperty); }
            set { SetValue(BorderSizeProperty, value); }
        }

        /// <summary>
        /// Points the default style key at this type, so the theme style for SeriesEditContainer
        /// supplies the template whose "host" and "txt" parts OnApplyTemplate looks up.
        /// </summary>
        static SeriesEditContainer()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesEditContainer), new FrameworkPropertyMetadata(typeof(SeriesEditContainer)));
        }

        ~ SeriesEditContainer()
        {
            Dispose();
        }

        public SeriesEditContainer(): base()
        {
            // Loading is deferred to Loaded because by then OnApplyTemplate has normally run and
            // Host can be filled.
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {

            // In Manual hosting the form is built from InterfaceType; otherwise it needs both
            // FormColumns and the app host's current Form.
            if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Manual)
            {
                LoadEditControls(InterfaceType);
            }
            else
            {
                // With no current form nothing is loaded here and, unlike OnFormColumnsChanged, no
                // error window is shown.
                if (Form != null)
                {
                    LoadEditControls(FormColumns, Form);
                }
            }
            // Runs after the branch above rather than instead of it, so it also loads from
            // InterfaceType when the hosting mode is not Manual.
            if (IsManualMode)
            {
                LoadEditControls(InterfaceType);
            }
          
            // Header comes from the template part "txt" and must exist by the time the control
            // loads for this to work.
            if (DisplayHeader == false) {
                Header.Visibility = Visibility.Collapsed;
            }
          
        }


        private static void OnInterfaceTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesEditContainer iw = d as SeriesEditContainer;
            if (iw != null)
            {
                iw.OnInterfaceTypeChanged(e);
            }
        }

        public virtual void OnInterfaceTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            Type T = (Type)e.NewValue;

            // Host is null until the template is applied, so a type assigned right after
            // construction, as BuildEditHost does, is ignored here and loaded later by OnLoaded.
            if (Host != null)
            {
                LoadEditControls(T);
            }
        }

        private static void OnFormColumnsChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesEditContainer iw = d as SeriesEditContainer;
            if (iw != null)
            {
                iw.OnFormColumnsChanged(e);
            }
        }

        public virtual void OnFormColumnsChanged(DependencyPropertyChangedEventArgs e)
        {
            List<MBSv6Column> columns = (List<MBSv6Column>)e.NewValue;
            // Same deferral as for InterfaceType: before OnApplyTemplate the new columns are only
            // stored and OnLoaded uses them.
            if (Host != null)
            {
                if (Form != null)
                {
                    LoadEditControls(columns, Form);
                }
                else {
                    // Once the template exists, columns without a current app host form cannot be
                    // rendered, so the user is shown an error window through the global worker.
                    string ErrDesc = "Form is null.";
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ShowErrorMsgWindow, this, ErrDesc, null, Guid.Empty, null);
                }
            }
        }

        private static void OnTitleChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesEditContainer iw = d as SeriesEditContainer;
            if (iw != null)
            {
                iw.OnTitleChanged(e);
            }
          
        }

        public virtual void OnTitleChanged(DependencyPropertyChangedEventArgs e)
        {
            string val = (string)e.NewValue;
            // A non-empty title shows the header at 24 points; null or "" collapses it. Nothing
            // happens if the template part has not been found yet.
            if (!string.IsNullOrEmpty(val))
            {
                if (Header != null)
                {
                    Header.Visibility = Visibility.Visible;
                    Header.FontSize = 24.0;
                }
            }
            else
            {
                if (Header != null)
                {                    
                     Header.Visibility = Visibility.Collapsed;                  
                }
            }
        }

        public void LoadEditControls(Type EditableType)
        {
            if (Host != null)
            {                
                // SeriesEditHelper builds the field controls into Host from the type, honouring
                // EditType and the predicates flag.
                SeriesEditHelper.LoadEditControls(Host, EditableType, EditType, IsPredicatesVisible);

                // Only the exact, case-sensitive value "Add" adds a Create button; "Edit", the
                // builder's default, adds none. Each call appends a new button to Host.Children.
                if (EditType == "Add")
                {
                    SeriesEditControl ca = new SeriesEditControl();                   
                    ca.EditControlType = TextControlTypeENUM.ButtonText;
                    // Only an exact empty string selects the built-in button, which sends the Add
                    // command that the add forms' contexts bind on this container. Any other value
                    // is passed on as ButtonEvent.
                    if (ButtonCommand == string.Empty)
                    {
                        ca.SeriesButtonType = SeriesButtonTypeENUM.Add;
                    }
                    else {
                        ca.ButtonEvent = ButtonCommand;
                    }                    
                    ca.Title = "Create";
                    Host.Children.Add(ca);
                    // Replaces only the untouched default title; a caller-set title such as "New
                    // order" stays. Setting Title here fires OnTitleChanged, which shows the
                    // header.
                    if (Title == "Details")
                    {
                        Title = "Create new item";
                    }
                    // In these four master page types the container gets a 10 by 5 margin around
                    // the form.
                    if (base.MasterPageType == SeriesMasterPageType.PopupEditor || base.MasterPageType == SeriesMasterPageType.DockableMberEditor 
                        || base.MasterPageType == SeriesMasterPageType.AppWindow
                        || base.MasterPageType == SeriesMasterPageType.PopupWindow)
                    {
                        Margin = new Thickness(10, 5, 10, 5);
                    }
                }
             
            }
        }

        /// <summary>
        /// Column-based counterpart of the type overload: the helper builds fields from the column
        /// list and the form instead of from a Type, followed by the same Add-mode button and title
        /// handling.
        /// </summary>
        public void LoadEditControls(List<MBSv6Column> columns, MBSv6Form form)
        {
            if (Host != null)
            {
                SeriesEditHelper.LoadEditControls(Host, columns, form, EditType, IsPredicatesVisible);
                if (EditType == "Add") {
                    SeriesEditControl ca = new SeriesEditControl();                    
                    ca.EditControlType = TextControlTypeENUM.ButtonText;
                    if (ButtonCommand == string.Empty) {
                        ca.SeriesButtonType = SeriesButtonTypeENUM.Add;
                    }
                    else {
                        ca.ButtonEvent = ButtonCommand;
                    }
                    ca.Title = "Create";
                    Host.Children.Add(ca);
                    if (Title == "Details")
                    {
                        Title = "Create new item";
                    }


                    // This overload checks three master page types for the margin; PopupWindow is
                    // not among them here.
                    if (base.MasterPageType == SeriesMasterPageType.PopupEditor
                        || base.MasterPageType == SeriesMasterPageType.DockableMberEditor 
                        || base.MasterPageType == SeriesMasterPageType.AppWindow)
                    {
                        Margin = new Thickness(10, 5, 10, 5);
                    }

                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The "as" casts give null when a part is missing or of another type, and the Host
            // null checks elsewhere then skip all loading.
            Host = Template.FindName("host", this) as Panel;
            Header = Template.FindName("txt", this) as TextBlock;
        }
        public MBSv6Form Form { 
            get {
                    // Reads the form from the app host services singleton on every access, so the
                    // value can change between calls; it is null when the host has no form.
                    if (Quarevel.SELLARIO.v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form != null) { 
                        return Quarevel.SELLARIO.v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form;                     
                    }
                    else {
                        return null;
                    }             
            } 
            set { _Form = value; } 
        }
        private MBSv6Form _Form;

        public override void Dispose()
        {
             // The base cleanup runs before the children and data context are released.
             base.Dispose();
            try
            {
                if (Host != null)
                {
                    // Casting each child to Control inside the foreach means a child that is not a
                    // Control ends the loop with an exception, which the catch below swallows.
                    foreach (System.Windows.Controls.Control ctl in Host.Children)
                    {
                        // Exact type comparison, so subclasses of SeriesEditControl are not
                        // disposed by this loop.
                        if (ctl.GetType() == typeof(SeriesEditControl))
                        {
                            SeriesEditControl editControl = ctl as SeriesEditControl;
                            if (editControl != null)
                            {
                                editControl.Dispose();
                            }

                            SeriesControlBase seriesControl = ctl as SeriesControlBase;
                            if (seriesControl != null)
                            {
                                seriesControl.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }

            // Kept in its own try so a failure while releasing the children does not stop the data
            // context from being disposed.
            try
            {
                if (base.DataContext != null)
                {
                    IContextMinimal context = base.DataContext as IContextMinimal;
                    if (context != null)
                    {
                        context.Dispose();
                    }
                }
            }
            catch (Exception ex)
            {
               
            }

          
        }

    }
    /// <summary>
    /// Factory for containers that load their fields once added to a visual tree and loaded.
    /// </summary>
    public static class SeriesBuilderEdit
    {
        public static SeriesEditContainer BuildEditHost(Type type, string HostType = "Edit")
        {
            SeriesEditContainer edh = new SeriesEditContainer();           
            // With a null type the container is returned with neither InterfaceType nor EditType
            // set, so EditType stays null and no Add button is ever added.
            if (type != null)
            {
                edh.InterfaceType = type;
                edh.EditType = HostType;
            }
            return edh;
        }

        public static SeriesEditContainer BuildEditHost(List<MBSv6Column> Columns, string HostType = "Edit")
        {
            SeriesEditContainer edh = new SeriesEditContainer();
            // EditType is set before FormColumns, so it is already in place if the columns
            // callback or OnLoaded builds the form; HostType "Add" gives a create form with its
            // button.
            edh.EditType = HostType;
            edh.FormColumns= Columns;
            
            return edh;
        }
    }
}
