/*
 * Provides a themed control whose clickable surface is a label from its template. On load it
 * listens to the shared GlobalConfiguration for theme changes, recomputes its background brush,
 * sizes the template's enter animation to the title's text width, and wires the label's mouse-up
 * to a Click event carrying the title and the base DataObject. Subscriptions are removed before
 * being added, so repeated loads never double them, and the configuration subscription is dropped
 * on unload. Template parts are found by name, and a missing label or animation is skipped rather
 * than used.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.v5.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOBobbleButton : SELLARIOControl
    {

        #region public members

        /// <summary>
        /// Gets / sets the theme.
        /// </summary>
        public SELLARIOTheme Theme
        {
            set
            {
                SetValue(ThemeProperty, value);
            }

            get
            {
                return (SELLARIOTheme)GetValue(ThemeProperty);
            }
        }

        /// <summary>
        /// Gets / sets the internal label.
        /// </summary>
        public SELLARIOLabel InternalLabel
        {
            set
            {
                SetValue(InternalLabelProperty, value);
            }

            get
            {
                // The getter does not read InternalLabelProperty; it returns the template part
                // named "_internalLabel", or null when that part is absent or is not a
                // SELLARIOLabel.
                return Template.FindName("_internalLabel", this) as SELLARIOLabel;
            }
        }

        /// <summary>
        /// Gets / sets the double Background.
        /// </summary>
        public BackgroundBrushes BackgroundBrush
        {
            set
            {
                SetValue(BackgroundBrushProperty, value);
                // Only this CLR setter maps the enum to a brush through GlobalBrushes.GetLGB.
                // Values set by XAML or bindings go straight to SetValue and skip it, which is why
                // OnLoaded reassigns the property.
                this.Background = GlobalBrushes.Instance.GetLGB(value);
            }
            get { return (BackgroundBrushes)GetValue(BackgroundBrushProperty); }
        }

        /// <summary>
        /// Gets / sets the title.
        /// </summary>
        public string Title
        {
            set
            {
                SetValue(TitleProperty, value);
            }
            get
            {
                return (string)GetValue(TitleProperty);
            }
        }

        #endregion

        #region private members

        public static readonly DependencyProperty ThemeProperty
                  = DependencyProperty.Register(
                       "Theme",
                       typeof(SELLARIOTheme),
                       typeof(SELLARIOBobbleButton)
                   );


        public static readonly DependencyProperty InternalLabelProperty
                  = DependencyProperty.Register(
                       "InternalLabel",
                       typeof(SELLARIOLabel),
                       typeof(SELLARIOBobbleButton)
                   );


        public static readonly DependencyProperty BackgroundBrushProperty
                  = DependencyProperty.Register(
                       "BackgroundBrush",
                       typeof(BackgroundBrushes),
                       typeof(SELLARIOBobbleButton)
                   );


        public static readonly DependencyProperty TitleProperty
                  = DependencyProperty.Register(
                       "Title",
                       typeof(string),
                       typeof(SELLARIOBobbleButton)
                   );

        /// <summary>
        /// Backing delegate for the Click event; it stays null until a handler is added.
        /// </summary>
        private ClickEventHandler CustomClick;

        /// <summary>
        /// The enter animation that CalculateWidth finds in the template, also exposed through da.
        /// </summary>
        private DoubleAnimation Animation;
        #endregion

        #region public methods
        /// <summary>
        /// Initializes static members of the <see cref="SELLARIOBobbleButton"/> class.
        /// </summary>
        static SELLARIOBobbleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOBobbleButton), new FrameworkPropertyMetadata(typeof(SELLARIOBobbleButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SELLARIOBobbleButton" /> class.
        /// </summary>
        public SELLARIOBobbleButton()
        {
            // The config field initializer runs before this body, so the current global theme is
            // available here.
            this.Theme = config.Theme;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }
        #endregion

        #region protected members

        #endregion

        #region events

        GlobalConfiguration config = GlobalConfiguration.Instance;

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RoutedEventArgs"/> instance containing the event data.</param>
        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription when Loaded fires again after the
            // control re-enters the tree.
            config.PropertyChanged -= OnConfigChanged;
            config.PropertyChanged += OnConfigChanged;

            this.Title = this.Title;
            CalculateWidth();

            // Passing the stored value back through the setter recomputes Background, including
            // when the value was set without the CLR setter.
            this.BackgroundBrush = this.BackgroundBrush;

            if (InternalLabel != null)
            {
                InternalLabel.Content = this.Title;
                InternalLabel.IsThemeBrushActivated = false;
                // The same remove-then-add pattern ensures that a reloaded control raises Click
                // once per mouse-up.
                InternalLabel.MouseLeftButtonUp -= OnClick;
                InternalLabel.MouseLeftButtonUp += OnClick;
            }
           
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing stops the shared configuration from keeping this control alive and
            // updating it while it is unloaded; OnLoaded subscribes again.
            config.PropertyChanged -= OnConfigChanged;
        }

        /// <summary>
        /// Called when [config changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void OnConfigChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Theme changes are applied; other configuration properties are ignored.
            if (e.PropertyName == "Theme")
            {
                this.Theme = (sender as GlobalConfiguration).Theme;
            }
        }

        /// <summary>
        /// Called when the internal label is clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnClick(object sender, MouseButtonEventArgs e)
        {
            // The title becomes the command, and marking the event handled stops the mouse-up from
            // bubbling further.
            OnClick(this.Title, base.DataObject);
            e.Handled = true;
        }

        #endregion

        #region private methods

        void CalculateWidth()
        {
            Animation = this.Template.FindName("_internalEnterAnimation", this) as DoubleAnimation;

            if (Animation != null)
            {
                // The target width is the title's measured width in Arial 12 plus 10 units, and a
                // null title is measured as an empty string. For example, a measured width of 40
                // gives To = 50.
                Animation.To = SELLARIOGeneralHelper.CalculateWidth(this.Title != null ? this.Title : string.Empty, "Arial", 12) + 10;
            }
        }

        public override void RefreshBinding()
        {
          
        }

        #endregion

        public override void OnApplyTemplate()
        {
            
        }

        public DoubleAnimation da
        {
            get { return this.Animation; }
            set { this.Animation = value; }
        }

        #region OnClick

        /// <summary>
        /// Click event as RoutedEvent
        /// </summary>
        [Category("Event")]
        public event ClickEventHandler Click
        {
            add { CustomClick += value; }
            remove { CustomClick -= value; }
        }

        void OnClick(string command, object obj)
        {
            // Click is raised only when at least one handler is attached, and the sender is this
            // control, not the label.
            if (CustomClick != null)
            {
                var args = new ClickEventArgs(command, obj);
                args.Command = command;
                args.DataObject = obj;
                CustomClick(this, args);
            }
        }

        #endregion

     
    }
}
