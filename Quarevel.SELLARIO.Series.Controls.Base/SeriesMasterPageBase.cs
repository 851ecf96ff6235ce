/*
 * Lays out the application's main window as named content slots, filled through dependency
 * properties and arranged by a template parsed once from XAML. The frame's content is bound to
 * this control's Content, so anything set as Content, directly or through SetContent, appears
 * inside the frame. Center lies over the whole dock on a stage that the template hides while
 * Center is null; SetCenter and ClearCenter switch it. Each template application raises
 * OnAppliedMasterPageTemplate with this page.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v5.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Main window content of the programs: named slots around a SeriesFrame that shows Content
    /// and holds the frame context. Center lies over everything else, on a SeriesCenterStage whose
    /// backdrop (a click on it, or Escape) clears it; the visibilities hide the options, search,
    /// profile and organizer placeholders; the business, process and document
    /// visibilities are there for custom templates. A custom template replacing this one presents
    /// the slots itself.
    /// </summary>
    public class SeriesMasterPageBase : SeriesControlBase, ISeriesMasterPage
    {
        /// <summary>
        /// Shared by all instances; the first constructor call builds it and every instance is
        /// given the same object.
        /// </summary>
        private static ControlTemplate _template;
        /// <summary>
        /// Created with the instance and kept for its lifetime. Frame and GetFrame both return this
        /// object, and the built-in template shows it through the Frame property.
        /// </summary>
        private readonly SeriesFrame _frame = new SeriesFrame();
        /// <summary>
        /// The template reads this through a plain binding, and neither List nor this property
        /// reports changes. Additions after the ItemsControl has read the list, or a list replaced
        /// through the setter, do not reach the shown column.
        /// </summary>
        private List<Control> _customAppControls = new List<Control>();

        /// <summary>
        /// Raised whenever a template (the built-in or a custom one) has been applied.
        /// </summary>
        public event LayoutEventHandler OnAppliedMasterPageTemplate;

        /// <summary>
        /// Each slot holds an untyped object shown by a ContentPresenter in the template; null
        /// leaves that slot empty and takes no space.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        /// <summary>
        /// The built-in template never presents Content itself; it reaches the screen only through
        /// the frame, whose content the constructor binds to this property.
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty FooterProperty =
            DependencyProperty.Register("Footer", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register("Info", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty NavigationProperty =
            DependencyProperty.Register("Navigation", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeNavigationProperty =
            DependencyProperty.Register("BeforeNavigation", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterNavigationProperty =
            DependencyProperty.Register("AfterNavigation", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeMenuProperty =
            DependencyProperty.Register("BeforeMenu", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterMenuProperty =
            DependencyProperty.Register("AfterMenu", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty TaskBarProperty =
            DependencyProperty.Register("TaskBar", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        /// <summary>
        /// Its null state drives the template trigger on the stage; any non-null value makes the
        /// stage visible over the whole layout.
        /// </summary>
        public static readonly DependencyProperty CenterProperty =
            DependencyProperty.Register("Center", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ProfileButtonPlaceHolderProperty =
            DependencyProperty.Register("ProfileButtonPlaceHolder", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty OptionsButtonPlaceHolderProperty =
            DependencyProperty.Register("OptionsButtonPlaceHolder", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SearchButtonPlaceHolderProperty =
            DependencyProperty.Register("SearchButtonPlaceHolder", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty OrganizerButtonPlaceHolderProperty =
            DependencyProperty.Register("OrganizerButtonPlaceHolder", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty NavigationPointProperty =
            DependencyProperty.Register("NavigationPoint", typeof(object), typeof(SeriesMasterPageBase), new UIPropertyMetadata(null));
        /// <summary>
        /// The Options, Search, Profile and Organizer visibilities default to Visible and bind
        /// straight to their placeholder presenters. Collapsed frees the space, while Hidden keeps
        /// it.
        /// </summary>
        public static readonly DependencyProperty OptionsVisibilityProperty =
            DependencyProperty.Register("OptionsVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty SearchVisibilityProperty =
            DependencyProperty.Register("SearchVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty ProfileVisibilityProperty =
            DependencyProperty.Register("ProfileVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty OrganizerVisibilityProperty =
            DependencyProperty.Register("OrganizerVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty BusinessVisibilityProperty =
            DependencyProperty.Register("BusinessVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty ProcessVisibilityProperty =
            DependencyProperty.Register("ProcessVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        public static readonly DependencyProperty DocumentVisibilityProperty =
            DependencyProperty.Register("DocumentVisibility", typeof(Visibility), typeof(SeriesMasterPageBase), new UIPropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Registered without metadata, so the default is null. The constructor gives each instance
        /// its own collection; a collection given as a metadata default would be one object shared
        /// by all instances.
        /// </summary>
        public static readonly DependencyProperty HeaderControlsProperty =
            DependencyProperty.Register("HeaderControls", typeof(ObservableCollection<Control>), typeof(SeriesMasterPageBase));
        public static readonly DependencyProperty DimensionListProperty =
            DependencyProperty.Register("DimensionList", typeof(ObservableCollection<Control>), typeof(SeriesMasterPageBase));
        public static readonly DependencyProperty FavoritesListProperty =
            DependencyProperty.Register("FavoritesList", typeof(ObservableCollection<Control>), typeof(SeriesMasterPageBase));
        /// <summary>
        /// No metadata, so it starts at the enum's default value until BuildPageLayout sets it.
        /// </summary>
        public static readonly DependencyProperty PageLayoutTypeProperty =
            DependencyProperty.Register("PageLayoutType", typeof(SeriesPageLayoutType), typeof(SeriesMasterPageBase));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public object Footer
        {
            get { return GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }

        public object Info
        {
            get { return GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        public object Message
        {
            get { return GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public object Navigation
        {
            get { return GetValue(NavigationProperty); }
            set { SetValue(NavigationProperty, value); }
        }

        public object Menu
        {
            get { return GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public object BeforeNavigation
        {
            get { return GetValue(BeforeNavigationProperty); }
            set { SetValue(BeforeNavigationProperty, value); }
        }

        public object AfterNavigation
        {
            get { return GetValue(AfterNavigationProperty); }
            set { SetValue(AfterNavigationProperty, value); }
        }

        public object BeforeMenu
        {
            get { return GetValue(BeforeMenuProperty); }
            set { SetValue(BeforeMenuProperty, value); }
        }

        public object AfterMenu
        {
            get { return GetValue(AfterMenuProperty); }
            set { SetValue(AfterMenuProperty, value); }
        }

        public object TaskBar
        {
            get { return GetValue(TaskBarProperty); }
            set { SetValue(TaskBarProperty, value); }
        }

        public object Action
        {
            get { return GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public object Center
        {
            get { return GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public object ProfileButtonPlaceHolder
        {
            get { return GetValue(ProfileButtonPlaceHolderProperty); }
            set { SetValue(ProfileButtonPlaceHolderProperty, value); }
        }

        public object OptionsButtonPlaceHolder
        {
            get { return GetValue(OptionsButtonPlaceHolderProperty); }
            set { SetValue(OptionsButtonPlaceHolderProperty, value); }
        }

        public object SearchButtonPlaceHolder
        {
            get { return GetValue(SearchButtonPlaceHolderProperty); }
            set { SetValue(SearchButtonPlaceHolderProperty, value); }
        }

        public object OrganizerButtonPlaceHolder
        {
            get { return GetValue(OrganizerButtonPlaceHolderProperty); }
            set { SetValue(OrganizerButtonPlaceHolderProperty, value); }
        }

        public object NavigationPoint
        {
            get { return GetValue(NavigationPointProperty); }
            set { SetValue(NavigationPointProperty, value); }
        }

        public Visibility OptionsVisibility
        {
            get { return (Visibility)GetValue(OptionsVisibilityProperty); }
            set { SetValue(OptionsVisibilityProperty, value); }
        }

        public Visibility SearchVisibility
        {
            get { return (Visibility)GetValue(SearchVisibilityProperty); }
            set { SetValue(SearchVisibilityProperty, value); }
        }

        public Visibility ProfileVisibility
        {
            get { return (Visibility)GetValue(ProfileVisibilityProperty); }
            set { SetValue(ProfileVisibilityProperty, value); }
        }

        public Visibility OrganizerVisibility
        {
            get { return (Visibility)GetValue(OrganizerVisibilityProperty); }
            set { SetValue(OrganizerVisibilityProperty, value); }
        }

        public Visibility BusinessVisibility
        {
            get { return (Visibility)GetValue(BusinessVisibilityProperty); }
            set { SetValue(BusinessVisibilityProperty, value); }
        }

        public Visibility ProcessVisibility
        {
            get { return (Visibility)GetValue(ProcessVisibilityProperty); }
            set { SetValue(ProcessVisibilityProperty, value); }
        }

        public Visibility DocumentVisibility
        {
            get { return (Visibility)GetValue(DocumentVisibilityProperty); }
            set { SetValue(DocumentVisibilityProperty, value); }
        }

        /// <summary>
        /// The CLR wrapper has no setter, so callers keep the collection made in the constructor
        /// and add or remove controls in it. Because it is an ObservableCollection, the template's
        /// ItemsControl follows those changes.
        /// </summary>
        public ObservableCollection<Control> HeaderControls
        {
            get { return (ObservableCollection<Control>)GetValue(HeaderControlsProperty); }
        }

        public ObservableCollection<Control> DimensionList
        {
            get { return (ObservableCollection<Control>)GetValue(DimensionListProperty); }
        }

        public ObservableCollection<Control> FavoritesList
        {
            get { return (ObservableCollection<Control>)GetValue(FavoritesListProperty); }
        }

        public SeriesPageLayoutType PageLayoutType
        {
            get { return (SeriesPageLayoutType)GetValue(PageLayoutTypeProperty); }
            set { SetValue(PageLayoutTypeProperty, value); }
        }

        /// <summary>
        /// Plain CLR property; see the field for why changes after binding are not shown.
        /// </summary>
        public List<Control> CustomAppControls
        {
            get { return _customAppControls; }
            set { _customAppControls = value; }
        }

        /// <summary>
        /// Exposes this control's own CommandBindings, so bindings added here handle routed
        /// commands raised from elements inside the page.
        /// </summary>
        public CommandBindingCollection SeriesCommandBindings
        {
            get { return CommandBindings; }
        }

        /// <summary>
        /// The frame that shows Content; it exists from construction, so its context can be set
        /// before the page is shown.
        /// </summary>
        public SeriesFrame Frame
        {
            get { return _frame; }
        }

        public SeriesMasterPageBase()
        {
            // Each instance gets fresh collections, since the registrations carry no default.
            SetValue(HeaderControlsProperty, new ObservableCollection<Control>());
            SetValue(DimensionListProperty, new ObservableCollection<Control>());
            SetValue(FavoritesListProperty, new ObservableCollection<Control>());
            // The binding uses this control as Source, so the frame follows every later change of
            // Content, whether or not a template shows the frame.
            _frame.SetBinding(ContentControl.ContentProperty, new Binding("Content") { Source = this });

            if (_template == null)
            {
                // A Grid with two children in one cell: the DockPanel layout and, above it in
                // z-order, the stage. Docked children stack in order: the top rows run BeforeMenu,
                // Menu, AfterMenu downward. The bottom ones stack upward with Footer at the very
                // bottom, then TaskBar, then Message above it. On the right, Info is outermost and
                // Action sits left of it. The last child, the frame, fills what remains.
                // CustomAppControls and Frame use Binding with TemplatedParent because
                // TemplateBinding works only with dependency properties. The trigger hides the
                // stage while Center is null, so it takes no clicks and the layout beneath stays
                // usable.
                _template = SeriesControlTemplates.Build("base:SeriesMasterPageBase",
                    "<Grid Background='{TemplateBinding Background}'>" +
                    "<DockPanel>" +
                    "<DockPanel DockPanel.Dock='Top'>" +
                    "<ContentPresenter DockPanel.Dock='Left' Content='{TemplateBinding NavigationPoint}' />" +
                    "<StackPanel DockPanel.Dock='Right' Orientation='Horizontal'>" +
                    "<ItemsControl ItemsSource='{TemplateBinding HeaderControls}' VerticalAlignment='Center'><ItemsControl.ItemsPanel><ItemsPanelTemplate><StackPanel Orientation='Horizontal' /></ItemsPanelTemplate></ItemsControl.ItemsPanel></ItemsControl>" +
                    "<ContentPresenter Content='{TemplateBinding SearchButtonPlaceHolder}' Visibility='{TemplateBinding SearchVisibility}' />" +
                    "<ContentPresenter Content='{TemplateBinding OrganizerButtonPlaceHolder}' Visibility='{TemplateBinding OrganizerVisibility}' />" +
                    "<ContentPresenter Content='{TemplateBinding OptionsButtonPlaceHolder}' Visibility='{TemplateBinding OptionsVisibility}' />" +
                    "<ContentPresenter Content='{TemplateBinding ProfileButtonPlaceHolder}' Visibility='{TemplateBinding ProfileVisibility}' />" +
                    "</StackPanel>" +
                    "<ContentPresenter Content='{TemplateBinding Header}' />" +
                    "</DockPanel>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding BeforeMenu}' />" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding Menu}' />" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding AfterMenu}' />" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding Footer}' />" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding TaskBar}' />" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding Message}' />" +
                    "<StackPanel DockPanel.Dock='Left'>" +
                    "<ContentPresenter Content='{TemplateBinding BeforeNavigation}' />" +
                    "<ContentPresenter Content='{TemplateBinding Navigation}' />" +
                    "<ContentPresenter Content='{TemplateBinding AfterNavigation}' />" +
                    "<ItemsControl ItemsSource='{TemplateBinding DimensionList}' />" +
                    "<ItemsControl ItemsSource='{TemplateBinding FavoritesList}' />" +
                    "<ItemsControl ItemsSource='{Binding CustomAppControls, RelativeSource={RelativeSource TemplatedParent}}' />" +
                    "</StackPanel>" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{TemplateBinding Info}' />" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{TemplateBinding Action}' />" +
                    "<ContentPresenter Content='{Binding Frame, RelativeSource={RelativeSource TemplatedParent}}' />" +
                    "</DockPanel>" +
                    "<base:SeriesCenterStage x:Name='stage' Content='{TemplateBinding Center}' />" +
                    "</Grid>" +
                    "<ControlTemplate.Triggers>" +
                    "<Trigger Property='Center' Value='{x:Null}'><Setter TargetName='stage' Property='Visibility' Value='Hidden' /></Trigger>" +
                    "</ControlTemplate.Triggers>");
            }
            // Every instance gets the same parsed template. A custom template replaces it by
            // setting Template later; OnApplyTemplate then runs again for the new template.
            Template = _template;
        }

        public override void OnApplyTemplate()
        {
            // The base call runs first, so the new template's element tree exists when handlers
            // run.
            base.OnApplyTemplate();

            // Handlers attached after a template has been applied only hear about later
            // applications. The event arguments carry the name "MasterPageTemplateApplied" and
            // this page.
            if (OnAppliedMasterPageTemplate != null)
            {
                OnAppliedMasterPageTemplate(this, new LayoutEventArgs("MasterPageTemplateApplied", this));
            }
        }

        /// <summary>
        /// Records the layout type and hands it to the page layout shown as Content.
        /// </summary>
        public void BuildPageLayout(SeriesPageLayoutType type)
        {
            // The value is recorded even when Content is not a page layout. A layout set as
            // Content afterwards does not receive it unless BuildPageLayout is called again.
            PageLayoutType = type;

            // Only a SeriesPageLayoutBase as Content gets the type; any other content, or null, is
            // left unchanged.
            SeriesPageLayoutBase layout = Content as SeriesPageLayoutBase;
            if (layout != null)
            {
                layout.PageLayoutType = type;
            }
        }

        /// <summary>
        /// Returns null when Footer is empty or its content does not implement IOrganizerHelper.
        /// </summary>
        public IOrganizerHelper GetFooter()
        {
            return Footer as IOrganizerHelper;
        }

        /// <summary>
        /// Returns the frame created with the instance, so callers get the same object across
        /// template changes.
        /// </summary>
        public ISeriesFrame GetFrame()
        {
            return _frame;
        }

        public void SetCenter(Control ctl)
        {
            // The control covers the whole layout until ClearCenter, or any other null assignment
            // to Center, hides the stage again.
            Center = ctl;
        }

        public void SetAction(Control ctl)
        {
            // Action is shown in the right column, to the left of Info.
            Action = ctl;
        }

        public void SetContent(Control ctl)
        {
            // Goes through Content, so the control appears inside the frame by way of the
            // constructor's binding.
            Content = ctl;
        }

        public void ClearCenter()
        {
            // Null makes the template trigger hide the stage, uncovering the layout beneath.
            Center = null;
        }

        public void ClearAction()
        {
            Action = null;
        }
    }
}
