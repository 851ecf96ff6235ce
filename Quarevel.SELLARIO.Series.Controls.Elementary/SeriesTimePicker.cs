/*
 * Builds a quarter-hour time chooser from a templated grid of labels and writes the chosen time
 * into a text box. OnApplyTemplate must run first: it finds the named template parts, centres the
 * window on the current hour and builds the cells, and every later rebuild relies on the grid and
 * clock label it stored. The arrow labels and the mouse wheel shift the five-hour window one hour
 * at a time by rebuilding the cells and then changing CurrentHour. A click on a cell copies that
 * cell's Tag into ParentTextBox and hides the enclosing SeriesPicker, and moving the pointer off
 * the control also hides it.
 */
using Quarevel.SELLARIO.Series.Controls.Base;
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Quarter-hour time picker shown inside a SeriesPicker popup; clicking a cell writes "HH:mm"
    /// into ParentTextBox and hides the popup.
    /// </summary>
    public class SeriesTimePicker : SeriesControlBase
    {
        #region DependencyProperty

        #endregion DependencyProperty

        #region public property
        /// <summary>
        /// Text box that receives the chosen time; OnTimeButtonClick reads it before its null
        /// check, so it must be set before a cell is clicked.
        /// </summary>
        public SeriesTextBox ParentTextBox;
        #endregion public property

        #region private member

        /// <summary>
        /// Set once in OnApplyTemplate and used by OnTimeButtonClick; OnMouseUp and
        /// OnMouseControlLeave search the visual tree again instead of using this field.
        /// </summary>
        private SeriesPicker _picker;
        /// <summary>
        /// lblTop is the control that moves the window earlier, and lblBottom is the one that moves
        /// it later; both are wired in OnApplyTemplate.
        /// </summary>
        private Label lblTop;
        private Label lblBottom;
        /// <summary>
        /// Shows the time of day, refreshed on each rebuild and on each CurrentHour change.
        /// </summary>
        private Label lblClock;
        /// <summary>
        /// The template's internalContentGrid; its column and row definitions decide how many cells
        /// a rebuild creates, one label per column and row pair.
        /// </summary>
        private Grid _root;
        /// <summary>
        /// Hour at the centre column of the five-hour window; the scroll handlers keep it between 2
        /// and 21.
        /// </summary>
        private int currentHour;

        #endregion private member

        #region public method
        #endregion public method

        #region ctor
        /// <summary>
        /// Nothing is wired here; all parts and handlers are connected in OnApplyTemplate, once the
        /// template exists.
        /// </summary>
        public SeriesTimePicker()
        {

        }
        /// <summary>
        /// Points the default style key at this type, so the theme style for SeriesTimePicker
        /// supplies the template with the named parts.
        /// </summary>
        static SeriesTimePicker()
        {
            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTimePicker), new FrameworkPropertyMetadata(typeof(SeriesTimePicker)));
        }
        #endregion ctor

        #region event handler 
        private void OnLoaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Example: with CurrentHour 3, the grid is rebuilt with offset -1, showing hours 0 to 4,
        /// and CurrentHour then becomes 2, which blocks any further step.
        /// </summary>
        private void OnMouseEarlierClick(object sender, MouseButtonEventArgs e)
        {
            // Stops at 2 so that the leftmost column, CurrentHour - 2, does not go below zero.
            if (CurrentHour > 2)
            {
                // The grid is rebuilt with the pending offset before CurrentHour changes, so Time
                // carries the step that is about to be applied.
                CreateContentTimeControls(-1);
                // After this step CurrentHour matches the centre that the grid was just built for.
                CurrentHour -= 1;
            }
        }
        /// <summary>
        /// Example: with CurrentHour 20, the rebuild with offset +1 shows hours 19 to 23, and
        /// CurrentHour becomes 21, the upper limit.
        /// </summary>
        private void OnMouseLaterClick(object sender, MouseButtonEventArgs e)
        {
            // Stops at 21 so that the rightmost column, CurrentHour + 2, does not go past 23.
            if (CurrentHour < 21)
            {
                CreateContentTimeControls(1);
                CurrentHour += 1;
            }
        }

        /// <summary>
        /// Rebuilds every cell of internalContentGrid. Time is the offset added to CurrentHour (-1,
        /// 0 or +1) because the caller updates CurrentHour only after this call. Grid columns hold
        /// minutes 00, 15, hour label, 30, 45 and grid rows hold hours CurrentHour-2..+2; for
        /// example, with CurrentHour 9 and Time 1, row 0 of the :30 column is tagged "08:30".
        /// </summary>
        private void CreateContentTimeControls(int Time)
        {
            // Uses the current culture's short time pattern, so the clock text format depends on
            // the machine's regional settings.
            lblClock.Content = DateTime.Now.ToShortTimeString();
            // gridIndexY counts columns and gridIndexX counts rows; both pick the switch cases
            // below.
            int gridIndexY = 0;
            int gridIndexX = 0;
            // Old labels are dropped together with their handlers, so each rebuild starts from a
            // fresh set.
            _root.Children.Clear();
            // Reused for each cell; every pass of the inner loop assigns a fresh Label.
            Label cc;
            // The outer loop walks columns and the inner loop walks rows, so gridIndexY is the
            // column and gridIndexX is the row, which matches the SetColumn and SetRow calls
            // below.
            foreach (ColumnDefinition y in _root.ColumnDefinitions)
            {

                // The switches handle only indices 0 to 4, so a template with more columns or rows
                // gets extra cells that have only the border and handlers.
                foreach (RowDefinition x in _root.RowDefinitions)
                {
                    cc = new Label();

                    //결과물
                    cc.MouseUp += new MouseButtonEventHandler(OnTimeButtonClick);

                    //레이블 컨트롤의 테두리
                    cc.HorizontalContentAlignment = HorizontalAlignment.Center;
                    // The hand cursor, together with the bold hover style, marks each cell as
                    // clickable.
                    cc.Cursor = System.Windows.Input.Cursors.Hand;
                    // Enter and leave switch the font weight between bold and normal as the
                    // pointer passes over a cell.
                    cc.MouseEnter += new MouseEventHandler(OnMouseEnter);
                    cc.MouseLeave += new MouseEventHandler(OnMouseLeave);

                    // This second MouseUp hides the popup after any cell click, in addition to
                    // OnTimeButtonClick.
                    cc.MouseUp += new MouseButtonEventHandler(OnMouseUp);

                    // A thin silver bottom border of 0.5 separates the rows visually.
                    cc.BorderBrush = Brushes.Silver;
                    cc.BorderThickness = new Thickness(0, 0, 0, 0.5);
                    //분 행
                    switch (gridIndexY)
                    {
                        // Column 0 offers the full hour of each row's hour.
                        case 0:
                            cc.Foreground = Brushes.Gray;
                            switch (gridIndexX)
                            {
                                // Row 0 is two hours before the centre.
                                case 0:
                                    cc.Content = "00";
                                    // The integer terms are added first and the string is appended
                                    // afterwards; for example, CurrentHour 9 and Time 0 give 7 and
                                    // then "7:00".
                                    cc.Tag = CurrentHour - 2 + Time + ":00";
                                    if (CurrentHour - 2 + Time < 10)
                                    {
                                        // Pads a single-digit hour, turning "7:00" into "07:00",
                                        // so every Tag has the "HH:mm" form.
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 1:
                                    cc.Content = "00";
                                    cc.Tag = CurrentHour - 1 + Time + ":00";
                                    if (CurrentHour - 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                // Row 2 is the centre hour, CurrentHour plus the pending offset.
                                case 2:
                                    cc.Content = "00";
                                    cc.Tag = CurrentHour + Time + ":00";
                                    if (CurrentHour + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 3:
                                    cc.Content = "00";
                                    cc.Tag = CurrentHour + 1 + Time + ":00";
                                    if (CurrentHour + 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 4:
                                    cc.Content = "00";
                                    cc.Tag = CurrentHour + 2 + Time + ":00";
                                    if (CurrentHour + 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                            }
                            break;
                        // Column 1 offers quarter past each row's hour.
                        case 1:
                            cc.Foreground = Brushes.Gray;
                            switch (gridIndexX)
                            {
                                case 0:
                                    cc.Content = "15";
                                    cc.Tag = CurrentHour - 2 + Time + ":15";
                                    if (CurrentHour - 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 1:
                                    cc.Content = "15";
                                    cc.Tag = CurrentHour - 1 + Time + ":15";
                                    if (CurrentHour - 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 2:
                                    cc.Content = "15";
                                    cc.Tag = CurrentHour + Time + ":15";
                                    if (CurrentHour + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 3:
                                    cc.Content = "15";
                                    cc.Tag = CurrentHour + 1 + Time + ":15";
                                    if (CurrentHour + 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 4:
                                    cc.Content = "15";
                                    cc.Tag = CurrentHour + 2 + Time + ":15";
                                    if (CurrentHour + 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                            }
                            break;
                        // Column 2 is the hour label column; the "Time" text stays only on rows
                        // past index 4, because cases 0 to 4 replace it.
                        case 2:
                            cc.Foreground = Brushes.Gray;
                            cc.Content = "Time";
                            switch (gridIndexX)
                            {
                                case 0:
                                    // The hour column shows the bare number as its content, and
                                    // picking it yields the full hour ":00".
                                    cc.Content = CurrentHour - 2 + Time;
                                    cc.Tag = CurrentHour - 2 + Time + ":00";
                                    if (CurrentHour - 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 1:
                                    // The content is an unpadded integer, so hour 7 shows as 7
                                    // while its Tag is "07:00".
                                    cc.Content = CurrentHour - 1 + Time;
                                    cc.Tag = CurrentHour - 1 + Time + ":00";
                                    if (CurrentHour - 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 2:
                                    cc.Content = CurrentHour + Time;
                                    cc.Tag = CurrentHour + Time+ ":00";
                                    if (CurrentHour + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 3:
                                    cc.Content = CurrentHour + 1 + Time;
                                    cc.Tag = CurrentHour + 1 + Time + ":00";
                                    if (CurrentHour + 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 4:
                                    cc.Content = CurrentHour + 2 + Time;
                                    cc.Tag = CurrentHour + 2 + Time + ":00";
                                    if (CurrentHour + 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                            }
                            break;
                        // Column 3 offers half past each row's hour.
                        case 3:
                            cc.Foreground = Brushes.Gray;
                            switch (gridIndexX)
                            {
                                case 0:
                                    cc.Content = "30";
                                    cc.Tag = CurrentHour - 2 + Time + ":30";
                                    if (CurrentHour - 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 1:
                                    cc.Content = "30";
                                    cc.Tag = CurrentHour - 1 + Time + ":30";
                                    if (CurrentHour - 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 2:
                                    cc.Content = "30";
                                    cc.Tag = CurrentHour + Time + ":30";
                                    if (CurrentHour + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 3:
                                    cc.Content = "30";
                                    cc.Tag = CurrentHour + 1 + Time + ":30";
                                    if (CurrentHour + 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 4:
                                    cc.Content = "30";
                                    cc.Tag = CurrentHour + 2 + Time + ":30";
                                    if (CurrentHour + 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                            }
                            break;
                        // Column 4 offers a quarter to the next hour, tagged as ":45" of the row's
                        // own hour.
                        case 4:
                            cc.Foreground = Brushes.Gray;
                            switch (gridIndexX)
                            {
                                case 0:
                                    cc.Content = "45";
                                    cc.Tag = CurrentHour - 2 + Time + ":45";
                                    if (CurrentHour - 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 1:
                                    cc.Content = "45";
                                    cc.Tag = CurrentHour - 1 + Time + ":45";
                                    if (CurrentHour - 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 2:
                                    cc.Content = "45";
                                    cc.Tag = CurrentHour + Time + ":45";
                                    if (CurrentHour + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 3:
                                    cc.Content = "45";
                                    cc.Tag = CurrentHour + 1 + Time + ":45";
                                    if (CurrentHour + 1 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                                case 4:
                                    cc.Content = "45";
                                    cc.Tag = CurrentHour + 2 + Time + ":45";
                                    if (CurrentHour + 2 + Time < 10)
                                    {
                                        cc.Tag = "0" + cc.Tag;
                                    }
                                    break;
                            }
                            break;
                    }
                    // gridIndexY is the outer (column) counter and gridIndexX the inner (row)
                    // counter.
                    Grid.SetColumn(cc, gridIndexY);
                    Grid.SetRow(cc, gridIndexX);
                    _root.Children.Add(cc);
                    // Moves to the next row within the current column.
                    gridIndexX += 1;
                }
                // Resets the row counter so that the next column starts again at row 0.
                gridIndexX = 0;
                gridIndexY += 1;
            }
        }

        /// <summary>
        /// Moving the pointer off the control closes the enclosing picker.
        /// </summary>
        private void OnMouseControlLeave(object sender, MouseEventArgs e)
        {
            // Looks up the hosting picker at the moment the pointer leaves, rather than using the
            // cached one.
            SeriesHelper.TryFindParent<SeriesPicker>(this).Hide();
        }
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Subscribed after OnTimeButtonClick, so on a cell click it runs second and calls Hide
            // on the picker again.
            SeriesHelper.TryFindParent<SeriesPicker>(this).Hide();
        }
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            // The sender is always one of the labels created in CreateContentTimeControls, because
            // only those get this handler.
            Label bp = (Label)sender;
            bp.FontWeight = FontWeights.Normal;
            // Returns focus to the target box when the pointer leaves a cell, so typing can
            // continue.
            if (ParentTextBox != null)
            {
                ParentTextBox.Focus();
            }
        }
        private void OnMouseEnter(object sender, MouseEventArgs e)
        {
            Label bp = (Label)sender;
            // Bold marks the cell under the pointer; OnMouseLeave restores the normal weight.
            bp.FontWeight = FontWeights.Bold;
        }
        private void OnTimeButtonClick(object sender, MouseButtonEventArgs e)
        {
            // The Tag holds the "HH:mm" string built during the rebuild, for example "08:30".
            Label st = (Label)sender;
            // Replaces the whole text of the target box with the chosen time.
            ParentTextBox.Text = st.Tag.ToString();
            // Hides the picker that was cached when the template was applied.
            _picker.Hide();
            if (ParentTextBox != null)
            {
                ParentTextBox.Focus();
            }
        }
        /// <summary>
        /// Wheel up shows earlier hours and wheel down shows later ones, with the same 2..21 bounds
        /// as the arrow labels.
        /// </summary>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // A positive delta means the wheel turned away from the user; for example, a delta of
            // 120 at CurrentHour 9 rebuilds with -1 and leaves CurrentHour at 8.
            if (e.Delta > 0)
            {
                if (CurrentHour > 2)
                {
                    CreateContentTimeControls(-1);
                    CurrentHour -= 1;
                }
            }
            else if (e.Delta <= 0)
            {
                // A zero delta also reaches this branch and moves the window later.
                if (CurrentHour < 21)
                {
                    CreateContentTimeControls(1);
                    CurrentHour += 1;
                }
            }

        }
        #endregion event handler

        #region protected method
        /// <summary>
        /// Template parts are looked up by name; lblTop, lblBottom, lblClock and
        /// internalContentGrid must exist in the template, because they are dereferenced without
        /// checks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // FindName searches the applied template's namescope, and the "as Label" cast yields
            // null when a part is missing or of another type.
            lblTop = this.Template.FindName("lblTop", this) as Label;
            lblBottom = this.Template.FindName("lblBottom", this) as Label;
            // A left click released on the bottom label shows later hours, and on the top label
            // earlier hours.
            lblBottom.MouseLeftButtonUp += new MouseButtonEventHandler(OnMouseLaterClick);
            lblTop.MouseLeftButtonUp += new MouseButtonEventHandler(OnMouseEarlierClick);
            lblClock = this.Template.FindName("lblClock", this) as Label;
            // Sets the clock label at once, before the first rebuild refreshes it again.
            lblClock.Content = DateTime.Now.ToShortTimeString();
            // Must be found before the CreateContentTimeControls call below, which clears and
            // refills this grid.
            _root = this.Template.FindName("internalContentGrid", this) as Grid;
            // Caches the hosting popup so that a cell click can hide it.
            _picker = SeriesHelper.TryFindParent<SeriesPicker>(this);
            this.Loaded += OnLoaded;
            // Leaving the whole control closes the picker, so it stays open only while the pointer
            // is over it.
            this.MouseLeave += new MouseEventHandler(OnMouseControlLeave);
            // Wheel scrolling uses the same one-hour steps and limits as the arrow labels.
            this.MouseWheel += new MouseWheelEventHandler(OnMouseWheel);
            // Centres the window on the current hour, kept between 2 and 21 as the scroll handlers
            // keep it, so the window never shows hours before 0 or after 23.
            CurrentHour = Math.Min(Math.Max(DateTime.Now.Hour, 2), 21);
            // The offset is 0 because CurrentHour is already set; for example, at 07:40 the rows
            // show hours 5 to 9, at 01:10 the clamp gives 2 and rows 0 to 4, and at 23:05 it gives
            // 21 and rows 19 to 23.
            CreateContentTimeControls(0);

        }
        #endregion protected method
        #region public property
        /// <summary>
        /// Setting this from outside only stores the value and refreshes the clock label; the cells
        /// are not rebuilt until the next scroll step.
        /// </summary>
        public int CurrentHour
        {
            get
            {
                return currentHour;
            }
            // Every change of the hour refreshes the clock label to the current time.
            set
            {
                currentHour = value;
                // Before the template is applied the label is still null, and the setter then only
                // stores the hour.
                if (lblClock != null)
                {
                    lblClock.Content = DateTime.Now.ToShortTimeString();
                }
            }
        }
        #endregion

    }
}
