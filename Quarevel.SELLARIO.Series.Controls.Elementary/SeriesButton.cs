/*
 * Button built on SeriesButtonBase whose constructors give each instance a padding of 3, a hand
 * cursor and a Click handler. Depending on the overload, they also set the base Title and
 * SeriesButtonCommand from their arguments. The static constructor points WPF at the default style
 * keyed by SeriesButton.
 */
using System.Windows;
using System.Windows.Input;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesButton : SeriesButtonBase
    {
        public SeriesButton() : base()
        {
            Padding = new Thickness(3);
            this.Click += new RoutedEventHandler(OnClick);
            Cursor = Cursors.Hand;
        }

        public SeriesButton(string title) : base()
        {
            Title = title;
            Padding = new Thickness(3);
            this.Click += new RoutedEventHandler(OnClick);
            Cursor = Cursors.Hand;
        }

        public SeriesButton(string title, string buttonEvent)
            : base()
        {
            Title = title;
            SeriesButtonCommand = buttonEvent;
            Padding = new Thickness(3);
            this.Click += new RoutedEventHandler(OnClick);
            Cursor = Cursors.Hand;
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Runs once for the type before any instance exists, so every SeriesButton looks up the
        /// style keyed by its own type rather than the one keyed by its base class.
        /// </summary>
        static SeriesButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesButton), new FrameworkPropertyMetadata(typeof(SeriesButton)));
        }
    }
}
