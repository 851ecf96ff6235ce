/*
 * Provides a WPF label whose text changes play as an animation: fade out, resize to fit the new
 * text, then fade back in with the accent brush. A single DoubleAnimation is reused across all
 * three steps, and each step's Completed handler starts the next. On each load, the label
 * subscribes to the mouse, to the GlobalConfiguration instance and to the main window's
 * SizeChanged, and it drops the config and window subscriptions on unload. Config changes keep the
 * theme foreground and the accent brush current.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOLabel : Label
    {
        public static readonly DependencyProperty IsAccentColorActivatedProperty = DependencyProperty.Register(
            "IsThemeBrushActivated",
            typeof(bool),
            typeof(SELLARIOLabel));

        public static readonly DependencyProperty  TextProperty = DependencyProperty.Register(
            "Text",
            typeof(string),
            typeof(SELLARIOLabel));
        /// <summary>
        /// Holds the Background captured on mouse enter so mouse leave can restore it.
        /// </summary>
        private Brush _originalHoverBrush;

        public static readonly DependencyProperty IsHoverLabelProperty = DependencyProperty.Register(
            "IsHoverLabel",
            typeof(bool),
            typeof(SELLARIOLabel));

        private Brush _originalBrush;
        public static readonly DependencyProperty AnimatedForegroundProperty = DependencyProperty.Register(
            "AnimatedForeground", 
            typeof(Brush), 
            typeof(SELLARIOLabel));

        public static readonly DependencyProperty FontModeProperty =
            DependencyProperty.Register("FontMode", typeof(SELLARIOFontSize), typeof(SELLARIOLabel));

        #region Properties
        /// <summary>
        /// Gets or sets if the label should look for the theme color changes
        /// </summary>
        public bool IsThemeBrushActivated
        {
            get { return (bool)GetValue(IsAccentColorActivatedProperty); }
            set { SetValue(IsAccentColorActivatedProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            // Only assignments through this wrapper start the animation; Content is replaced with
            // the new text once the fade-out and resize finish.
            set
            {
                SetValue(TextProperty, value);
                StartOpacityAnimation();
            }
        }

        public bool IsHoverLabel
        {
            get { return (bool) GetValue(IsHoverLabelProperty); }
            set { SetValue(IsHoverLabelProperty, value); }
        }

        public Brush AnimatedForeground
        {
            get { return (Brush) GetValue(AnimatedForegroundProperty); }
            set { SetValue(AnimatedForegroundProperty, value); }
        }

        public SELLARIOFontSize FontMode
        {
            get { return (SELLARIOFontSize) GetValue(FontModeProperty); }
            set { SetValue(FontModeProperty, value); }
        }
        #endregion

        GlobalConfiguration config = GlobalConfiguration.Instance;
        /// <summary>
        /// One animation instance is shared by the opacity and width steps, so each step rewires
        /// Completed before starting to keep exactly one step handler attached.
        /// </summary>
        DoubleAnimation da = new DoubleAnimation();
        QuadraticEase easingFunction = new QuadraticEase();
        private Window _sizeWindow;

        public SELLARIOLabel()
        {
            // Set locally so the label follows theme brush changes unless a consumer turns it off.
            IsThemeBrushActivated = true;
            //EventHandler
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        #region Virtual Methods
        static SELLARIOLabel()
        {
            // Makes the theme style keyed on SELLARIOLabel apply instead of the Label style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof (SELLARIOLabel),
                                                                      new FrameworkPropertyMetadata(
                                                                          typeof (SELLARIOLabel)));
        }
        #endregion

        #region Event Handlers
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Removes the config's reference to this label's handler so later config changes no
            // longer reach an unloaded label.
            config.PropertyChanged -= OnConfigChanged;
            if (_sizeWindow != null)
            {
                _sizeWindow.SizeChanged -= OnWindowSizeChanged;
                _sizeWindow = null;
            }
        }

        private void OnAnimationCompleted(object sender, EventArgs e)
        {
            // Reading Opacity returns the held animated value, so this is 0 only when the fade-out
            // actually reached its end.
            if (Opacity == 0)
            {
                easingFunction.EasingMode = EasingMode.EaseIn;
                da.EasingFunction = easingFunction;
                da.Completed -= OnAnimationCompleted;
                da.Completed -= OnWidthAnimationCompleted;
                // The earlier -= keeps this a single subscription even if the step runs more than
                // once.
                da.Completed += OnWidthAnimationCompleted;
                da.Duration = new Duration(TimeSpan.FromMilliseconds(500));
                da.From = ActualWidth;
                // The target is the measured Arial 12 text width minus 10; for example, a
                // measurement of 110 gives a target width of 100.
                da.To = SELLARIOGeneralHelper.CalculateWidth(Text, "Arial", 12) - 10;
                BeginAnimation(WidthProperty, da);
            }
        }

        private void OnWidthAnimationCompleted(object sender, EventArgs e)
        {
            // Skips the fade-in if opacity is no longer 0 when the resize finishes.
            if (Opacity == 0)
            {
                Content = Text;
                if (IsThemeBrushActivated)
                {
                    // Applies the accent brush only now, while the label is invisible, so the
                    // color switch is hidden by the fade-in.
                    Foreground = AnimatedForeground;
                }
                // Detaching here leaves the fade-in with no Completed handler, which ends the
                // chain.
                da.Completed -= OnWidthAnimationCompleted;
                da.Duration = new Duration(TimeSpan.FromMilliseconds(370));
                da.From = 0;
                da.To = 1;
                this.BeginAnimation(OpacityProperty, da);
            }
        }
        
        private void OnConfigChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GlobalAccentBrush")
            {
                // Only updates the stored brush; the visible Foreground picks it up on the next
                // text animation.
                AnimatedForeground = config.GlobalAccentBrush;
            }
            if (e.PropertyName == "GlobalThemeBrush")
            {
                if (IsThemeBrushActivated)
                {
                    Foreground = config.GlobalThemeBrush;
                }
            };
        }

        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            GenerateFontSize(FontMode);
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            if (IsHoverLabel)
            {
                // Saves the current Background before it is replaced, so mouse leave can restore
                // it.
                _originalHoverBrush = Background;
                Background = config.GlobalAccentBrush;
            }
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (IsHoverLabel)
            {
                Background = _originalHoverBrush;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Runs on every Loaded event; each -= before += keeps handlers from stacking when the
        /// label is loaded again.
        /// </summary>
        private void InitializeComponents()
        {
            // Mouse Event
            MouseEnter -= OnMouseEnter;
            MouseEnter += OnMouseEnter;
            MouseLeave -= OnMouseLeave;
            MouseLeave += OnMouseLeave;

            // Config Event
            config.PropertyChanged -= OnConfigChanged;
            config.PropertyChanged += OnConfigChanged;

            // Window Size Changed Event
            if (_sizeWindow != null)
            {
                _sizeWindow.SizeChanged -= OnWindowSizeChanged;
            }
            // The previous window's handler is removed first, so only the current main window
            // drives size updates.
            _sizeWindow = Application.Current.MainWindow;
            _sizeWindow.SizeChanged += OnWindowSizeChanged;

            // Property initialize
            AnimatedForeground = config.GlobalAccentBrush;
            if (IsThemeBrushActivated)
            {
                Foreground = config.GlobalThemeBrush;
            }
        }

        private void GenerateFontSize(SELLARIOFontSize value)
        {
        }
        #endregion

        #region Public Methods
        public  void StartOpacityAnimation()
        {
            // Before load nothing animates, and Content is not updated by this call.
            if (IsLoaded)
            {
                da.Completed -= OnWidthAnimationCompleted;
                da.Completed -= OnAnimationCompleted;
                da.Completed += OnAnimationCompleted;
                da.Duration = new Duration(TimeSpan.FromMilliseconds(370));
                // Starting from the current Opacity lets a text change made during an earlier fade
                // continue smoothly instead of jumping to full opacity.
                da.From = Opacity;
                da.To = 0;
                BeginAnimation(OpacityProperty, da);
            }
        }
        #endregion
    }
}
