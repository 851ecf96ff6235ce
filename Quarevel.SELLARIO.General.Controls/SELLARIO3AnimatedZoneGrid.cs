/*
 * Switches a templated control between three content zones, Main, Child and Related, by fading
 * their opacity and animating the thickness of template Borders. OnApplyTemplate looks up the
 * named template parts, stores them in the dependency properties and hooks two click Borders.
 * OnLoaded then sets the starting thicknesses and follows brd's size changes. Clicks and resizes
 * go through DisplayMain, DisplayChild and DisplayRelated, which keep the current and previous
 * zone in _Position and _PrePos and size the thicknesses from GetSize. AnimationHelper's extension
 * methods reconfigure one shared static animation object per type before starting it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIO3AnimatedZoneGrid : Control
    {
        /// <summary>
        /// Current zone: 1 is Main, 2 is Child and 3 is Related. _PrePos holds the zone before the
        /// last Display call, and OnVerticalClick uses it to leave Related.
        /// </summary>
        private int _Position = 1;
        private int _PrePos = 0;
        public static readonly DependencyProperty brdTLProperty;
        public Border brdTL { get { return (Border)GetValue(brdTLProperty); } set { SetValue(brdTLProperty, value); } }
        public static readonly DependencyProperty brdBProperty;
        public Border brdB { get { return (Border)GetValue(brdBProperty); } set { SetValue(brdBProperty, value); } }
        public static readonly DependencyProperty brdRProperty;
        public Border brdR { get { return (Border)GetValue(brdRProperty); } set { SetValue(brdRProperty, value); } }
        public static readonly DependencyProperty brdProperty;
        public Border brd { get { return (Border)GetValue(brdProperty); } set { SetValue(brdProperty, value); } }
        public static readonly DependencyProperty MainProperty;
        public ContentControl Main { get { return (ContentControl)GetValue(MainProperty); } set { SetValue(MainProperty, value); } }
        public static readonly DependencyProperty ChildProperty;
        public ContentControl Child { get { return (ContentControl)GetValue(ChildProperty); } set { SetValue(ChildProperty, value); } }
        public static readonly DependencyProperty RelatedProperty;
        public ContentControl Related { get { return (ContentControl)GetValue(RelatedProperty); } set { SetValue(RelatedProperty, value); } }
        public static readonly DependencyProperty SliderBrushProperty;
        public Brush SliderBrush { get { return (Brush)GetValue(SliderBrushProperty); } set { SetValue(SliderBrushProperty, value); } }

        public SELLARIO3AnimatedZoneGrid()
        {
            this.SliderBrush = Brushes.DarkGray;
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }
        static SELLARIO3AnimatedZoneGrid()
        {
            // Registered without metadata, so each part property is null until OnApplyTemplate
            // assigns it.
            brdTLProperty = DependencyProperty.Register("brdTL", typeof(Border), typeof(SELLARIO3AnimatedZoneGrid));
            brdBProperty = DependencyProperty.Register("brdB", typeof(Border), typeof(SELLARIO3AnimatedZoneGrid));
            brdRProperty = DependencyProperty.Register("brdR", typeof(Border), typeof(SELLARIO3AnimatedZoneGrid));
            brdProperty = DependencyProperty.Register("brd", typeof(Border), typeof(SELLARIO3AnimatedZoneGrid));
            MainProperty = DependencyProperty.Register("Main", typeof(ContentControl), typeof(SELLARIO3AnimatedZoneGrid));
            ChildProperty = DependencyProperty.Register("Child", typeof(ContentControl), typeof(SELLARIO3AnimatedZoneGrid));
            RelatedProperty = DependencyProperty.Register("Related", typeof(ContentControl), typeof(SELLARIO3AnimatedZoneGrid));
            SliderBrushProperty = DependencyProperty.Register("SliderBrush", typeof(Brush), typeof(SELLARIO3AnimatedZoneGrid));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIO3AnimatedZoneGrid), new FrameworkPropertyMetadata(typeof(SELLARIO3AnimatedZoneGrid)));
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Relies on brd, brdB, brdR and brdTL from OnApplyTemplate; if the template lacks any
            // of them, this throws.
            InitializeComponents();
            brd.SizeChanged += new SizeChangedEventHandler(OnSizeChanged);
        }
        /// <summary>
        /// From Related, returns to the zone in _PrePos: 1 goes to Main, and 2 or 3 go to Child.
        /// From Main or Child, it opens Related. For example, from Main one click gives _Position 3
        /// and _PrePos 1, and a second click calls DisplayMain.
        /// </summary>
        private void OnVerticalClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_Position == 3 && _PrePos == 1)
            {
                Action act = this.DisplayMain;
                act.Invoke();
                return;
            }
            else if (_Position == 3 && _PrePos == 2)
            {
                Action act = this.DisplayChild;
                act.Invoke();
                return;
            }
            else if (_Position == 3 && _PrePos == 3)
            {
                Action act = this.DisplayChild;
                act.Invoke();
                return;
            }
            else
            {
                DisplayRelated();
            }

        }
        /// <summary>
        /// Toggles between Main and Child; from Related it goes to Main.
        /// </summary>
        private void OnHorizontalClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_Position == 1)
            {
                DisplayChild();
            }
            else
            {
                DisplayMain();
            }
        }

        /// <summary>
        /// Reapplies the current zone so the border thicknesses follow the new size. _PrePos keeps
        /// the value it had before the resize.
        /// </summary>
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Each Display call overwrites _PrePos with the zone it reapplies. For example, in
            // Related with _PrePos 1, DisplayRelated would leave _PrePos at 3, and the next
            // vertical click would go to Child instead of Main.
            int prePos = _PrePos;
            if (_Position == 1)
                DisplayMain();
            else if (_Position == 2)
                DisplayChild();
            else
            {
                DisplayRelated();
            }
            _PrePos = prePos;
        }

        /// <summary>
        /// brdB gets a top thickness equal to the usable height and brdR a left thickness equal to
        /// the usable width. For example, brd at 410×310 gives 300 and 400.
        /// </summary>
        public void DisplayMain()
        {

            Main.DoOpacity(1.0d);
            brdB.DoThickness(new Thickness(0, GetSize().Height, 0, 0));
            Child.DoOpacity(0d);
            brdR.DoThickness(new Thickness(GetSize().Width, 0, 0, 0));
            Related.DoOpacity(0d);
            _PrePos = _Position; _Position = 1;
        }

        /// <summary>
        /// Differs from DisplayMain only in fading Child in instead of Main and animating brdB's
        /// thickness to zero.
        /// </summary>
        public void DisplayChild()
        {
            Main.DoOpacity(0d);
            brdB.DoThickness(new Thickness(0, 0, 0, 0));
            Child.DoOpacity(1d);
            brdR.DoThickness(new Thickness(GetSize().Width, 0, 0, 0));
            Related.DoOpacity(0d);
            _PrePos = _Position; _Position = 2;
        }

        public void DisplayRelated()
        {
            // Width is set directly rather than animated, so it follows a resize only when
            // OnSizeChanged reapplies this zone. brdB keeps whatever the previous zone set.
            Related.Width = this.GetSize().Width;
            Main.DoOpacity(0d);
            Child.DoOpacity(0d);
            brdR.DoThickness(new Thickness(0, 0, 0, 0));
            Related.DoOpacity(1d);
            _PrePos = _Position; _Position = 3;
        }

        private void InitializeComponents()
        {
            // Applies DisplayMain's border thicknesses without touching any content opacity. On
            // first load, _Position is still 1, so _PrePos also becomes 1.
            this.brdTL.DoThickness(new Thickness(0, 0, -10, 0));
            this.brdB.DoThickness(new Thickness(0, GetSize().Height, 0, 0));
            this.brdR.DoThickness(new Thickness(GetSize().Width, 0, 0, 0));
            _PrePos = _Position; _Position = 1;
        }

        private Size GetSize()
        {
            // The usable size is brd's rendered size less 10 in each dimension. If either
            // dimension is under 10, as before layout, both become zero: 410×310 gives 400×300,
            // while 8×300 gives 0×0.
            if (this.brd.RenderSize.Width >= 10 && this.brd.RenderSize.Height >= 10)
            {
                return new Size(brd.RenderSize.Width - 10, brd.RenderSize.Height - 10);
            }
            else return new Size(0, 0);
        }

        private double GetHeight()
        {
            return (this.Template.FindName("brd", this) as Border).ActualHeight;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A lookup yields null when the template lacks the name or the part has another type.
            // The brdTL property comes from the part named brdLT. Both click Borders are
            // dereferenced directly, so they must exist.
            this.brdTL = this.Template.FindName("brdLT", this) as Border;
            this.brdB = this.Template.FindName("brdB", this) as Border;
            this.brdR = this.Template.FindName("brdR", this) as Border;
            this.brd = this.Template.FindName("brd", this) as Border;
            Main = this.Template.FindName("contentMain", this) as ContentControl;
            Child = this.Template.FindName("contentChild", this) as ContentControl;
            Related = this.Template.FindName("contentRelated", this) as ContentControl;
            (this.Template.FindName("brdClickHorizontal", this) as Border).PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnHorizontalClick);
            (this.Template.FindName("brdClickVertical", this) as Border).PreviewMouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnVerticalClick);
        }
    }

    /// <summary>
    /// Each call rewrites the shared easing, da or ta and returns that same object, so DoHeigh,
    /// DoWidth and DoOpacity all hand back one DoubleAnimation.
    /// </summary>
    public static class AnimationHelper
    {
        private static CircleEase easing = new CircleEase();
        private static DoubleAnimation da = new DoubleAnimation();
        private static ThicknessAnimation ta = new ThicknessAnimation();

        public static DoubleAnimation DoHeigh(this Border brd, double to)
        {
            easing.EasingMode = EasingMode.EaseOut;
            da.Duration = new Duration(new TimeSpan(0, 0, 1));
            // AccelerationRatio plus DecelerationRatio must not exceed 1. SpeedRatio 3 plays the
            // one-second Duration in about a third of a second.
            da.AccelerationRatio = 0.7;
            da.DecelerationRatio = 0.3;
            da.SpeedRatio = 3;
            da.EasingFunction = easing;
            // Starting From the current value lets a retarget continue from where the element is.
            // BeginAnimation replaces any animation already running on the property.
            da.From = brd.ActualHeight;
            da.To = to;
            brd.BeginAnimation(Border.HeightProperty, da);
            return da;
        }
        public static DoubleAnimation DoWidth(this Border brd, double to)
        {
            easing.EasingMode = EasingMode.EaseOut;
            da.Duration = new Duration(new TimeSpan(0, 0, 1));
            da.AccelerationRatio = 0.7;
            da.DecelerationRatio = 0.3;
            da.SpeedRatio = 3;
            da.EasingFunction = easing;
            da.From = brd.ActualWidth;
            da.To = to;
            brd.BeginAnimation(Border.WidthProperty, da);
            return da;

        }
        public static ThicknessAnimation DoThickness(this Border brd, Thickness th)
        {
            easing.EasingMode = EasingMode.EaseOut;
            ta.Duration = new Duration(new TimeSpan(0, 0, 1));
            ta.AccelerationRatio = 0.7;
            ta.DecelerationRatio = 0.3;
            ta.SpeedRatio = 3;
            ta.EasingFunction = easing;
            ta.From = brd.BorderThickness;
            ta.To = th;
            brd.BeginAnimation(Border.BorderThicknessProperty, ta);
            return ta;
        }
        public static DoubleAnimation DoOpacity(this FrameworkElement brd, double to)
        {
            easing.EasingMode = EasingMode.EaseOut;
            // SpeedRatio 3 shortens this fade to 250 ms.
            da.Duration = new Duration(new TimeSpan(7500000));//750毫秒
            da.AccelerationRatio = 0.7;
            da.DecelerationRatio = 0.3;
            da.SpeedRatio = 3;
            da.EasingFunction = easing;
            da.From = brd.Opacity;
            da.To = to;
            brd.BeginAnimation(UIElement.OpacityProperty, da);
            return da;
        }
    }
}
