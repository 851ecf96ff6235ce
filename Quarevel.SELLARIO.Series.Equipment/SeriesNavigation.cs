/*
 * Builds a navigation bar with one button per module and lets the bar grow and shrink by
 * animation. The constructor creates a SeriesNavigationContext only when a current Mandant and
 * user exist. On Loaded that context becomes the DataContext; if it exists, InitializeComponents
 * loads it and fills the template's "wrap" panel, which OnApplyTemplate has already looked up. A
 * button click makes its module the host's current module through MBSv6AppHostServicesInstance.
 * When IsAnimated is true, mouse entry expands the bar to Size and a click collapses it to 20
 * units.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesNavigation : SeriesControlBase
    {
        /// <summary>
        /// Null when no Mandant or user was signed in at construction; everything that loads
        /// modules is then skipped.
        /// </summary>
        private SeriesNavigationContext ctx;
        private SeriesApplication app = (SeriesApplication)Application.Current;

        /// <summary>
        /// Registered without metadata, so these start at their type defaults: Size 0, IsAnimated
        /// false, Orientation Horizontal.
        /// </summary>
        public static readonly DependencyProperty SizeProperty = DependencyProperty.Register("Size", typeof(double), typeof(SeriesNavigation));
        public static readonly DependencyProperty IsAnimatedProperty = DependencyProperty.Register("IsAnimated", typeof(bool), typeof(SeriesNavigation));
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(SeriesNavigation));
        /// <summary>
        /// Set from the template part named "wrap" in OnApplyTemplate; buttons are added to this
        /// panel and it is the panel that fades in and out.
        /// </summary>
        public static readonly DependencyProperty WrapPanProperty = DependencyProperty.Register("WrapPan", typeof(WrapPanel), typeof(SeriesNavigation));
        public static readonly DependencyProperty ExtensibleWrapPanelProperty = DependencyProperty.Register("ExtensibleWrapPanel", typeof(WrapPanel), typeof(SeriesNavigation));

        public double Size
        {
            get { return (double)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public bool IsAnimated
        {
            get { return (bool)GetValue(IsAnimatedProperty); }
            set { SetValue(IsAnimatedProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        public WrapPanel WrapPan
        {
            get { return (WrapPanel)GetValue(WrapPanProperty); }
            set { SetValue(WrapPanProperty, value); }
        }

        public WrapPanel ExtensibleWrapPanel
        {
            get { return (WrapPanel)GetValue(ExtensibleWrapPanelProperty); }
            set { SetValue(ExtensibleWrapPanelProperty, value); }
        }

        public SeriesNavigation()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
			if (GlobalSecurityConfiguration.Instance.CurrentMandant != null && GlobalSecurityConfiguration.Instance.CurrentUser != null)
            {
                ctx = new SeriesNavigationContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                ctx.PropertyChanged += new PropertyChangedEventHandler(OnContextPropertyChanged);
			}
            this.MouseEnter += new System.Windows.Input.MouseEventHandler(OnMouseEnter);
            this.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);
        }

        static SeriesNavigation()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesNavigation), new FrameworkPropertyMetadata(typeof(SeriesNavigation)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Assigned even when ctx is null, so bindings in the template then see no data
            // context.
            DataContext = ctx;
            if (ctx != null)
            {
                InitializeComponents();
            }
        }

        private void OnContextPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedModul")
            {
            }

            if (e.PropertyName == "SelectedForm")
            {
            }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            SeriesButton btn = sender as SeriesButton;
            // The button's Tag carries the module stored on it in BuildNavigationButton.
            MBSv6Modul mod = (btn).Tag as MBSv6Modul;
            // The navigation context listens to this shared instance and reloads its form list
            // when "Modul" changes.
            MBSv6AppHostServicesInstance.ME.Modul = mod;
            if (IsAnimated)
            {
                Hide();
            }
        }

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only mouse entry and a click drive the animation, and leaving does nothing, so an
        /// expanded bar collapses only after a module is chosen.
        /// </summary>
        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (IsAnimated)
            {
                Display();
            }
        }

        public void InitializeComponents()
        {
            // Loads the context's modules first, which also refills its form list, before any
            // buttons are built.
            ctx.Load();

            // Manual mode takes modules from the shared manual collection, while XML, Core and
            // Minimalistic take them from the context's loaded list; any other mode leaves the
            // panel's existing children untouched.
            if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Manual)
            {
                // WrapPan is null if the template had no "wrap" panel; in that case no buttons are
                // built.
                if (WrapPan != null)
                {
                    WrapPan.Children.Clear();
                    foreach (MBSv6Modul mod in MBSv6ManualModeCollections.ME.Moduls)
                    {
                        BuildNavigationButton(mod);
                    }
                }              
            }
            else if (SeriesInstance.SE.AppHostingMode == SeriesHostingMode.XML ||
                     SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Core ||
                     SeriesInstance.SE.AppHostingMode == SeriesHostingMode.Minimalistic)
            {
                if (WrapPan != null)
                {
                    WrapPan.Children.Clear();
                    foreach (MBSv6Modul mod in ctx.Moduls)
                    {
                        BuildNavigationButton(mod);
                    }
                }

           }


            // Runs in every hosting mode, fading the panel in and, when animated, expanding the
            // bar.
            Display();
        }

        private void BuildNavigationButton(MBSv6Modul mod)
        {
            SeriesButton btn = new SeriesButton();
            btn.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            btn.HorizontalContentAlignment = System.Windows.HorizontalAlignment.Center;
            btn.MinHeight = 40;
            btn.MinWidth = 40;
            btn.Cursor = System.Windows.Input.Cursors.Hand;
            btn.BorderBrush = System.Windows.Media.Brushes.White;
            btn.Tag = mod;
            btn.DataContext = mod;
            btn.Click += new RoutedEventHandler(OnClick);
            // Each module supplies its own template as a string, which is parsed into the button's
            // ControlTemplate; the DataContext set above lets that template bind to the module.
            btn.Template = SeriesHelper.GetControlTemplateByString(mod.ControlTemplate);
            // Resets the panel margin for every button added; the result is the same as setting it
            // once.
            WrapPan.Margin = new Thickness(0.0);
            WrapPan.Children.Add(btn);
        }

        public void Display()
        {
            if (IsAnimated)
            {
                // A vertical bar grows in width and a horizontal one in height, so Size is the
                // bar's thickness across its orientation.
                if (Orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    SELLARIOThisHelper.DoWidthAnimation(this, Size, SELLARIOEasingType.CircleEaseInOut, false, 0);
                }
                else
                {
                    SELLARIOThisHelper.DoHeightAnimation(this, Size, SELLARIOEasingType.CircleEaseInOut, false, 0);
                }
            }
            // Orientation is copied to the panel each time so the buttons flow the same way as the
            // bar.
            WrapPan.Orientation = Orientation;
            SELLARIOThisHelper.DoOpacityAnimation(WrapPan, 1.0, 0);
        }

        public void Hide()
        {
            if (IsAnimated)
            {
                if (Orientation == System.Windows.Controls.Orientation.Vertical)
                {
                    // The collapsed thickness is a fixed 20 units, leaving a strip the mouse can
                    // enter to call Display again.
                    SELLARIOThisHelper.DoWidthAnimation(this, 20.0, SELLARIOEasingType.BackEaseOut);
                }
                else
                {
                    SELLARIOThisHelper.DoHeightAnimation(this, 20.0, SELLARIOEasingType.BackEaseOut);
                }
            }
            WrapPan.Orientation = Orientation;
            SELLARIOThisHelper.DoOpacityAnimation(WrapPan, 0.0, 1);
        }

        public override void OnApplyTemplate()
        {
            // Template parts are looked up after the base call. A missing name yields null from
            // FindName, the as-cast yields null for a part that is not a WrapPanel, and any
            // exception is swallowed, leaving the property unchanged.
            base.OnApplyTemplate();
            try
            {
                ExtensibleWrapPanel = this.Template.FindName("wrapExt", this) as WrapPanel;
            }
            catch
            {
            }
            try
            {
                WrapPan = this.Template.FindName("wrap", this) as WrapPanel;
            }
            catch
            {
            }
        }

    }
}
