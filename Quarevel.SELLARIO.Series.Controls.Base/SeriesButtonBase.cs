/*
 * Button base that shows its Title as its content. When clicked with a non-empty
 * SeriesButtonCommand, it hands that command to the global context's worker, with the button
 * itself as sender. It also offers a two-step fade-in: HideAnimation drops the opacity to 0, and
 * DisplayOpacityInAnimation later brings it back. Title, SeriesButtonCommand and Key are
 * dependency properties, so they can be bound or styled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Base of the series buttons. Title is the caption; a click with a SeriesButtonCommand is
    /// reported through SeriesGlobalContext.RunButtonClick with the button as sender, and Key tells
    /// listeners which of several equal buttons was clicked.
    /// </summary>
    public class SeriesButtonBase : Button
    {
        /// <summary>
        /// The empty default fires no change callback, so Content stays unset until Title gets a
        /// value different from the empty string.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(SeriesButtonBase), new UIPropertyMetadata(string.Empty, OnTitleChanges));

        public static readonly DependencyProperty SeriesButtonCommandProperty =
            DependencyProperty.Register("SeriesButtonCommand", typeof(string), typeof(SeriesButtonBase), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty KeyProperty =
            DependencyProperty.Register("Key", typeof(object), typeof(SeriesButtonBase), new UIPropertyMetadata(null));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string SeriesButtonCommand
        {
            get { return (string)GetValue(SeriesButtonCommandProperty); }
            set { SetValue(SeriesButtonCommandProperty, value); }
        }

        public object Key
        {
            get { return GetValue(KeyProperty); }
            set { SetValue(KeyProperty, value); }
        }

        /// <summary>
        /// Copies every new Title into Content, so a Content set directly is overwritten by the
        /// next Title change.
        /// </summary>
        private static void OnTitleChanges(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SeriesButtonBase button = d as SeriesButtonBase;
            if (button != null)
            {
                button.Content = e.NewValue;
            }
        }

        protected override void OnClick()
        {
            base.OnClick();

            // An empty command means a plain click: base.OnClick has already raised Click and run
            // any bound Command, and nothing goes to the worker.
            if (!string.IsNullOrEmpty(SeriesButtonCommand))
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.RunButtonClick, this, SeriesButtonCommand);
            }
        }

        public void HideAnimation()
        {
            // Start state of the display animation, which brings the opacity back to 1.
            this.Opacity = 0;
        }

        public void DisplayOpacityInAnimation()
        {
            // Queued at the low SystemIdle priority, so the animation starts only after pending
            // layout and rendering work; called right after HideAnimation, the button is first
            // laid out at opacity 0.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.SystemIdle, new Action(() =>
            {
                SELLARIOThisHelper.DoOpacityAnimation(this, 1, 300);
            }));
        }
    }
}
