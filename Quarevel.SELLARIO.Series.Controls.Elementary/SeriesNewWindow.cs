using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a New Window. Pops up when New Button is clicked
    /// /// </summary>
    public class SeriesNewWindow : SeriesControlBase
    {
        // Using a DependencyProperty as the backing store for ContentProperty.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(SeriesNewWindow), new UIPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the Content.
        /// </summary>
        /// <value>The content.</value>
        public object Content
        {
            // Any object can be assigned; the template decides how it is shown. Null by default,
            // so the pop-up starts empty.
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesNewWindow"/> class.
        /// </summary>
        public SeriesNewWindow()
        {

        }

        /// <summary>
        /// Initializes the <see cref="SeriesNewWindow"/> class.
        /// </summary>
        static SeriesNewWindow()
        {
            // Makes the control look up a style keyed on SeriesNewWindow; a theme must supply it
            // for the pop-up to show anything.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesNewWindow), new FrameworkPropertyMetadata(typeof(SeriesNewWindow)));
        }
    }
}
