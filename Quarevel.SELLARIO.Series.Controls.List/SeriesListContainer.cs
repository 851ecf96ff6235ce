/*
 * Hosts one list under a title and builds the list control lazily. Setting ListType, the binding
 * paths, the item template or the grouping rebuilds the whole control, but only after the template
 * has been applied once. OnApplyTemplate then does the first build, and the result is published
 * through ListHost for the template to present. The paging bar is handled separately:
 * DisplayPagingBar and IsRelatedList decide whether a SeriesPagingView sits in PagingBar. Dispose
 * also disposes a DataContext that was set on the container itself.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.List
{
    /// <summary>
    /// Titled host of one list: ListType chooses the list control, which binds its items and
    /// selection to ItemsSourceBinding and SelectedItemBinding and shows them with
    /// ListDataTemplate. GroupStyleDefinition groups the items by the property named in its key,
    /// with the value as format of the group header. Menu stands beside the title; the paging bar
    /// is shown below the list unless DisplayPagingBar is off or the list is a related list.
    /// </summary>
    public class SeriesListContainer : SeriesControlBase
    {
        /// <summary>
        /// Built once by the first container created and shared by all containers.
        /// </summary>
        private static ControlTemplate _template;
        /// <summary>
        /// Guid.Empty unless the Guid constructor was used. It has no setter, so it cannot change
        /// afterwards.
        /// </summary>
        private Guid _formGUID = Guid.Empty;

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(SeriesListContainer), new UIPropertyMetadata(string.Empty));
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(object), typeof(SeriesListContainer), new UIPropertyMetadata(null));
        /// <summary>
        /// No default is given, so ListType starts at the enum's zero value.
        /// </summary>
        public static readonly DependencyProperty ListTypeProperty =
            DependencyProperty.Register("ListType", typeof(SeriesListType), typeof(SeriesListContainer), new UIPropertyMetadata(OnListChanges));
        public static readonly DependencyProperty ItemsSourceBindingProperty =
            DependencyProperty.Register("ItemsSourceBinding", typeof(string), typeof(SeriesListContainer), new UIPropertyMetadata(string.Empty, OnListChanges));
        public static readonly DependencyProperty SelectedItemBindingProperty =
            DependencyProperty.Register("SelectedItemBinding", typeof(string), typeof(SeriesListContainer), new UIPropertyMetadata(string.Empty, OnListChanges));
        public static readonly DependencyProperty ListDataTemplateProperty =
            DependencyProperty.Register("ListDataTemplate", typeof(DataTemplate), typeof(SeriesListContainer), new UIPropertyMetadata(null, OnListChanges));
        /// <summary>
        /// The default is default(KeyValuePair), whose key is null, so lists are not grouped unless
        /// a key is set.
        /// </summary>
        public static readonly DependencyProperty GroupStyleDefinitionProperty =
            DependencyProperty.Register("GroupStyleDefinition", typeof(KeyValuePair<string, string>), typeof(SeriesListContainer), new UIPropertyMetadata(OnListChanges));
        /// <summary>
        /// Both flags go to OnPagingChanges, not OnListChanges, so toggling them never rebuilds the
        /// list.
        /// </summary>
        public static readonly DependencyProperty IsRelatedListProperty =
            DependencyProperty.Register("IsRelatedList", typeof(bool), typeof(SeriesListContainer), new UIPropertyMetadata(false, OnPagingChanges));
        public static readonly DependencyProperty DisplayPagingBarProperty =
            DependencyProperty.Register("DisplayPagingBar", typeof(bool), typeof(SeriesListContainer), new UIPropertyMetadata(true, OnPagingChanges));
        /// <summary>
        /// ListHost and PagingBar are only set inside this class, through SetValue; their CLR
        /// wrappers have no setter.
        /// </summary>
        public static readonly DependencyProperty ListHostProperty =
            DependencyProperty.Register("ListHost", typeof(ItemsControl), typeof(SeriesListContainer), new UIPropertyMetadata(null));
        public static readonly DependencyProperty PagingBarProperty =
            DependencyProperty.Register("PagingBar", typeof(Control), typeof(SeriesListContainer), new UIPropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public object Menu
        {
            get { return GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public SeriesListType ListType
        {
            get { return (SeriesListType)GetValue(ListTypeProperty); }
            set { SetValue(ListTypeProperty, value); }
        }

        public string ItemsSourceBinding
        {
            get { return (string)GetValue(ItemsSourceBindingProperty); }
            set { SetValue(ItemsSourceBindingProperty, value); }
        }

        public string SelectedItemBinding
        {
            get { return (string)GetValue(SelectedItemBindingProperty); }
            set { SetValue(SelectedItemBindingProperty, value); }
        }

        public DataTemplate ListDataTemplate
        {
            get { return (DataTemplate)GetValue(ListDataTemplateProperty); }
            set { SetValue(ListDataTemplateProperty, value); }
        }

        public KeyValuePair<string, string> GroupStyleDefinition
        {
            get { return (KeyValuePair<string, string>)GetValue(GroupStyleDefinitionProperty); }
            set { SetValue(GroupStyleDefinitionProperty, value); }
        }

        public bool IsRelatedList
        {
            get { return (bool)GetValue(IsRelatedListProperty); }
            set { SetValue(IsRelatedListProperty, value); }
        }

        public bool DisplayPagingBar
        {
            get { return (bool)GetValue(DisplayPagingBarProperty); }
            set { SetValue(DisplayPagingBarProperty, value); }
        }

        /// <summary>
        /// The list control built for ListType; null until the template is applied.
        /// </summary>
        public ItemsControl ListHost
        {
            get { return (ItemsControl)GetValue(ListHostProperty); }
        }

        public Control PagingBar
        {
            get { return (Control)GetValue(PagingBarProperty); }
        }

        /// <summary>
        /// The form whose items the list shows, Guid.Empty for a list not tied to a form.
        /// </summary>
        public Guid FormGUID
        {
            get { return _formGUID; }
        }

        public SeriesListContainer()
        {
            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("list:SeriesListContainer",
                    "<DockPanel>" +
                    "<DockPanel DockPanel.Dock='Top'>" +
                    "<ContentPresenter DockPanel.Dock='Right' Content='{TemplateBinding Menu}' />" +
                    "<TextBlock Text='{TemplateBinding Title}' FontSize='18' Foreground='{TemplateBinding Foreground}' />" +
                    "</DockPanel>" +
                    "<ContentPresenter DockPanel.Dock='Bottom' Content='{TemplateBinding PagingBar}' />" +
                    "<ContentPresenter Content='{TemplateBinding ListHost}' />" +
                    "</DockPanel>");
            }
            Template = _template;
            // Default values raise no change callbacks, so the constructor sets up the paging bar
            // itself. With DisplayPagingBar true and IsRelatedList false, a new container starts
            // with a paging view.
            BuildPagingBar();
        }

        /// <summary>
        /// this() runs first, so the template and paging bar exist before the form GUID is stored.
        /// </summary>
        public SeriesListContainer(Guid formGUID)
            : this()
        {
            _formGUID = formGUID;
        }

        private static void OnListChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The list is built once the template is applied, so setting the properties one by
            // one does not build a list for each of them.
            SeriesListContainer container = d as SeriesListContainer;
            // A non-null ListHost means the template has already been applied. From then on, each
            // change discards the old list control, with its bindings and groups, and builds a new
            // one.
            if (container != null && container.ListHost != null)
            {
                container.BuildList();
            }
        }

        private static void OnPagingChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesListContainer container = d as SeriesListContainer;
            if (container != null)
            {
                container.BuildPagingBar();
            }
        }

        private void BuildList()
        {
            ItemsControl list;
            SeriesListType type = ListType;

            // The tree gets only the path strings and binds them itself in its Loaded handler.
            if (type == SeriesListType.TreeView)
            {
                SeriesTreeView tree = new SeriesTreeView();
                tree.ItemsSourceBinding = ItemsSourceBinding;
                tree.SelectedItemBinding = SelectedItemBinding;
                list = tree;
            }
            else
            {
                SeriesListViewBase view;
                // Any other value, ListView included, gets a plain SeriesListView.
                if (type == SeriesListType.SlidingList)
                {
                    view = new SeriesSlidingList();
                }
                else if (type == SeriesListType.PortfolioList)
                {
                    view = new SeriesPortfolioView();
                }
                else if (type == SeriesListType.WrappingList)
                {
                    view = new SeriesWrappingList();
                }
                else
                {
                    view = new SeriesListView();
                }
                view.ItemsSourceBinding = ItemsSourceBinding;
                view.SelectedItemBinding = SelectedItemBinding;
                list = view;
            }

            // With no template set, the new control keeps its own default way of showing items.
            if (ListDataTemplate != null)
            {
                list.ItemTemplate = ListDataTemplate;
            }

            KeyValuePair<string, string> group = GroupStyleDefinition;
            // A null or empty key means no grouping. For example, key "Category" with value "Kind:
            // {0}" groups the items by Category, and each group header shows text such as "Kind:
            // Books" in bold.
            if (!string.IsNullOrEmpty(group.Key))
            {
                // The description goes on a freshly built control each time, so descriptions never
                // pile up across rebuilds.
                list.Items.GroupDescriptions.Add(new PropertyGroupDescription(group.Key));

                FrameworkElementFactory header = new FrameworkElementFactory(typeof(TextBlock));
                // "Name" is the group's value, here the value of the grouping property.
                Binding name = new Binding("Name");
                // An empty format shows the value as it is.
                if (!string.IsNullOrEmpty(group.Value))
                {
                    name.StringFormat = group.Value;
                }
                header.SetBinding(TextBlock.TextProperty, name);
                header.SetValue(TextBlock.FontWeightProperty, FontWeights.Bold);

                GroupStyle style = new GroupStyle();
                style.HeaderTemplate = new DataTemplate() { VisualTree = header };
                list.GroupStyle.Add(style);
            }

            // Replacing ListHost swaps the control the template presents.
            SetValue(ListHostProperty, list);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Runs on every template application, so re-applying the template also rebuilds the
            // list.
            BuildList();
        }

        private void BuildPagingBar()
        {
            // The bar appears only when both conditions hold. For example, DisplayPagingBar true
            // with IsRelatedList true gives no bar.
            if (DisplayPagingBar && !IsRelatedList)
            {
                // An existing bar is kept, so switching between states that both show the bar does
                // not create a new one.
                if (PagingBar == null)
                {
                    SetValue(PagingBarProperty, new SeriesPagingView());
                }
            }
            else
            {
                // Turning the bar off drops the current paging view. Turning it back on creates a
                // new one.
                SetValue(PagingBarProperty, null);
            }
        }

        /// <summary>
        /// Disposes a data context that was given to this container itself, such as the own
        /// context of a related list; an inherited page context is left to its page.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            // UnsetValue means there is no local DataContext, so an inherited context is left
            // alone. A binding set on DataContext counts as a local value, so a bound context
            // passes this check and its current value is disposed.
            if (ReadLocalValue(DataContextProperty) != DependencyProperty.UnsetValue)
            {
                SeriesBaseHelper.DisposeKnownContext(DataContext);
            }
        }
    }
}
