using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Rating Box
    /// which uses a Rating Bar
    /// /// </summary>
    public class SeriesRatingBox : SeriesControlBase
    {
        /// <summary>
        /// Suffix that ties command strings to this box. Every box listens to the same global click
        /// event, so only commands ending in this GUID's text can set this box's rating.
        /// </summary>
        public static readonly DependencyProperty RatingGUIDProperty = DependencyProperty.Register("RatingGUID", typeof(Guid), typeof(SeriesRatingBox));

        /// <summary>
        /// Gets or sets the Rating GUID.
        /// </summary>
        /// <value>The Rating GUID.</value>
        public Guid RatingGUID
        {
            get { return (Guid)GetValue(RatingGUIDProperty); }
            set { SetValue(RatingGUIDProperty, value); }
        }

        /// <summary>
        /// Held as text from "0" to "5"; starts at "0".
        /// </summary>
        public static readonly DependencyProperty RatingProperty = DependencyProperty.Register("Rating", typeof(string), typeof(SeriesRatingBox), new UIPropertyMetadata("0"));

        /// <summary>
        /// Gets or sets the rating.
        /// </summary>
        /// <value>The rating.</value>
        public string Rating
        {
            get { return (string)GetValue(RatingProperty); }
            set { SetValue(RatingProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesRatingBox"/> class.
        /// </summary>
        public SeriesRatingBox()
        {
            // Every button click raised through the global context reaches this handler, not only
            // clicks inside this box.
            SeriesGlobalContext.ME.RunButtonClick += OnClick;
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// Called when [loaded].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs"/> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The command of the rating held keeps a set or bound value from "0" to "5" on each
            // load; any other value becomes "0".
            SetRating("#SetRatingTo" + Rating + RatingGUID.ToString());
        }

        /// <summary>
        /// Initializes the <see cref="SeriesRatingBox"/> class.
        /// </summary>
        static SeriesRatingBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRatingBox), new FrameworkPropertyMetadata(typeof(SeriesRatingBox)));

        }

        /// <summary>
        /// Called when [click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Quarevel.SELLARIO.Series.Infrastructure.SeriesButtonWorkerArgs"/> instance containing the event data.</param>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // A click that another listener already handled, or a command that does not end in this
            // box's GUID (another button's or another box's), must not change the rating.
            if (e.Handled || e.Command == null || !e.Command.EndsWith(RatingGUID.ToString()))
                return;

            SetRating(e.Command);
        }

        /// <summary>
        /// Sets the rating.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        private void SetRating(string cmd)
        {
            // A command has the form "#SetRatingTo" + digit + RatingGUID.ToString(), e.g.
            // "#SetRatingTo3" followed by the 36-character hyphenated GUID text.
            if (cmd == "#SetRatingTo0" + RatingGUID.ToString())
            {
                Rating = "0";
            }
            else if (cmd == "#SetRatingTo1" + RatingGUID.ToString())
            {
                Rating = "1";
            }
            else if (cmd == "#SetRatingTo2" + RatingGUID.ToString())
            {
                Rating = "2";
            }
            else if (cmd == "#SetRatingTo3" + RatingGUID.ToString())
            {
                Rating = "3";
            }
            else if (cmd == "#SetRatingTo4" + RatingGUID.ToString())
            {
                Rating = "4";
            }
            else if (cmd == "#SetRatingTo5" + RatingGUID.ToString())
            {
                Rating = "5";
            }
            else
            {
                // Every command that matches none of the six strings above ends here and sets "0".
                Rating = "0";
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Appends this box's GUID to the command the template gives the button, so its click
            // yields a string SetRating can match. RatingGUID must hold its final value by now; a
            // button the template does not contain is skipped.
            var btnRating1 = Template.FindName("btnRating1", this) as SeriesButton;
            if (btnRating1 != null)
                btnRating1.SeriesButtonCommand += RatingGUID.ToString();

            var btnRating2 = Template.FindName("btnRating2", this) as SeriesButton;
            if (btnRating2 != null)
                btnRating2.SeriesButtonCommand += RatingGUID.ToString();

            var btnRating3 = Template.FindName("btnRating3", this) as SeriesButton;
            if (btnRating3 != null)
                btnRating3.SeriesButtonCommand += RatingGUID.ToString();

            var btnRating4 = Template.FindName("btnRating4", this) as SeriesButton;
            if (btnRating4 != null)
                btnRating4.SeriesButtonCommand += RatingGUID.ToString();

            var btnRating5 = Template.FindName("btnRating5", this) as SeriesButton;
            if (btnRating5 != null)
                btnRating5.SeriesButtonCommand += RatingGUID.ToString();
        }
    }
}
