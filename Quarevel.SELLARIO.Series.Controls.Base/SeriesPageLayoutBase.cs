/*
 * Lays out a page from content slots held in dependency properties, using one control template
 * that the first constructed instance builds from XAML text and every later instance reuses.
 * Callers fill the slots directly or through the Initialize methods. InitializeList builds a list
 * host from binding paths into List. InitializeIContext sets the page context and DataContext
 * together. InitializeRelated makes sure RelatedLists exists before the caller adds entries. Each
 * time a template is applied, OnAppliedPageLayoutTemplate is raised, so handlers can reach the
 * named images once the visual tree exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v5.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Inner layout of a page: header, menu and filter row on top, then the list, edit and
    /// related areas side by side (each with its before and after slot), the action area and the
    /// footer. The expanders kept on the entries of Lists and RelatedLists are shown below the
    /// list and the related area. HeaderImage and ProfileImage are the named images of profile
    /// pages.
    /// </summary>
    public class SeriesPageLayoutBase : SeriesControlBase, ISeriesPageLayout
    {
        /// <summary>
        /// Null until the first constructor runs and builds it; from then on every instance is
        /// given this same template object.
        /// </summary>
        private static ControlTemplate _template;
        /// <summary>
        /// Set only through the Context setter. While it is null, Context falls back to whatever
        /// DataContext the page has.
        /// </summary>
        private IContextMinimal _context;
        /// <summary>
        /// Written by InitializeEditType or the EditType setter and only handed back by the
        /// EditType getter in this class.
        /// </summary>
        private Type _editType;

        /// <summary>
        /// Raised whenever a template (the built-in or a custom one) has been applied.
        /// </summary>
        public event LayoutEventHandler OnAppliedPageLayoutTemplate;

        /// <summary>
        /// The content slots below take any object and default to null. A slot that the template
        /// shows through a ContentPresenter shows nothing while it is null.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty FooterProperty =
            DependencyProperty.Register("Footer", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register("Info", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ListProperty =
            DependencyProperty.Register("List", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty EditProperty =
            DependencyProperty.Register("Edit", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty RelatedProperty =
            DependencyProperty.Register("Related", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty TaskBarProperty =
            DependencyProperty.Register("TaskBar", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty GenericContextProperty =
            DependencyProperty.Register("GenericContext", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty SearchProperty =
            DependencyProperty.Register("Search", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty ActionProperty =
            DependencyProperty.Register("Action", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeListProperty =
            DependencyProperty.Register("BeforeList", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterListProperty =
            DependencyProperty.Register("AfterList", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeEditProperty =
            DependencyProperty.Register("BeforeEdit", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterEditProperty =
            DependencyProperty.Register("AfterEdit", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeRelatedProperty =
            DependencyProperty.Register("BeforeRelated", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterRelatedProperty =
            DependencyProperty.Register("AfterRelated", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty BeforeActionProperty =
            DependencyProperty.Register("BeforeAction", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty AfterActionProperty =
            DependencyProperty.Register("AfterAction", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        public static readonly DependencyProperty LogoProperty =
            DependencyProperty.Register("Logo", typeof(object), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(null));
        /// <summary>
        /// Defaults to an empty string rather than null, so the title TextBlock and a list host
        /// built by InitializeList get "" when no title was set.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(string.Empty));
        /// <summary>
        /// No metadata is given, so PageLayoutType starts at the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty PageLayoutTypeProperty =
            DependencyProperty.Register("PageLayoutType", typeof(SeriesPageLayoutType), typeof(SeriesPageLayoutBase));
        /// <summary>
        /// PageType starts as ElementaryNoType until it is set.
        /// </summary>
        public static readonly DependencyProperty PageTypeProperty =
            DependencyProperty.Register("PageType", typeof(SeriesPageType), typeof(SeriesPageLayoutBase), new UIPropertyMetadata(SeriesPageType.ElementaryNoType));
        /// <summary>
        /// Lists and RelatedLists have no default and stay null until assigned. An ItemsControl
        /// bound to null shows no entries, so the area below the list or related content stays
        /// empty.
        /// </summary>
        public static readonly DependencyProperty ListsProperty =
            DependencyProperty.Register("Lists", typeof(List<MBSv6RelatedList>), typeof(SeriesPageLayoutBase));
        public static readonly DependencyProperty RelatedListsProperty =
            DependencyProperty.Register("RelatedLists", typeof(List<MBSv6RelatedList>), typeof(SeriesPageLayoutBase));
        /// <summary>
        /// Registered without a default value because a collection given in metadata would be one
        /// instance shared by every page. The constructor gives each page its own collection
        /// instead.
        /// </summary>
        public static readonly DependencyProperty ParentFilterProperty =
            DependencyProperty.Register("ParentFilter", typeof(ObservableCollection<Control>), typeof(SeriesPageLayoutBase));

        /// <summary>
        /// These CLR wrappers only forward to GetValue and SetValue. XAML and bindings set the
        /// dependency property directly, so logic added to a setter here would be skipped for them.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public object Menu
        {
            get { return GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public object Footer
        {
            get { return GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }

        public object Message
        {
            get { return GetValue(MessageProperty); }
            set { SetValue(MessageProperty, value); }
        }

        public object Info
        {
            get { return GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        public object List
        {
            get { return GetValue(ListProperty); }
            set { SetValue(ListProperty, value); }
        }

        public object Edit
        {
            get { return GetValue(EditProperty); }
            set { SetValue(EditProperty, value); }
        }

        public object Related
        {
            get { return GetValue(RelatedProperty); }
            set { SetValue(RelatedProperty, value); }
        }

        public object TaskBar
        {
            get { return GetValue(TaskBarProperty); }
            set { SetValue(TaskBarProperty, value); }
        }

        public object GenericContext
        {
            get { return GetValue(GenericContextProperty); }
            set { SetValue(GenericContextProperty, value); }
        }

        public object Search
        {
            get { return GetValue(SearchProperty); }
            set { SetValue(SearchProperty, value); }
        }

        public object Action
        {
            get { return GetValue(ActionProperty); }
            set { SetValue(ActionProperty, value); }
        }

        public object BeforeList
        {
            get { return GetValue(BeforeListProperty); }
            set { SetValue(BeforeListProperty, value); }
        }

        public object AfterList
        {
            get { return GetValue(AfterListProperty); }
            set { SetValue(AfterListProperty, value); }
        }

        public object BeforeEdit
        {
            get { return GetValue(BeforeEditProperty); }
            set { SetValue(BeforeEditProperty, value); }
        }

        public object AfterEdit
        {
            get { return GetValue(AfterEditProperty); }
            set { SetValue(AfterEditProperty, value); }
        }

        public object BeforeRelated
        {
            get { return GetValue(BeforeRelatedProperty); }
            set { SetValue(BeforeRelatedProperty, value); }
        }

        public object AfterRelated
        {
            get { return GetValue(AfterRelatedProperty); }
            set { SetValue(AfterRelatedProperty, value); }
        }

        public object BeforeAction
        {
            get { return GetValue(BeforeActionProperty); }
            set { SetValue(BeforeActionProperty, value); }
        }

        public object AfterAction
        {
            get { return GetValue(AfterActionProperty); }
            set { SetValue(AfterActionProperty, value); }
        }

        public object Logo
        {
            get { return GetValue(LogoProperty); }
            set { SetValue(LogoProperty, value); }
        }

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public SeriesPageLayoutType PageLayoutType
        {
            get { return (SeriesPageLayoutType)GetValue(PageLayoutTypeProperty); }
            set { SetValue(PageLayoutTypeProperty, value); }
        }

        public SeriesPageType PageType
        {
            get { return (SeriesPageType)GetValue(PageTypeProperty); }
            set { SetValue(PageTypeProperty, value); }
        }

        public List<MBSv6RelatedList> Lists
        {
            get { return (List<MBSv6RelatedList>)GetValue(ListsProperty); }
            set { SetValue(ListsProperty, value); }
        }

        public List<MBSv6RelatedList> RelatedLists
        {
            get { return (List<MBSv6RelatedList>)GetValue(RelatedListsProperty); }
            set { SetValue(RelatedListsProperty, value); }
        }

        /// <summary>
        /// Filter controls shown in the row below the header.
        /// </summary>
        public ObservableCollection<Control> ParentFilter
        {
            // There is no setter, so callers add and remove filter controls in the collection the
            // constructor created; the ItemsControl in the filter row follows those changes.
            get { return (ObservableCollection<Control>)GetValue(ParentFilterProperty); }
        }

        /// <summary>
        /// The context of the page: the one given by InitializeIContext, else the data context
        /// the page inherits from its frame.
        /// </summary>
        public IContextMinimal Context
        {
            // Returns the explicit context first. Otherwise it casts DataContext with "as", so a
            // DataContext of any other type gives null rather than an exception.
            get
            {
                if (_context != null)
                {
                    return _context;
                }
                return DataContext as IContextMinimal;
            }
            // Writes both the field and DataContext, so children of the page inherit the same
            // context. Setting null also sets DataContext to a local null, which hides any
            // inherited context, so the getter then returns null.
            set
            {
                _context = value;
                DataContext = value;
            }
        }

        public Type EditType
        {
            get { return _editType; }
            set { _editType = value; }
        }

        /// <summary>
        /// Returns the control's own CommandBindings collection, so bindings added through either
        /// name end up in one set.
        /// </summary>
        public CommandBindingCollection SeriesCommandBindings
        {
            get { return CommandBindings; }
        }

        public SeriesPageLayoutBase()
        {
            // SetValue is used directly because ParentFilter has no public setter.
            SetValue(ParentFilterProperty, new ObservableCollection<Control>());

            // Lazy, one-time build. The XAML below is parsed only for the first page created, and
            // later pages skip straight to the assignment.
            if (_template == null)
            {
                // Each entry shows its List; the list takes the page's context (the ItemsControl's),
                // not the entry, so its ItemsSource and SelectedItem paths name the context's lists.
                string relatedList =
                    "<ItemsControl.ItemTemplate><DataTemplate><ContentPresenter Content='{Binding Content.List, RelativeSource={RelativeSource TemplatedParent}}' DataContext='{Binding DataContext, RelativeSource={RelativeSource AncestorType=ItemsControl}}' /></DataTemplate></ItemsControl.ItemTemplate>";

                // Order matters inside the outer DockPanel. Children dock in sequence and the last
                // child, the Grid, fills what is left. Along the top come the header image, then
                // the row with profile image and logo on the left, Search on the right, and Header
                // in 24 pt over Title in the middle, then Menu, TaskBar, the wrapping filter row
                // and Message. Footer docks lowest at the bottom, with the before/action/after
                // stack above it, and Info docks on the right. In the Grid, the list and related
                // columns size to their content and the edit column takes the remaining width.
                _template = SeriesControlTemplates.Build("base:SeriesPageLayoutBase",
                    "<Border Background='{TemplateBinding Background}' BorderBrush='{TemplateBinding BorderBrush}' BorderThickness='{TemplateBinding BorderThickness}'>" +
                    "<DockPanel>" +
                    "<Image x:Name='HeaderImage' DockPanel.Dock='Top' MaxHeight='160' Stretch='UniformToFill' />" +
                    "<DockPanel DockPanel.Dock='Top'>" +
                    "<Image x:Name='ProfileImage' DockPanel.Dock='Left' MaxHeight='96' MaxWidth='96' />" +
                    "<ContentPresenter DockPanel.Dock='Left' Content='{TemplateBinding Logo}' />" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{TemplateBinding Search}' />" +
                    "<StackPanel>" +
                    "<ContentPresenter Content='{TemplateBinding Header}' TextBlock.FontSize='24' />" +
                    "<TextBlock Text='{TemplateBinding Title}' />" +
                    "</StackPanel>" +
                    "</DockPanel>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding Menu}' />" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding TaskBar}' />" +
                    "<ItemsControl DockPanel.Dock='Top' ItemsSource='{TemplateBinding ParentFilter}'><ItemsControl.ItemsPanel><ItemsPanelTemplate><WrapPanel /></ItemsPanelTemplate></ItemsControl.ItemsPanel></ItemsControl>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding Message}' />" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding Footer}' />" +
                    "<StackPanel DockPanel.Dock='Bottom'>" +
                    "<ContentPresenter Content='{TemplateBinding BeforeAction}' />" +
                    "<ContentPresenter Content='{TemplateBinding Action}' />" +
                    "<ContentPresenter Content='{TemplateBinding AfterAction}' />" +
                    "</StackPanel>" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{TemplateBinding Info}' />" +
                    "<Grid>" +
                    "<Grid.ColumnDefinitions><ColumnDefinition Width='Auto' /><ColumnDefinition Width='*' /><ColumnDefinition Width='Auto' /></Grid.ColumnDefinitions>" +
                    "<DockPanel Grid.Column='0'>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding BeforeList}' />" +
                    "<ItemsControl DockPanel.Dock='Bottom' ItemsSource='{TemplateBinding Lists}'>" + relatedList + "</ItemsControl>" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding AfterList}' />" +
                    "<ContentPresenter Content='{TemplateBinding List}' />" +
                    "</DockPanel>" +
                    "<DockPanel Grid.Column='1'>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding BeforeEdit}' />" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding AfterEdit}' />" +
                    "<ContentPresenter Content='{TemplateBinding Edit}' />" +
                    "</DockPanel>" +
                    "<DockPanel Grid.Column='2'>" +
                    "<ContentPresenter DockPanel.Dock='Top' Content='{TemplateBinding BeforeRelated}' />" +
                    "<ItemsControl DockPanel.Dock='Bottom' ItemsSource='{TemplateBinding RelatedLists}'>" + relatedList + "</ItemsControl>" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding AfterRelated}' />" +
                    "<ContentPresenter Content='{TemplateBinding Related}' />" +
                    "</DockPanel>" +
                    "</Grid>" +
                    "</DockPanel>" +
                    "</Border>");
            }
            // Assigned as a local value, so a style setter for Template cannot override it. A
            // caller may still assign another template, and OnApplyTemplate then raises the event
            // for that one too.
            Template = _template;
        }

        public override void OnApplyTemplate()
        {
            // The base call comes first so that the template's visual tree exists before handlers
            // run. A handler can then look up HeaderImage or ProfileImage with Template.FindName
            // and this page.
            base.OnApplyTemplate();

            // With no handler attached nothing is raised. The arguments carry the name
            // "PageLayoutTemplateApplied" and the page itself.
            if (OnAppliedPageLayoutTemplate != null)
            {
                OnAppliedPageLayoutTemplate(this, new LayoutEventArgs("PageLayoutTemplateApplied", this));
            }
        }

        public void InitializeEditType(Type type)
        {
            EditType = type;
        }

        /// <summary>
        /// Puts a list container into the list area. SourceType names the SeriesListType; an
        /// unknown name gives a ListView.
        /// </summary>
        public void InitializeList(String ItemsSource, String SelectedItem, String SourceType)
        {
            // Enum.TryParse here is case-sensitive and also accepts numbers. "TreeView" gives
            // TreeView, while "treeview", null or "" fall back to ListView. A numeric string such
            // as "7" parses to that value even when no member has it.
            SeriesListType listType;
            if (!Enum.TryParse<SeriesListType>(SourceType, out listType))
            {
                listType = SeriesListType.ListView;
            }
            // Title is passed as its value at this moment. Any host that was in List before is
            // replaced.
            List = SeriesBuilderList.BuildListHost(listType, ItemsSource, SelectedItem, Title, false);
        }

        public void InitializeIContext(IContextMinimal ctx)
        {
            // Goes through the Context setter, so DataContext is set as well.
            Context = ctx;
        }

        /// <summary>
        /// Gives the page an empty related list collection when it has none, to be filled by the
        /// caller.
        /// </summary>
        public void InitializeRelated()
        {
            // Only a null collection is replaced. An existing one is kept with its entries, even
            // if it is empty.
            if (RelatedLists == null)
            {
                RelatedLists = new List<MBSv6RelatedList>();
            }
        }
    }
}
