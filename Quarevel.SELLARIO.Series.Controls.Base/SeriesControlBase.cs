/*
 * Forms the shared base for the series controls. It keeps each control's SeriesType and
 * MasterPageType in step with the app-wide SeriesInstance.SE, optionally makes a context object
 * its DataContext, and places the control either in a new top-level window or in the master page's
 * center. Both constructors copy the current types from SeriesInstance.SE and subscribe to its
 * PropertyChanged. When SeriesType changes there, the new value is copied into the control; that
 * fires the dependency property callback, which hands the value to
 * SeriesBaseHelper.OnChangeSeriesType. Dispose unsubscribes, suppresses finalization and disposes
 * the context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Media;
using Quarevel.SELLARIO.Series.Dynamics;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of all Server controls
    /// </summary>
    public class SeriesControlBase : Control, IDisposable
    {
        #region Declaration
        #region public static readonly

        /// <summary>
        /// Type of master page view
        /// </summary>
        public static readonly DependencyProperty MasterPageTypeProperty =
            DependencyProperty.Register("MasterPageType", typeof(SeriesMasterPageType), typeof(SeriesControlBase));

        /// <summary>
        /// Series Type
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty =
                        DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesControlBase), new UIPropertyMetadata(SeriesTypeENUM.Unknown, OnSeriesTypeChanges));

        /// <summary>
        /// Primary app color
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty =
                        DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SeriesControlBase), new UIPropertyMetadata(Brushes.Silver));

        /// <summary>
        /// Secondary app color
        /// </summary>
        public static readonly DependencyProperty PanelBackgroundProperty =
                        DependencyProperty.Register("PanelBackground", typeof(Brush), typeof(SeriesControlBase), new UIPropertyMetadata(Brushes.DarkGray));
        #endregion

        /// <summary>
        /// Current control type
        /// </summary>
        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)GetValue(SeriesControlBase.SeriesTypeProperty); }
            set { SetValue(SeriesControlBase.SeriesTypeProperty, value); }
        }

        /// <summary>
        /// Display type of master Page. 
        /// Designed for future using. for example an extended MasterPage as explorer or a wizard
        /// </summary>
        public SeriesMasterPageType MasterPageType
        {
            get { return (SeriesMasterPageType)GetValue(SeriesControlBase.MasterPageTypeProperty); }
            set { SetValue(SeriesControlBase.MasterPageTypeProperty, value); }
        }

        /// <summary>
        /// Brush for accent color on controls, designed for setting control color style.
        /// </summary>
        public Brush AccentBrush
        {
            get { return (Brush)GetValue(SeriesControlBase.AccentBrushProperty); }
            set { SetValue(SeriesControlBase.AccentBrushProperty, value); }
        }

        /// <summary>
        /// Brush for secondary color on controls in designed for setting control color style.
        /// </summary>
        public Brush PanelBackground
        {
            get { return (Brush)GetValue(SeriesControlBase.PanelBackgroundProperty); }
            set { SetValue(SeriesControlBase.PanelBackgroundProperty, value); }
        }

        /// <summary>
        /// Makes theme lookup use the style keyed to SeriesControlBase rather than the style of
        /// Control.
        /// </summary>
        static SeriesControlBase()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesControlBase), new FrameworkPropertyMetadata(typeof(SeriesControlBase)));
        }              

        /// <summary>
        /// Holds the context from the constructor or SetContext; OnApplyTemplate loads it and makes
        /// it the DataContext, and Dispose disposes it. It stays null when no context is given.
        /// </summary>
        ISeriesContextBase ctx;
        #endregion
        #region Constructor
        /// <summary>
        /// DefaultConstructor
        /// </summary>
        public SeriesControlBase()
        {
            // Setting SeriesType here runs OnSeriesTypeChanges only when the value differs from
            // the default Unknown. If SeriesInstance.SE.SeriesType is Unknown, no callback runs.
            SeriesType = SeriesInstance.SE.SeriesType;
            MasterPageType = SeriesInstance.SE.MasterPageType;            

            // On Loaded, InitializeComponents reads SeriesType again, which picks up a change made
            // between construction and loading.
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // Subscribes to the app-wide instance, which then holds a reference to this control
            // until Dispose unsubscribes.
            SeriesInstance.SE.PropertyChanged += new PropertyChangedEventHandler(OnSeriesTypeChanged);
            
            
        }        

        /// <summary>
        /// Constructor
        /// </summary>
        public SeriesControlBase(ISeriesContextBase Context)
        {
            // A null context is ignored here, unlike SetContext, which throws; the control then
            // gets no DataContext from this class.
            if (Context != null)
            {
                // The context is only stored here; Load and the DataContext wait until
                // OnApplyTemplate.
                ctx = Context;                
            }

            SeriesType = SeriesInstance.SE.SeriesType;
            MasterPageType = SeriesInstance.SE.MasterPageType;
            
            this.Loaded += new RoutedEventHandler(OnLoaded);
            SeriesInstance.SE.PropertyChanged += new PropertyChangedEventHandler(OnSeriesTypeChanged);
            

        }
        #endregion       

        #region Destructor
        /// <summary>
        /// Destructor
        /// </summary>
        ~SeriesControlBase()
        {
            // Runs only for instances whose Dispose never ran, because Dispose calls
            // GC.SuppressFinalize.
            this.Dispose();
        }
        #endregion

        #region OnLoaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();            
        }
        #endregion

        #region OnSeriesTypeChanged
        private void OnSeriesTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only SeriesType is followed here. A MasterPageType change on SeriesInstance.SE is
            // picked up only when the control is constructed or its template is applied.
            if (e.PropertyName == "SeriesType")
            {
                SeriesType = SeriesInstance.SE.SeriesType;
            }
        }
        #endregion

        #region OnSeriesTypeChanges
        private static void OnSeriesTypeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callback registered on SeriesTypeProperty forwards to the virtual
            // instance method, so derived classes can override the reaction.
            SeriesControlBase ctl = d as SeriesControlBase;
            ctl.OnSeriesTypeChanged(e);
        }
        #endregion

        #region OnSeriesTypeChanged
        /// <summary>
        /// Raises events on type changed
        /// </summary>
        public virtual void OnSeriesTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            // NewValue is the value just stored; a derived override that calls base keeps the
            // SeriesBaseHelper notification.
            SeriesTypeENUM newValue = (SeriesTypeENUM)e.NewValue;
            SeriesBaseHelper.OnChangeSeriesType(this, newValue);            
        }
        #endregion

        #region InitializeComponents
        private void InitializeComponents()
        {
            SeriesType = SeriesInstance.SE.SeriesType;            
        }
        #endregion

        #region SetContext
        /// <summary>
        /// Set ServerContext
        /// </summary>
        public void SetContext(ISeriesContextBase Context)
        {
            // Unlike the constructor, this method loads and binds the context at once. If the
            // template is applied later, OnApplyTemplate calls Load on the same context a second
            // time.
            if (Context != null)
            {
                ctx = Context;

                ctx.Load();

                this.DataContext = ctx;
            }
            else
            {
                // A null argument throws and leaves any earlier context and DataContext in place.
                throw new Exception("Context is null.");
            }
        }
        #endregion

        #region Show
        /// <summary>
        /// Show Control
        /// </summary>
        public void Show(double width = 900, double height = 500)
        {
            // The switch uses the type read from SeriesInstance.SE at call time. With
            // HeaderPopupWindow, the title is assigned even when ApplicationTitle is null, whereas
            // SeriesSetup and ActionTenthWindow copy it only when it is not null.
            SeriesType = SeriesInstance.SE.SeriesType;            

            // Each window case is named by the window it opens and is the same value as one series
            // type (see SeriesTypeENUM). The setup's own type opens the titled window of the
            // no-argument start, dark the framed window of NavigationFullWindow.
            switch (SeriesType)
            {


                case SeriesTypeENUM.SeriesSetup:
                case SeriesTypeENUM.ActionTenthWindow:
                    // Each branch that opens a window stores a new window in the shared
                    // SeriesWindowHelper.wd, makes this control its content and makes that window
                    // the application's main window.
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();

                    if (SeriesHelper.GetApplication().ApplicationTitle != null)
                    {
                        SeriesWindowHelper.wd.Title = SeriesHelper.GetApplication().ApplicationTitle;
                    }

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;               

                case SeriesTypeENUM.HeaderPopupWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();
                    SeriesWindowHelper.wd.Title = SeriesHelper.GetApplication().ApplicationTitle;
                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.ListBackgroundWindow:
                    // ListBackgroundWindow is the only type that gets a GlassDesignWindow, and
                    // TransparentDesignWindow the only one that gets a TransparentDesignWindow.
                    SeriesWindowHelper.wd = new GlassDesignWindow();

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.NavigationHomeWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.NavigationToolbarWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                // NavigationUnknown, and any type without a case such as Unknown, creates no
                // window. The code after the switch then works on whatever SeriesWindowHelper.wd
                // holds at that point.
                case SeriesTypeENUM.NavigationUnknown:
                    break;               

                case SeriesTypeENUM.TransparentDesignWindow:
                    SeriesWindowHelper.wd = new TransparentDesignWindow();
                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.TenthDesignWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();                    

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.NavigationQuarterWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();                   
                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;
                case SeriesTypeENUM.dark:
                case SeriesTypeENUM.NavigationFullWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

                case SeriesTypeENUM.NonInteractiveAppBackgroundWindow:
                    SeriesWindowHelper.wd = new InteractiveDesignWindow();
                    // This is the only branch that sets the window background, to white.
                    SeriesWindowHelper.wd.Background = Brushes.White;

                    SeriesWindowHelper.wd.Content = this;

                    Application.Current.MainWindow = SeriesWindowHelper.wd;
                    break;

            }

            // Width and height default to 900 by 500. Any exception from sizing or showing is
            // shown in a message box with its message rather than passed to the caller.
            try
            {
                SeriesWindowHelper.wd.Width = width;
                SeriesWindowHelper.wd.Height = height;
                SeriesWindowHelper.wd.Show();
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message, "Fehler beim laden der Master Page.");
            }
        }
        #endregion

        #region GetControlByName
        /// <summary>
        /// Get control property by name
        /// </summary>
        /// <param name="name">Name of property</param>
        /// <returns>Returns a Control instance</returns>
        public Control GetControlByName(string name)
        {
            // Searches the template applied to this control; a name that is missing or not a
            // Control gives null.
            return Template.FindName(name, this) as Control;
        }
        #endregion

        #region GetFrameworkElementByName
        /// <summary>
        /// Get framework element by name
        /// </summary>
        /// <param name="name">Name of property</param>
        /// <returns>Returns a Control instance</returns>
        public FrameworkElement GetFrameworkElementByName(string name)
        {
            // Uses the same lookup but accepts any FrameworkElement, such as panels or shapes that
            // are not Controls.
            return Template.FindName(name, this) as FrameworkElement;
        }
        #endregion

        #region HideAnimation
        public void HideAnimation()
        {
            // Hides the control at once by opacity alone: it keeps its layout space and stays
            // hit-testable until a Display method animates opacity back to 1.
            this.Opacity = 0;
        }
        #endregion

        #region DisplayInSlidingInAnimation
        public void DisplayInSlidingInAnimation()
        {
            // Queued at SystemIdle, so the animations start once the dispatcher has no work of
            // higher priority pending.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
            {

                // The top margin is read when the queued action runs, not when
                // DisplayInSlidingInAnimation is called.
                Thickness th = this.Margin;
                SELLARIOThisHelper.DoMarginAnimation(this, th.Top, 0, 1, 200, false, true);
                SELLARIOThisHelper.DoOpacityAnimation(this, 1, 300);
            }));
        }
        #endregion

        #region DisplayOpacityInAnimation
        public void DisplayOpacityInAnimation()
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
            {
                SELLARIOThisHelper.DoOpacityAnimation(this, 1, 300);
            }));
        }
        #endregion

        #region AssignStandardLayout
        public void AssignStandardLayout()
        {
            // These are local values, which override the same properties set by a style.
            this.Background = SeriesColors.GlobalBackground;
            this.BorderBrush = SeriesColors.GlobalBorder;
            this.BorderThickness = new Thickness(1);
        }
        #endregion

        #region DisplayInMasterPageCenter
        public void DisplayInMasterPageCenter()
        {
            // If there is no master page, or it does not implement ISeriesMasterPage, nothing
            // happens.
            ISeriesMasterPage master = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                SeriesControlBase self = this as SeriesControlBase;
                if (self != null)
                {
                    master.SetCenter(self);
                }                
            }
        }

        /// <summary>
        /// The static variant places another control; ctl is passed to SetCenter without a null
        /// check.
        /// </summary>
        public static void DisplayInMasterPageCenter(SeriesControlBase ctl)
        {
            ISeriesMasterPage master = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                master.SetCenter(ctl);
            }
        }
        #endregion

        #region OnApplyTemplate
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The context is loaded again on every template application. Both types are then read
            // again, so a MasterPageType change on SeriesInstance.SE reaches the control here.
            if (ctx != null)
            {
                ctx.Load();

                this.DataContext = ctx;
            }

            SeriesType = SeriesInstance.SE.SeriesType;
            MasterPageType = SeriesInstance.SE.MasterPageType;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// dispose
        /// </summary>
        public virtual void Dispose()
        {
            // Once the app-wide instance lets go, the finalizer could run Dispose again off the UI
            // thread, where overrides that touch dependency properties throw; it is suppressed.
            SeriesInstance.SE.PropertyChanged -= new PropertyChangedEventHandler(OnSeriesTypeChanged);
            GC.SuppressFinalize(this);

            // ctx and DataContext are left as they are after the context is disposed.
            if (ctx != null)
            {
                ctx.Dispose();
            }

            try
            {
                // Each Dispose forces a full garbage collection, and any exception from it is
                // swallowed.
                GC.Collect();
            }
            catch (Exception)
            {

            }
        }
        #endregion
    }
}
