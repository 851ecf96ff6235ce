/*
 * Wraps an inner rich text box taken from the control template, keeping a string Text property in
 * step with that box's document and keeping its brushes in step with the shared global
 * configuration. OnApplyTemplate finds the inner box. Loaded, raised by this control or by the
 * inner box, runs InitializeComponents, which copies the current brushes and subscribes to the
 * configuration's PropertyChanged. OnThemeChanged then applies later changes, and Unloaded
 * detaches the handler. Text reads and writes go through the inner box's formatter, which converts
 * between the string and the document.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.General.Infrastructure;
using Microsoft.Windows.Controls;


namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIORichTextBox : SELLARIOControl
    {
        /// <summary>
        /// A reference to the internal rich text box.
        /// </summary>
        private Microsoft.Windows.Controls.RichTextBox rtb;

        /// <summary>
        /// The dependency property holds the last synchronized copy of the document text, not a
        /// live view of it.
        /// </summary>
        public string Text
        {
            get
            {
                // Pulls the current document text into TextProperty first, so a read reflects
                // typing done in the inner box; while rtb or its formatter is null, the stored
                // value is returned unchanged.
                GetText();
                return (string)GetValue(TextProperty);
            }

            set
            {
                // The value is stored before SetText because SetText reads it back from
                // TextProperty to push it into the document.
                SetValue(TextProperty, value);
                SetText();
            }
        }

        /// <summary>
        /// Identifies the Text dependency property.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
            typeof(string),
            typeof(SELLARIORichTextBox),
            new PropertyMetadata(string.Empty, new PropertyChangedCallback(OnTextPropertyChanged)));

        private static void OnTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var x = d as SELLARIORichTextBox;
        }

        private Brush _accentBrush;

        /// <summary>
        /// Identifies the AccentBrush dependency property
        /// </summary>
        public static readonly DependencyProperty AccentBrushProperty = DependencyProperty.Register("AccentBrush", typeof(Brush), typeof(SELLARIORichTextBox));

        /// <summary>
        /// This property represents accent brush.
        /// </summary>
        public Brush AccentBrush
        {
            get { return (Brush)GetValue(AccentBrushProperty); }
            set { SetValue(AccentBrushProperty, value); }
        }

        private Brush _themeBrush;

        /// <summary>
        /// Identifies the ThemeBrush dependency property
        /// </summary>
        public static readonly DependencyProperty ThemeBrushProperty = DependencyProperty.Register("ThemeBrush", typeof(Brush), typeof(SELLARIORichTextBox));

        /// <summary>
        /// Gets or sets the theme resource
        /// </summary>
        public Brush ThemeBrush
        {
            get { return (Brush)GetValue(ThemeBrushProperty); }
            set { SetValue(ThemeBrushProperty, value); }
        }

        /// <summary>
        /// Identifies the Theme dependency property
        /// </summary>
        public static readonly DependencyProperty ThemeProperty = DependencyProperty.Register("Theme", typeof(SELLARIOTheme), typeof(SELLARIORichTextBox));

        /// <summary>
        /// Specifies the theme.
        /// </summary>
        public SELLARIOTheme Theme
        {
            get { return (SELLARIOTheme)this.GetValue(ThemeProperty); }
            set { this.SetValue(ThemeProperty, value); }
        }

        /// <summary>
        /// A shared configuration instance; while this control is subscribed to it, the event
        /// handler keeps a reference from that instance to the control.
        /// </summary>
        private GlobalConfiguration config = GlobalConfiguration.Instance;

        /// <summary>
        /// Initializes a new instance of the SELLARIORichTextBox class
        /// </summary>
        public SELLARIORichTextBox()
        {
            // Loaded and Unloaded pair the subscription to the configuration, so only a control
            // that is in the tree reacts to theme changes.
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
        }
        static SELLARIORichTextBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIORichTextBox), new FrameworkPropertyMetadata(typeof(SELLARIORichTextBox)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // The next Loaded subscribes again through InitializeComponents.
            this.config.PropertyChanged -= this.OnThemeChanged;
        }

        /// <summary>
        /// Invoked when a property of the global configuration is changed.
        /// It updates the theme and the brushes.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void OnThemeChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each property name is tested on its own and names not listed here are ignored.
            if (e.PropertyName == "Theme")
            {
                this.Theme = (sender as GlobalConfiguration).Theme;
            }
            if (e.PropertyName == "GlobalAccentBrush")
            {
                // The field and the dependency property are kept equal, and the selection brush is
                // applied only once the template part exists.
                this._accentBrush = this.config.GlobalAccentBrush;
                this.AccentBrush = this._accentBrush;
                if (this.rtb != null)
                {
                    this.rtb.SelectionBrush = this.AccentBrush;
                }
            }
            if (e.PropertyName == "GlobalThemeBrush")
            {
                this._themeBrush = this.config.GlobalThemeBrush;
                this.ThemeBrush = this._themeBrush;
                Foreground = this.config.GlobalThemeBrush;
            }
        }

        private void SetText()
        {
            if (this.rtb != null)
            {
                // Without a formatter nothing is written, and the document keeps its current
                // content.
                var formatter = this.rtb.TextFormatter;

                if (formatter != null)
                {
                    formatter.SetText(this.rtb.Document, (string)GetValue(TextProperty));
                }
            }
        }

        private void GetText()
        {
            if (this.rtb != null)
            {
                var formatter = this.rtb.TextFormatter;

                if (formatter != null)
                {
                    // Writing through SetValue raises the Text property-changed callback like any
                    // other change.
                    SetValue(TextProperty, formatter.GetText(this.rtb.Document));
                }
            }
        }

        /// <summary>
        /// Method for intiializing other members
        /// </summary>
        private void InitializeComponents()
        {
            // Removing before adding keeps a single subscription, since this runs on every Loaded
            // of both this control and the inner box.
            this.config.PropertyChanged -= this.OnThemeChanged;
            this.config.PropertyChanged += this.OnThemeChanged;
            this._accentBrush = this.config.GlobalAccentBrush;
            this.AccentBrush = this._accentBrush;
            this._themeBrush = this.config.GlobalThemeBrush;
            this.ThemeBrush = this._themeBrush;
            // rtb is null until OnApplyTemplate has run; the inner box's own Loaded then calls
            // this method again, and that call sets the selection brush.
            if (this.rtb != null)
            {
                this.rtb.SelectionBrush = this.AccentBrush;
            }
            Foreground = this.config.GlobalThemeBrush;
        }

        /// <summary>
        /// Build a control template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a Microsoft.Windows.Controls.RichTextBox named
            // internalRichTextControl.
            rtb = this.Template.FindName("internalRichTextControl", this) as Microsoft.Windows.Controls.RichTextBox;
            // Hooking the inner box's Loaded reruns InitializeComponents once that part is in the
            // tree, so the selection brush reaches it.
            rtb.Loaded += this.OnLoaded;
        }

        /// <summary>
        /// Refreshes the bindings.
        /// </summary>
        public override void RefreshBinding()
        {

        }
    }
}
