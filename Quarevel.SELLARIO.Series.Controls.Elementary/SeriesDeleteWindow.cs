using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Delete Window. Pops up when Item is selected
    /// /// </summary>
    public class SeriesDeleteWindow : SeriesControlBase
    {
        /// <summary>
        /// ItemTitleProperty
        /// </summary>
        public static readonly DependencyProperty ItemTitleProperty = DependencyProperty.Register("ItemTitle", typeof(string), typeof(SeriesDeleteWindow), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Gets or sets the ItemTitle.
        /// </summary>
        /// <value>The item title.</value>
        public string ItemTitle
        {
            // Title shown by the template for the item in question; empty by default.
            get { return (string)GetValue(ItemTitleProperty); }
            set { SetValue(ItemTitleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for ContentProperty.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(SeriesDeleteWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Content.
        /// </summary>
        /// <value>The content.</value>
        public object Content
        {
            // Declared here as an object dependency property, so any object can be assigned and
            // the template decides how it is shown; null by default.
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesDeleteWindow"/> class.
        /// </summary>
        public SeriesDeleteWindow()
        {

        }

        /// <summary>
        /// Initializes the <see cref="SeriesDeleteWindow"/> class.
        /// </summary>
        static SeriesDeleteWindow()
        {
            // Makes the control look up a style keyed on SeriesDeleteWindow; a theme must supply
            // it for the pop-up to show anything.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDeleteWindow), new FrameworkPropertyMetadata(typeof(SeriesDeleteWindow)));
        }
    }
}
