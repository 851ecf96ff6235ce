/*
 * Button built on SeriesButtonBase with a hand cursor. It hides itself through the base
 * HideAnimation when its template is applied and fades in through DisplayOpacityInAnimation once
 * it is loaded. The second constructor also sets Title and Margin.
 */
using System.Windows;
using System.Windows.Input;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesPushButton : SeriesButtonBase
    {
        public SeriesPushButton() : base()
        {
            Cursor = Cursors.Hand;
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        public SeriesPushButton(string title, Thickness margin) : base()
        {
            Title = title;
            Margin = margin;
            Cursor = Cursors.Hand;
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesPushButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesPushButton), new FrameworkPropertyMetadata(typeof(SeriesPushButton)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e) 
        {
            DisplayOpacityInAnimation();
        }

        /// <summary>
        /// WPF applies the template during the first layout pass and raises Loaded after layout, so
        /// HideAnimation normally runs before the fade-in started by OnLoaded.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            HideAnimation();
        }
    }
}
