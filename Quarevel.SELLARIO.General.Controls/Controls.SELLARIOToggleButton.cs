/*
 * Toggle button that switches between two template paths, ExpandPath and IsExpandedPath, as it is
 * checked and unchecked, and paints both with the accent brush while the mouse is over it.
 * OnApplyTemplate finds the two paths by name and matches their visibility to the current
 * IsChecked; Checked and Unchecked repeat that step afterwards. MouseEnter saves IsExpandedPath's
 * fill before painting, and MouseLeave restores it. AccentBrush and ThemeBrush are copied from the
 * shared GlobalConfiguration on Loaded, and again each time it raises a change for them, until
 * Unloaded detaches the handler.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOToggleButton : ToggleButton
    {
        #region Constructors

        public SELLARIOToggleButton()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            MouseEnter += new MouseEventHandler(OnMouseEnter);
            MouseLeave += new MouseEventHandler(OnMouseLeave);
            Checked += new RoutedEventHandler(OnCheckedChanged);
            // Both events share one handler, which reads IsChecked rather than checking which
            // event fired.
            Unchecked += new RoutedEventHandler(OnCheckedChanged);
        }

        static SELLARIOToggleButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOToggleButton), new FrameworkPropertyMetadata(typeof(SELLARIOToggleButton)));
        }

        #endregion

        #region Dependency Properties

        private Brush _accentBrush;
        public static readonly DependencyProperty AccentBrushProperty =
            DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIOToggleButton));

        private Brush _themeBrush;
        public static readonly DependencyProperty ThemeBrushProperty =
            DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIOToggleButton));

        /// <summary>
        /// Fill of IsExpandedPath saved on MouseEnter so that MouseLeave can put it back.
        /// ExpandPath's own fill is never saved, so after a hover both paths end up with this
        /// brush.
        /// </summary>
        private Brush _originalBrush;
        
        /// <summary>
        /// Filled from the template in OnApplyTemplate. Until then, or when the template has no
        /// Path of that name, these properties are null.
        /// </summary>
        public static readonly DependencyProperty ExpandPathProperty =
            DependencyProperty.Register("ExpandPath", typeof(Path), typeof(SELLARIOToggleButton));

        public static readonly DependencyProperty IsExpandedPathProperty =
            DependencyProperty.Register("IsExpandedPath", typeof(Path), typeof(SELLARIOToggleButton));

        #endregion

        #region DP Properties

        public Brush AccentBrush
        {
            get { return (Brush)GetValue(AccentBrushProperty); }
            set { SetValue(AccentBrushProperty, value); }
        }

        public Brush ThemeBrush
        {
            get { return (Brush)GetValue(ThemeBrushProperty); }
            set { SetValue(ThemeBrushProperty, value); }
        }

        public Path ExpandPath
        {
            get { return (Path)GetValue(ExpandPathProperty); }
            set { SetValue(ExpandPathProperty, value); }
        }

        public Path IsExpandedPath
        {
            get { return (Path)GetValue(IsExpandedPathProperty); }
            set { SetValue(IsExpandedPathProperty, value); }
        }

        #endregion

        #region Variables

        Infrastructure.GlobalConfiguration config = Infrastructure.GlobalConfiguration.Instance;

        #endregion

        #region Events

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
        }

        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            // Only IsExpandedPath's fill is recorded. This handler and OnMouseLeave use both paths
            // without a null check, so they rely on the template having supplied them.
            _originalBrush = IsExpandedPath.Fill;

            // The AccentBrush of the moment is used, so an accent change made while hovering shows
            // only on the next MouseEnter.
            IsExpandedPath.Fill = AccentBrush;
            ExpandPath.Fill = AccentBrush;
        }

        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            IsExpandedPath.Fill = _originalBrush;
            ExpandPath.Fill = _originalBrush;

            // If the saved fill was the accent brush itself, restoring it would leave the hover
            // colour showing, so both paths fall back to white. The comparison is by brush
            // reference.
            if (IsExpandedPath.Fill == AccentBrush || ExpandPath.Fill == AccentBrush)
            {
                IsExpandedPath.Fill = Brushes.White;
                ExpandPath.Fill = Brushes.White;
            }
        }

        private void OnCheckedChanged(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool and only true shows IsExpandedPath, so both false and
            // null (indeterminate) show ExpandPath.
            if (IsChecked == true)
            {
                // If the paths have not been found yet, nothing changes here; OnApplyTemplate runs
                // this method again once they exist.
                if (IsExpandedPath != null && ExpandPath != null)
                {
                    IsExpandedPath.Visibility = Visibility.Visible;
                    ExpandPath.Visibility = Visibility.Collapsed;
                }
            }

            else
            {
                if (IsExpandedPath != null && ExpandPath != null)
                {
                    IsExpandedPath.Visibility = Visibility.Collapsed;
                    ExpandPath.Visibility = Visibility.Visible;
                }
            }
        }

        private void OnThemeChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the two brush names are handled; a theme change raised by the configuration has
            // no effect on this button.
            if (e.PropertyName == "GlobalAccentBrush")
            {
                _accentBrush = config.GlobalAccentBrush;
                AccentBrush = _accentBrush;
            }

            if (e.PropertyName == "GlobalThemeBrush")
            {
                _themeBrush = config.GlobalThemeBrush;
                ThemeBrush = _themeBrush;
            }
        }

        #endregion

        #region Other Methods

        private void InitializeComponents()
        {
            // Detaching before attaching keeps one subscription if Loaded is raised more than
            // once.
            config.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);
            config.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnThemeChanged);

            _accentBrush = config.GlobalAccentBrush;
            AccentBrush = _accentBrush;

            _themeBrush = config.GlobalThemeBrush;
            ThemeBrush = _themeBrush;
        }

        /// <summary>
        /// Runs each time a template is applied, so the path properties always refer to parts of
        /// the current template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ExpandPath = this.Template.FindName("ExpandPath", this) as Path;
            IsExpandedPath = this.Template.FindName("IsExpandedPath", this) as Path;
            // Passes null event arguments, which the handler never reads, to set the path
            // visibility for the IsChecked value the button already has.
            OnCheckedChanged(this, null);
        }

        #endregion
    }
}
