using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Priority Box
    /// which uses a Rating Bar
    /// /// </summary>
    public class SeriesPriorityBox : SeriesControlBase
    {
        /// <summary>
        /// Suffix that scopes command strings to this box. All boxes share one global click event,
        /// so only commands ending in this GUID's text can set this box's priority.
        /// </summary>
        public static readonly DependencyProperty PriorityGUIDProperty = DependencyProperty.Register("PriorityGUID", typeof(Guid), typeof(SeriesPriorityBox));

        /// <summary>
        /// Gets or sets the Priority GUID.
        /// </summary>
        /// <value>The Priority GUID.</value>
        public Guid PriorityGUID
        {
            get { return (Guid)GetValue(PriorityGUIDProperty); }
            set { SetValue(PriorityGUIDProperty, value); }
        }

        /// <summary>
        /// Held as text from "0" to "5"; starts at "0".
        /// </summary>
        public static readonly DependencyProperty PriorityProperty = DependencyProperty.Register("Priority", typeof(string), typeof(SeriesPriorityBox), new UIPropertyMetadata("0"));

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        public string Priority
        {
            get { return (string)GetValue(PriorityProperty); }
            set { SetValue(PriorityProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesPriorityBox"/> class.
        /// </summary>
        public SeriesPriorityBox()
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
            // The command of the priority held keeps a set or bound value from "0" to "5" on each
            // load; any other value becomes "0".
            SetPriority("#SetPriorityTo" + Priority + PriorityGUID.ToString());
        }

        /// <summary>
        /// Initializes the <see cref="SeriesPriorityBox"/> class.
        /// </summary>
        static SeriesPriorityBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesPriorityBox), new FrameworkPropertyMetadata(typeof(SeriesPriorityBox)));

        }

        /// <summary>
        /// Called when [click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Quarevel.SELLARIO.Series.Infrastructure.SeriesButtonWorkerArgs"/> instance containing the event data.</param>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            // A click that another listener already handled, or a command that does not end in this
            // box's GUID (another button's or another box's), must not change the priority.
            if (e.Handled || e.Command == null || !e.Command.EndsWith(PriorityGUID.ToString()))
                return;

            SetPriority(e.Command);
        }

        /// <summary>
        /// Sets the priority.
        /// </summary>
        /// <param name="cmd">The CMD.</param>
        private void SetPriority(string cmd)
        {
            // A command has the form "#SetPriorityTo" + digit + PriorityGUID.ToString(), e.g.
            // "#SetPriorityTo4" followed by the 36-character hyphenated GUID text.
            if (cmd == "#SetPriorityTo0" + PriorityGUID.ToString())
            {
                Priority = "0";
            }
            else if (cmd == "#SetPriorityTo1" + PriorityGUID.ToString())
            {
                Priority = "1";
            }
            else if (cmd == "#SetPriorityTo2" + PriorityGUID.ToString())
            {
                Priority = "2";
            }
            else if (cmd == "#SetPriorityTo3" + PriorityGUID.ToString())
            {
                Priority = "3";
            }
            else if (cmd == "#SetPriorityTo4" + PriorityGUID.ToString())
            {
                Priority = "4";
            }
            else if (cmd == "#SetPriorityTo5" + PriorityGUID.ToString())
            {
                Priority = "5";
            }
            else
            {
                // Every command that matches none of the six strings above ends here and sets "0".
                Priority = "0";
            }
        }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Appends this box's GUID to the command the template gives the button, so its click
            // yields a string SetPriority can match. PriorityGUID must hold its final value by
            // now; a button the template does not contain is skipped.
            var btnPriority1 = Template.FindName("btnPriority1", this) as SeriesButton;
            if (btnPriority1 != null)
                btnPriority1.SeriesButtonCommand += PriorityGUID.ToString();

            var btnPriority2 = Template.FindName("btnPriority2", this) as SeriesButton;
            if (btnPriority2 != null)
                btnPriority2.SeriesButtonCommand += PriorityGUID.ToString();

            var btnPriority3 = Template.FindName("btnPriority3", this) as SeriesButton;
            if (btnPriority3 != null)
                btnPriority3.SeriesButtonCommand += PriorityGUID.ToString();

            var btnPriority4 = Template.FindName("btnPriority4", this) as SeriesButton;
            if (btnPriority4 != null)
                btnPriority4.SeriesButtonCommand += PriorityGUID.ToString();

            var btnPriority5 = Template.FindName("btnPriority5", this) as SeriesButton;
            if (btnPriority5 != null)
                btnPriority5.SeriesButtonCommand += PriorityGUID.ToString();
        }
    }
}
