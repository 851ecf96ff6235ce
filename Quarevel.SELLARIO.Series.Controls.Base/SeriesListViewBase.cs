/*
 * A ListView that takes its colour scheme from the shared SeriesInstance.SE object and sets up
 * item bindings from path strings once it is loaded. The constructor and the Loaded handler
 * subscribe to the shared object's PropertyChanged, Unloaded unsubscribes, and each reported
 * SeriesType change is copied into the local SeriesType dependency property. That property's
 * callback hands the new value to the virtual OnSeriesTypeChanged, which applies brushes through
 * the Control overload of SeriesBaseHelper.OnChangeSeriesType. On Loaded the type is synced first,
 * then InitializeComponents sets Foreground, binds ItemsSource and SelectedItem and may swap in a
 * simple item template.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Quarevel.SELLARIO.Series.Infrastructure;


namespace Quarevel.SELLARIO.Series.Controls.Base
{
    public class SeriesListViewBase : ListView
    {
        #region UseSimpleDataTemplate

        /// <summary>
        /// Read only in InitializeComponents and registered without a change callback, so it takes
        /// effect at Loaded. Changing it later does nothing until the control is loaded again.
        /// </summary>
        public bool UseSimpleDataTemplate
        {
            get { return (bool)GetValue(UseSimpleDataTemplateProperty); }
            set { SetValue(UseSimpleDataTemplateProperty, value); }
        }

        public static readonly DependencyProperty UseSimpleDataTemplateProperty =
              DependencyProperty.Register("UseSimpleDataTemplate", typeof(bool), typeof(SeriesListViewBase), new UIPropertyMetadata(false));

        #endregion

        #region SeriesType base property string#
        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)GetValue(SeriesTypeProperty); }
            set { SetValue(SeriesTypeProperty, value); }
        }

        /// <summary>
        /// Defaults to NULL. A dependency property raises its changed callback only when the value
        /// actually changes, so assigning the value it already holds applies no brushes.
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty =
            DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesListViewBase), new UIPropertyMetadata(SeriesTypeENUM.NULL, OnSeriesTypeChanges));
        #endregion


        #region AccentBrush base property string#

        public static readonly DependencyProperty AccentBrushProperty =
           DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SeriesListViewBase), new UIPropertyMetadata(Brushes.Transparent));

        public Brush AccentBrush
        {
            get { return (Brush)GetValue(AccentBrushProperty); }
            set { SetValue(AccentBrushProperty, value); }
        }

        public static readonly DependencyProperty PanelBackgroundProperty =
            DependencyProperty.Register("PanelBackground", typeof(Brush), typeof(SeriesListViewBase), new UIPropertyMetadata(Brushes.Transparent));

        public Brush PanelBackground
        {
            get { return (Brush)GetValue(PanelBackgroundProperty); }
            set { SetValue(PanelBackgroundProperty, value); }
        }

        #endregion



        #region base logics for setting and initialization
        public SeriesListViewBase()
            : base()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            SeriesInstance.SE.PropertyChanged += new PropertyChangedEventHandler(OnSeriesTypeChanged);
        }
        #endregion

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing first keeps a single subscription. Delegates built from the same instance
            // and method compare equal, so this drops the handler added in the constructor or by
            // an earlier load before adding it again.
            SeriesInstance.SE.PropertyChanged -= new PropertyChangedEventHandler(OnSeriesTypeChanged);
            SeriesInstance.SE.PropertyChanged += new PropertyChangedEventHandler(OnSeriesTypeChanged);
            // The type is synced before InitializeComponents, so any Foreground set by the type
            // callback is then replaced by the application's Foreground, while BorderBrush keeps
            // the type's brush.
            SeriesType = SeriesInstance.SE.SeriesType;
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesInstance.SE.PropertyChanged -= new PropertyChangedEventHandler(OnSeriesTypeChanged);
        }

        private void OnSeriesTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the shared object's SeriesType change matters; notifications for other
            // properties are ignored.
            if (e.PropertyName == "SeriesType")
            {
                SeriesType = SeriesInstance.SE.SeriesType;
            }
        }

        private static void OnSeriesTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Routes the static property callback to the instance, so subclasses can hook type
            // changes by overriding the virtual method below.
            SeriesListViewBase ctl = d as SeriesListViewBase;
            ctl.OnSeriesTypeChanged(e);
        }
        /// <summary>
        /// The call picks the Control overload because this is a ListView, so AccentBrush is not
        /// set by it. Subclasses can override this method to apply more than the base mapping.
        /// </summary>
        public virtual void OnSeriesTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            SeriesTypeENUM seriesType = (SeriesTypeENUM)e.NewValue;
            this.OnChangeSeriesType(seriesType);
        }
        #region itemsSource, selectedItem Bindings
        public static readonly DependencyProperty ItemsSourceBindingProperty =
           DependencyProperty.Register("ItemsSourceBinding", typeof(string), typeof(SeriesListViewBase));

        public string ItemsSourceBinding
        {
            get { return (string)GetValue(ItemsSourceBindingProperty); }
            set { SetValue(ItemsSourceBindingProperty, value); }
        }

        public static readonly DependencyProperty SelectedItemBindingProperty =
           DependencyProperty.Register("SelectedItemBinding", typeof(string), typeof(SeriesListViewBase));

        public string SelectedItemBinding
        {
            get { return (string)GetValue(SelectedItemBindingProperty); }
            set { SetValue(SelectedItemBindingProperty, value); }
        }
        #endregion

        /// <summary>
        /// Initializes all values .
        /// </summary>
        /// <remarks>extentable</remarks>
        private void InitializeComponents()
        {
            // Application.Current must be a SeriesApplication; any other application type makes
            // this cast throw InvalidCastException.
            Foreground = ((SeriesApplication)Application.Current).Foreground;
            // The binding strings are paths. Null or empty ones leave ItemsSource and SelectedItem
            // as they are. Because this runs on every Loaded, the bindings are set again each time
            // the list is loaded.
            if (!string.IsNullOrEmpty(ItemsSourceBinding))
            {
                SeriesBinding.BindingPropertyThis(this, ItemsControl.ItemsSourceProperty, ItemsSourceBinding);
            }
            if (!string.IsNullOrEmpty(SelectedItemBinding))
            {
                SeriesBinding.BindingPropertyThis(this, Selector.SelectedItemProperty, SelectedItemBinding);
            }
            // A notice that the list is initialized, not a message for the user (SimpleMessage is
            // an AppMessage, which the programs show in a message box).
            SeriesGlobalContext.ME.RunWorker(WorkerType.ComponentInitialized, this, "SeriesListViewBase_Initialized");
            // Applied last and on every load, so while the flag is true an ItemTemplate set in
            // markup is replaced.
            if (UseSimpleDataTemplate)
            {
                this.ItemTemplate = SeriesHelper.GetStandardSimpleDataTemplate();
            }


        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Syncs again once the template exists. If the shared type equals the current value,
            // the callback does not run and no brushes are reapplied.
            SeriesType = SeriesInstance.SE.SeriesType;
        }
    }
}
