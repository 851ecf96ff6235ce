using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Headline
    /// </summary>
    public class SeriesHeadline : SeriesControlBase
    {
        /// <summary>
        /// IsTranslationOn
        /// </summary>
        private bool _IsTranslationOn = true;
        /// <summary>
        /// Plain CLR property, so it cannot be bound or styled. Changing it does not redo the
        /// lookup; that waits for the next load, template application or language change.
        /// </summary>
        public bool IsTranslationOn
        {
            get
            {
                return _IsTranslationOn;
            }
            set
            {
                _IsTranslationOn = value;
            }
        }

        // Using a DependencyProperty as the backing store for Label.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LabelIDProperty =
            DependencyProperty.Register("LabelID", typeof(string), typeof(Controls.Elementary.SeriesHeadline), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the label ID.
        /// </summary>
        /// <value>The label ID.</value>
        public string LabelID
        {
            get { return (string)GetValue(LabelIDProperty); }
            set { SetValue(LabelIDProperty, value); }
        }

        /// <summary>
        /// Each HeadlineSize value is cast to int and used directly as the font size, so a member's
        /// numeric value is its size in device-independent pixels.
        /// </summary>
        public static readonly DependencyProperty SizeProperty =
            DependencyProperty.Register("Size", typeof(HeadlineSize), typeof(SeriesHeadline),
            new UIPropertyMetadata(HeadlineSize.HeadlineNormalFontSize, new PropertyChangedCallback(OnSizeChanges)));

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public HeadlineSize Size
        {
            get { return (HeadlineSize)GetValue(SizeProperty); }
            set { SetValue(SizeProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title",
            typeof(string), typeof(SeriesHeadline),
            new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
            typeof(string), typeof(SeriesHeadline),
            new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>The text.</value>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesHeadline"/> class.
        /// </summary>
        public SeriesHeadline()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        /// <summary>
        /// Initializes the <see cref="SeriesHeadline"/> class.
        /// </summary>
        static SeriesHeadline()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHeadline), new FrameworkPropertyMetadata(typeof(SeriesHeadline)));
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Lets a language change refresh the title while the headline is shown.
            SeriesGlobalContext.ME.LanguageSelected -= OnLanguageSelected;
            SeriesGlobalContext.ME.LanguageSelected += OnLanguageSelected;
            // Applies the size on load as well, because the change callback only fires when Size
            // differs from the default; a headline left at the default would otherwise keep the
            // template's font size.
            SeriesTextBlock prmFontSize = Template.FindName("txt", this) as SeriesTextBlock;
            if (prmFontSize != null)
            {
                int size = (int)Size;
                prmFontSize.FontSize = size;
            }

            SeriesTextBlock sndFontSize = Template.FindName("text", this) as SeriesTextBlock;
            if (sndFontSize != null)
            {
                int size = (int)Size;
                sndFontSize.FontSize = size;
            }

            GetLabelFromOnlineFileService();
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.LanguageSelected -= OnLanguageSelected;
        }


        /// <summary>
        /// Called when [language selected].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Quarevel.SELLARIO.Series.Infrastructure.SeriesLanguageWorkerArgs"/> instance containing the event data.</param>
        private void OnLanguageSelected(object sender, SeriesLanguageWorkerArgs e)
        {
            GetLabelFromOnlineFileService();
        }

        /// <summary>
        /// Called when [size changes].
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OnSizeChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Controls.Elementary.SeriesHeadline headline = d as Controls.Elementary.SeriesHeadline;
            if (headline != null)
            {
                headline.OnSizeChanged(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="E:SizeChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public virtual void OnSizeChanged(DependencyPropertyChangedEventArgs e)
        {
            // Uses the new value from the event args; this local hides the Size property.
            HeadlineSize Size = (HeadlineSize)e.NewValue;

            int size = (int)Size;

            if (Template == null)
                return;

            SeriesTextBlock prmFontSize = Template.FindName("txt", this) as SeriesTextBlock;
            if (prmFontSize != null)
            {
                prmFontSize.FontSize = size;
            }

            SeriesTextBlock sndFontSize = Template.FindName("text", this) as SeriesTextBlock;
            if (sndFontSize != null)
            {
                sndFontSize.FontSize = size;
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Looks up the label as soon as the template exists, before Loaded runs.
            GetLabelFromOnlineFileService();
        }

        /// <summary>
        /// Gets the label from online file service.
        /// </summary>
        private void GetLabelFromOnlineFileService()
        {
            if (this == null)
                return;

            if (!IsTranslationOn)
                return;

            if (this.Text == null)
                return;

            // A headline with empty Text is never translated, even though the result is written to
            // Title.
            if (string.IsNullOrEmpty(Text))
                return;

            // Without a LabelID there is nothing to look up, and Title keeps its current value.
            if (string.IsNullOrEmpty(LabelID))
                return;

            // Needs both the label ID and the current language to match; if the pack holds
            // duplicates the first one wins. With no match Title is left unchanged and there is no
            // fallback language.
            var label = MBSv6LanguageInstance.ME.LanguagePack.Labels.Where(fup => fup.LabelID == LabelID && fup.Language == MBSv6LanguageInstance.ME.CurrentLanguage).FirstOrDefault();
            if (label != null)
            {
                Title = label.Label;
            }
        }
    }
}
