using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Calendar control showing one month with its calendar weeks.
    /// </summary>
    class SELLARIODatePicker : Control
    {

        #region public members

        /// <summary>
        /// Gets the left Label.
        /// </summary>
        /// <value>
        /// The LBL left.
        /// </value>
        public Label LblLeft
        {
            // Looked up in the applied template on first read and cached. A null result is not
            // cached, so reads retry the lookup until the template holds a Label of that name. All
            // the label properties below work the same way.
            get {
                if (this._lblLeft == null)
                {
                    this._lblLeft = GetLabelByName("lblLeft");
                }
                return this._lblLeft;
            }
        }

        /// <summary>
        /// Gets the right Label.
        /// </summary>
        /// <value>
        /// The LBL right.
        /// </value>
        public Label LblRight
        {
            get 
            {
                if (this._lblRight == null)
                {
                    this._lblRight = GetLabelByName("lblRight");
                }
                return this._lblRight;
            }

        }

        /// <summary>
        /// Gets the lbl calendar.
        /// </summary>
        /// <value>
        /// The lbl calendar.
        /// </value>
        public Label lblCalendar
        {
            get 
            {
                if (this._lblCalendar == null)
                {
                    this._lblCalendar = GetLabelByName("lblCalendar");
                }
                return this._lblCalendar;
            }
           
        }

        /// <summary>
        /// Gets the lbl KW.
        /// </summary>
        /// <value>
        /// The lbl KW.
        /// </value>
        public Label lblKW
        {
            get 
            {
                if (this._lblKW == null)
                {
                    this._lblKW = GetLabelByName("lblKW");
                }
                return this._lblKW;
            }
            
        }

        /// <summary>
        /// Gets the lbl montag.
        /// </summary>
        /// <value>
        /// The lbl montag.
        /// </value>
        public Label lblMontag
        {
            get 
            {
                if (this._lblMontag == null)
                {
                    this._lblMontag = GetLabelByName("lblMontag");
                }
                return this._lblMontag;
            }
           
        }

        /// <summary>
        /// Gets the lbl dienstag.
        /// </summary>
        /// <value>
        /// The lbl dienstag.
        /// </value>
        public Label lblDienstag
        {
            get 
            {
                if (this._lblDienstag == null)
                {
                    this._lblDienstag = GetLabelByName("lblDienstag");
                }
                return this._lblDienstag;
            }
           
        }

        /// <summary>
        /// Gets the lbl mittwoch.
        /// </summary>
        /// <value>
        /// The lbl mittwoch.
        /// </value>
        public Label lblMittwoch
        {
            get 
            {
                if (this._lblMittwoch == null)
                {
                    this._lblMittwoch = GetLabelByName("lblMittwoch");
                }
                return this._lblMittwoch;
            }
            
        }

        /// <summary>
        /// Gets the lbl donnerstag.
        /// </summary>
        /// <value>
        /// The lbl donnerstag.
        /// </value>
        public Label lblDonnerstag
        {
            get 
            {
                if (this._lblDonnerstag == null)
                {
                    this._lblDonnerstag = GetLabelByName("lblDonnerstag");
                }
                return this._lblDonnerstag;
            }
            
        }

        /// <summary>
        /// Gets the lbl freitag.
        /// </summary>
        /// <value>
        /// The lbl freitag.
        /// </value>
        public Label lblFreitag
        {
            get 
            {
                if (this._lblFreitag == null)
                {
                    this._lblFreitag = GetLabelByName("lblFreitag");
                }
                return this._lblFreitag;
            }
           
        }

        /// <summary>
        /// Gets the lbl samstag.
        /// </summary>
        /// <value>
        /// The lbl samstag.
        /// </value>
        public Label lblSamstag
        {
            get 
            {
                if (this._lblSamstag == null)
                {
                    this._lblSamstag = GetLabelByName("lblSamstag");
                }
                return this._lblSamstag;
            }
           
        }

        /// <summary>
        /// Gets the lbl sonntag.
        /// </summary>
        /// <value>
        /// The lbl sonntag.
        /// </value>
        public Label lblSonntag
        {
            get 
            {
                if (this._lblSonntag == null)
                {
                    this._lblSonntag = GetLabelByName("lblSonntag");
                }
                return this._lblSonntag;
            }
           
        }

        /// <summary>
        /// Gets / sets the content grid.
        /// </summary>
        public Grid ContentGrid
        {
            set
            {
                SetValue(ContentGridProperty, value);
            }

            get
            {
                
                // Read from the applied template on every call; ContentGridProperty is not
                // consulted here.
                return Template.FindName("internalContentGrid", this) as Grid;
            }
        }
        


        #endregion

        #region private members

        private Label _lblLeft;
        private Label _lblRight;
        private Label _lblCalendar;
        private Label _lblKW;
        private Label _lblMontag;
        private Label _lblDienstag;
        private Label _lblMittwoch;
        private Label _lblDonnerstag;
        private Label _lblFreitag;
        private Label _lblSamstag;
        private Label _lblSonntag;

        /// <summary>
        /// Holds the first day of the displayed month once OnLoaded has run; until then it is the
        /// construction time. Month navigation and the week-number column both read it.
        /// </summary>
        DateTime NowDate = DateTime.Now;

        public static readonly DependencyProperty ContentGridProperty
               = DependencyProperty.Register(
                    "ContentGrid",
                    typeof(Grid),
                    typeof(SELLARIODatePicker)
                );

        #endregion

        #region public methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SELLARIODatePicker" /> class.
        /// </summary>
        public SELLARIODatePicker()
        {
            // Wheel navigation is live from construction, while the arrow labels and MouseLeave
            // are wired only in OnLoaded, after the template exists.
            Loaded += OnLoaded;
            MouseWheel += OnMouseWheel;
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Initializes static members of the <see cref="SELLARIODatePicker"/> class.
        /// </summary>
        static SELLARIODatePicker()
        {
            // Points the default style lookup at this type, so the theme style supplies the
            // template with the named parts looked up here.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIODatePicker), new FrameworkPropertyMetadata(typeof(SELLARIODatePicker)));
        }
        #endregion

        #region Events

        /// <summary>
        /// Raises the <see cref="E:LoadedEvent" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // When the control is hidden at load, no handlers are attached and the grid is not
            // built.
            if (!IsVisible)
            {
                return;
            }

            // Either arrow label may be absent from the template; navigation then relies on the
            // mouse wheel.
            if (LblLeft != null)
            {
                LblLeft.MouseLeftButtonUp -= OnEarlierMouseUp;
                LblLeft.MouseLeftButtonUp += OnEarlierMouseUp;
            }

            if (LblRight != null)
            {
                LblRight.MouseLeftButtonUp -= OnLaterMouseUp;
                LblRight.MouseLeftButtonUp += OnLaterMouseUp;
            }

           

            // Snaps to the first of the current month and keeps the time of day: on the 17th it
            // adds -16 days.
            NowDate = DateTime.Now.AddDays((double)(-DateTime.Now.Day + 1));
            CalendarLoading(NowDate);

            MouseLeave -= OnMouseLeave;
            MouseLeave += OnMouseLeave;
        }

        /// <summary>
        /// Handles the MouseUp event of the Label controls.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnMouseUpClick(object sender, MouseButtonEventArgs e)
        {
            // Each day label carries its short date string in Tag, set in CalendarLoading.
            var label = (Label)sender;

            // The picker sits inside an SELLARIODateBox; the chosen date goes to its Text and its popup
            // is closed.
            if (SELLARIOGeneralHelper.TryFindParent<SELLARIODateBox>(this).InternalPopup != null)
            {
                if (SELLARIOGeneralHelper.TryFindParent<SELLARIODateBox>(this) != null)
                {
                    SELLARIOGeneralHelper.TryFindParent<SELLARIODateBox>(this).Text = label.Tag.ToString();
                }
                SELLARIOGeneralHelper.TryFindParent<SELLARIODateBox>(this).InternalPopup.Hide();
            }
        }

        /// <summary>
        /// Called when [mouse leave].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the calendar closes the host popup without changing the date.
            SELLARIOGeneralHelper.TryFindParent<SELLARIODateBox>(this).InternalPopup.Hide();
        }

        /// <summary>
        /// Called when [mouse wheel].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseWheelEventArgs"/> instance containing the event data.</param>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive delta moves one month on; any other delta, zero included, moves one month
            // back.
            if (e.Delta >= 1)
            {
                NowDate = NowDate.AddMonths(1);
                // AddMonths keeps day 1 when it starts from day 1, and this snap restores day 1
                // otherwise. For example, 31 January plus one month gives 28 or 29 February, then
                // 1 February.
                NowDate = NowDate.AddDays((double)(-NowDate.Day + 1));
                CalendarLoading(NowDate);
            }
            else if (e.Delta <= 1)
            {
                NowDate = NowDate.AddMonths(-1);
                NowDate = NowDate.AddDays((double)(-NowDate.Day + 1));
                CalendarLoading(NowDate);
            }
        }

        /// <summary>
        /// Handles the MouseUp event of the Label_LBLLeft control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnEarlierMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Same step as the wheel: back one month, then pinned to day 1.
            NowDate = NowDate.AddMonths(-1);
            NowDate = NowDate.AddDays((double)(-NowDate.Day + 1));
            CalendarLoading(NowDate);
        }

        /// <summary>
        /// Handles the MouseUp event of the Label_LBLRight control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnLaterMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Forward one month, pinned to day 1.
            NowDate = NowDate.AddMonths(1);
            NowDate = NowDate.AddDays((double)(-NowDate.Day + 1));
            CalendarLoading(NowDate);
        }

        #endregion


        #region private methods

        /// <summary>
        /// Loading the calendar.
        /// </summary>
        /// <param name="today">The today.</param>
        private void CalendarLoading(DateTime today)
        {
            // today is expected to be the first of the month being shown; the header reads month
            // name and year.
            lblCalendar.Content = today.TheMonthNameOfYear() + " " + today.Year;
           
            var weekAmount = 0;
            var row = 0;

            // Removes the previous month's day and week-number labels before both are rebuilt.
            ContentGrid.Children.Clear();

            var date2 = today;
            // Six rows of seven days, as many weeks as a month can touch. Row i starts from today
            // plus 7*(i-1) days, so row 3 starts from today + 14.
            for (var i = 1; i <= 6; i++)
            {
                if (i > 1)
                {
                    date2 = today.AddDays(7 * (i - 1));
                }

                for (var j = 1; j <= 7; j++)
                {
                    // Moves date2 by (j - TheDayOfWeek(date2)) days, so each column is placed
                    // relative to date2's day value. If that value is 3, j = 1 lands two days
                    // earlier.
                    var date = date2.AddDays(-(date2.TheDayOfWeek() - j));

                    var lbl = new SELLARIOLabel();
                    lbl.IsHoverLabel = true;
                    lbl.MouseUp += OnMouseUpClick;
                    lbl.HorizontalContentAlignment = HorizontalAlignment.Center;
                    lbl.Cursor = Cursors.Hand;
                    // Tag keeps the short date string that OnMouseUpClick hands to the date box;
                    // Content shows only the day number.
                    lbl.Tag = date.ToShortDateString();
                    lbl.Content = date.Day.ToString();

                    if (date.Month != DateTime.Now.Month)
                    {
                        lbl.Foreground = Brushes.DarkGray;
                        lbl.IsHoverLabel = false;
                    }
                    else
                    {
                        if (date.Year != DateTime.Now.Year)
                        {
                            lbl.Foreground = Brushes.DarkGray;
                            lbl.IsHoverLabel = false;
                        }
                        else
                        {
                            lbl.Foreground = Brushes.White;
                        }
                    }

                    // Comparing short date strings ignores the time of day when today is marked
                    // with the accent border.
                    if (date.ToShortDateString() == DateTime.Now.ToShortDateString())
                    {
                        lbl.Foreground = Brushes.White;
                        lbl.BorderBrush = GlobalConfiguration.Instance.GlobalAccentBrush;
                        lbl.BorderThickness = new Thickness(1);
                    }

                    if (j >= 6)
                        if (date.Month == DateTime.Now.Month)
                            if (date.Year == DateTime.Now.Year)
                                lbl.Foreground = Brushes.White;

                    // Days use columns 1 to 7 and rows 0 to 5; column 0 is left for week numbers.
                    Grid.SetColumn(lbl, j);
                    Grid.SetRow(lbl, i - 1);
                    ContentGrid.Children.Add(lbl);
                }
            }

            // Only the first pass (weekAmount 0) adds labels: one per row definition, all in
            // column 0. Later passes only reset row.
            foreach (ColumnDefinition item in ContentGrid.ColumnDefinitions)
            {
                foreach (RowDefinition rows in ContentGrid.RowDefinitions)
                {
                    var lbl = new SELLARIOLabel();
                    lbl.BorderBrush = Brushes.Silver;
                    lbl.Foreground = Brushes.Gray;
                    lbl.HorizontalContentAlignment = HorizontalAlignment.Center;

                    if (weekAmount == 0)
                    {
                        // Rows past 5 get a label with no content, because no case matches.
                        switch (row)
                        {
                            case 0: lbl.Content = NowDate.Date.CalculateCalendarWeek(); break;
                            case 1: lbl.Content = NowDate.Date.AddDays(7).CalculateCalendarWeek(); break;
                            case 2: lbl.Content = NowDate.Date.AddDays(14).CalculateCalendarWeek(); break;
                            case 3: lbl.Content = NowDate.Date.AddDays(21).CalculateCalendarWeek(); break;
                            case 4: lbl.Content = NowDate.Date.AddDays(28).CalculateCalendarWeek(); break;
                            case 5: lbl.Content = NowDate.Date.AddDays(35).CalculateCalendarWeek(); break;
                        }

                        lbl.Foreground = Brushes.White;
                        // The arrow cursor and the missing MouseUp handler keep week numbers
                        // unclickable.
                        lbl.Cursor = Cursors.Arrow;

                        Grid.SetColumn(lbl, 0);
                        Grid.SetRow(lbl, row);

                        ContentGrid.Children.Add(lbl);
                    }

                    row++;
                }

                row = 0;
                weekAmount++;
            }
        }

        /// <summary>
        /// Gets the label name.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private Label GetLabelByName(string name)
        {
            // Returns null when the template has no element of that name or it is not a Label.
            // Template must already be applied, or the call throws.
            return Template.FindName(name, this) as Label;

        }

        #endregion

        #region Styling

        /// <summary>
        /// Styles the calendar.
        /// </summary>
        void StyleCalendar()
        {
           
        }

        #endregion
    }
}
