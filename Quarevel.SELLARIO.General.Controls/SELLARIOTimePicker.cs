/*
 * A WPF control that fills its template's grid with clickable time labels: five hour rows around a
 * centre hour, with a column for the hour and columns for its quarter-hours. When it loads, it
 * clamps the current hour to 2..21, builds the grid, and wires the top and bottom labels to move
 * the window one hour earlier or later. Each rebuild clears the grid and creates new labels whose
 * Tag holds an "HH:MM" string. Clicking a label copies that Tag into the enclosing
 * SELLARIOTimeBox's Text and hides the box's popup. CurrentHour is the only state a rebuild reads,
 * and each step rebuilds with the offset before it updates CurrentHour.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Represents the SELLARIOTimePicker for picking up a time from any SELLARIO controls on which this SELLARIOTimePicker is
    /// used.
    /// </summary>
    internal class SELLARIOTimePicker : Control
    {
        /// <summary>
        /// The getter returns the part named "lblTop" from the applied template, or null if that
        /// part is missing. The setter writes the dependency property, which the getter does not
        /// read back.
        /// </summary>
        public static readonly DependencyProperty lblTopProperty = DependencyProperty.Register("lblTop", typeof(Label), typeof(SELLARIOTimePicker));
        public Label lblTop { get { return this.Template.FindName("lblTop", this) as Label; } set { this.SetValue(lblTopProperty, value); } }

        /// <summary>
        /// Same pattern as lblTop: the getter looks up the "lblBottom" template part. That label
        /// moves the window one hour later.
        /// </summary>
        public static readonly DependencyProperty lblBottomProperty = DependencyProperty.Register("lblBottom", typeof(Label), typeof(SELLARIOTimePicker));
        public Label lblBottom { get { return this.Template.FindName("lblBottom", this) as Label; } set { this.SetValue(lblBottomProperty, value); } }

        /// <summary>
        /// The getter looks up the "lblClock" template part. The picker refreshes it with the
        /// wall-clock time on load, on each rebuild and on each CurrentHour change.
        /// </summary>
        public static readonly DependencyProperty lblClockProperty = DependencyProperty.Register("lblClock", typeof(Label), typeof(SELLARIOTimeBox));
        public Label lblClock { get { return this.Template.FindName("lblClock", this) as Label; } set { this.SetValue(lblClockProperty, value); } }

        public static readonly DependencyProperty ContentGridProperty = DependencyProperty.Register("ContentGrid", typeof(Grid), typeof(SELLARIOTimePicker));
        /// <summary>
        /// The getter looks up the template part named "internalContentGrid". The column and row
        /// definitions of that grid decide how many labels CreateContentTimeControls creates.
        /// </summary>
        public Grid ContentGrid { get { return this.Template.FindName("internalContentGrid", this) as Grid; } set { this.SetValue(ContentGridProperty, value); } }

        /// <summary>
        /// The centre hour of the visible five-row window. OnLoaded and the step handlers keep it
        /// within 2..21, so the rows it produces stay within hours 0..23.
        /// </summary>
        int currentHour;
        public int CurrentHour
        {
            get
            {
                return this.currentHour;
            }
            set
            {
                this.currentHour = value;
                // This shows the current time of day, not the chosen hour. The null check lets the
                // setter run before the template part exists.
                if (lblClock != null) lblClock.Content = DateTime.Now.ToShortTimeString();
            }
        }

        static SELLARIOTimePicker()
        {
            // Tells WPF to look up a default style keyed by this type. That style supplies the
            // template the named-part getters search.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOTimePicker), new FrameworkPropertyMetadata(typeof(SELLARIOTimePicker)));
        }

        public SELLARIOTimePicker()
        {
            // Loaded can fire more than once for the same instance, so OnLoaded removes each
            // handler before adding it again.
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// On Loading of the control.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only a visible instance is built. A picker loaded while hidden keeps its grid
            // unfilled until another Loaded event.
            if (IsVisible)
            {
                lblClock.Content = DateTime.Now.ToShortTimeString();
                // Clamping keeps two hours on each side inside the day. At 23:40 the hour 23
                // becomes 21, giving rows 19..23. At 01:10 the hour 1 becomes 2, giving rows 0..4.
                CurrentHour = Math.Max(2, Math.Min(21, DateTime.Now.Hour));
                // The offset is 0 because CurrentHour already holds the centre hour.
                CreateContentTimeControls(0);

                // Removing before adding leaves exactly one subscription, however many times
                // Loaded runs.
                this.MouseLeave -= new System.Windows.Input.MouseEventHandler(OnMouseControlLeave);
                this.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseControlLeave);
                // The bottom label moves the window later and the top label moves it earlier. Each
                // is wired only if its template part exists.
                if (lblBottom != null) { lblBottom.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(OnMouseLaterClick); lblBottom.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnMouseLaterClick); }
                if (lblTop != null) { lblTop.MouseLeftButtonUp -= new System.Windows.Input.MouseButtonEventHandler(OnMouseEarlierClick); lblTop.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(OnMouseEarlierClick); }
            }
        }

        private void OnMouseEarlierClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // At CurrentHour 2 the top row already shows hour 0, so the window stops there.
            if (CurrentHour > 2)
            {
                // The rebuild adds the -1 offset to the old CurrentHour before the decrement. From
                // 9 the grid shows hours 6..10, and CurrentHour then becomes 8, which matches that
                // window.
                CreateContentTimeControls(-1);
                CurrentHour = CurrentHour - 1;
            }
        }

        private void OnMouseLaterClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // At CurrentHour 21 the bottom row already shows hour 23, so the window stops there.
            if (CurrentHour < 21)
            {
                // As in the earlier step, the offset is applied to the old value. From 9 the grid
                // shows hours 8..12, and CurrentHour becomes 10.
                CreateContentTimeControls(1);
                CurrentHour = CurrentHour + 1;
            }
        }

        /// <summary>
        /// Used to create content controls from the control collections.
        /// </summary>
        private void CreateContentTimeControls(int Time)
        {

            lblClock.Content = DateTime.Now.ToShortTimeString();
            
            // foreach over the definitions gives no index, so these counters track the cell. The
            // outer loop walks columns and the inner loop walks rows. Row r shows hour CurrentHour
            // + (r - 2) + Time.
            int columnCounter = 0;
            int rowCounter = 0;
            // Every call discards the previous labels, together with the handlers attached to
            // them, and creates fresh ones.
            ContentGrid.Children.Clear();

            foreach (ColumnDefinition cDefinition in ContentGrid.ColumnDefinitions)
            {
                foreach (RowDefinition rDefinition in ContentGrid.RowDefinitions)
                {
                    Label lablClockPart = new Label();
                    // Two MouseUp handlers go on each label. OnTimeButtonClick is added first, so
                    // it writes the value before OnMouseUp hides the popup, because handlers on
                    // the same element run in the order they were added.
                    lablClockPart.MouseUp += new System.Windows.Input.MouseButtonEventHandler(OnTimeButtonClick);
                    lablClockPart.HorizontalContentAlignment = HorizontalAlignment.Center;
                    lablClockPart.Cursor = System.Windows.Input.Cursors.Hand;
                    lablClockPart.MouseEnter += new System.Windows.Input.MouseEventHandler(OnMouseEnter);
                    lablClockPart.MouseLeave += new System.Windows.Input.MouseEventHandler(OnMouseLeave);
                    lablClockPart.MouseUp += new System.Windows.Input.MouseButtonEventHandler(OnMouseUp);
                    lablClockPart.BorderBrush = Brushes.Silver;
                    // Only a bottom border is drawn, which separates the hour rows.
                    lablClockPart.BorderThickness = new Thickness(0, 0, 0, 0.5);

                    // Only columns 0..4 and rows 0..4 are handled. Any further cell gets a label
                    // with no Content or Tag.
                    switch (columnCounter)
                    {
                        case 0:
                            lablClockPart.Foreground = Brushes.Gray;

                            switch (rowCounter)
                            {
                                case 0:
                                    lablClockPart.Content = "00";
                                    // Example: CurrentHour 9 with Time 0 gives row 0 hour 7. The
                                    // Tag starts as "7:00", and the next line pads it to "07:00".
                                    // Hour 10 gives "10:00" with no padding.
                                    lablClockPart.Tag = (CurrentHour - 2 + Time).ToString() + ":" + "00";
                                    // The test repeats the same hour expression, so only hours
                                    // 0..9 gain a leading zero. This keeps every Tag in "HH:MM"
                                    // form.
                                    if ((this.CurrentHour - 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 1:
                                    lablClockPart.Content = "00";
                                    lablClockPart.Tag = (CurrentHour - 1 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour - 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 2:
                                    lablClockPart.Content = "00";
                                    lablClockPart.Tag = (CurrentHour + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 3:
                                    lablClockPart.Content = "00";
                                    lablClockPart.Tag = (CurrentHour + 1 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 4:
                                    lablClockPart.Content = "00";
                                    lablClockPart.Tag = (CurrentHour + 2 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                            }

                            break;
                        case 1:
                            // Column 1 mirrors column 0 with minute 15. For example, hour 8 in row
                            // 1 gives Tag "08:15".
                            lablClockPart.Foreground = Brushes.Gray;

                            switch (rowCounter)
                            {
                                case 0:
                                    lablClockPart.Content = "15";
                                    lablClockPart.Tag = (CurrentHour - 2 + Time).ToString() + ":" + "15";
                                    if ((this.CurrentHour - 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 1:
                                    lablClockPart.Content = "15";
                                    lablClockPart.Tag = (CurrentHour - 1 + Time).ToString() + ":" + "15";
                                    if ((this.CurrentHour - 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 2:
                                    lablClockPart.Content = "15";
                                    lablClockPart.Tag = (CurrentHour + Time).ToString() + ":" + "15";
                                    if ((this.CurrentHour + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 3:
                                    lablClockPart.Content = "15";
                                    lablClockPart.Tag = (CurrentHour + 1 + Time).ToString() + ":" + "15";
                                    if ((this.CurrentHour + 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 4:
                                    lablClockPart.Content = "15";
                                    lablClockPart.Tag = (CurrentHour + 2 + Time).ToString() + ":" + "15";
                                    if ((this.CurrentHour + 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                            }

                            break;
                        case 2:
                            lablClockPart.Foreground = Brushes.Gray;
                            // "Time" is a placeholder that rows 0..4 overwrite. Only a row beyond
                            // the fifth keeps it.
                            lablClockPart.Content = "Time";
                            switch (rowCounter)
                            {
                                case 0:
                                    // The middle column shows the bare hour, but its Tag is the
                                    // full hour ":00". Clicking an hour therefore selects that
                                    // hour on the dot.
                                    lablClockPart.Content = (CurrentHour - 2 + Time).ToString();
                                    lablClockPart.Tag = (CurrentHour - 2 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour - 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 1:
                                    lablClockPart.Content = (CurrentHour - 1 + Time).ToString();
                                    lablClockPart.Tag = (CurrentHour - 1 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour - 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 2:
                                    lablClockPart.Content = (CurrentHour + Time).ToString();
                                    lablClockPart.Tag = (CurrentHour + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 3:
                                    lablClockPart.Content = (CurrentHour + 1 + Time).ToString();
                                    lablClockPart.Tag = (CurrentHour + 1 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 4:
                                    lablClockPart.Content = (CurrentHour + 2 + Time).ToString();
                                    lablClockPart.Tag = (CurrentHour + 2 + Time).ToString() + ":" + "00";
                                    if ((this.CurrentHour + 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                            }

                            break;
                        case 3:
                            lablClockPart.Foreground = Brushes.Gray;

                            switch (rowCounter)
                            {
                                case 0:
                                    // Columns 3 and 4 carry minutes 30 and 45. Reading across a
                                    // row gives 00, 15, hour, 30, 45, so the hour sits in the
                                    // centre.
                                    lablClockPart.Content = "30";
                                    lablClockPart.Tag = (CurrentHour - 2 + Time).ToString() + ":" + "30";
                                    if ((this.CurrentHour - 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 1:
                                    lablClockPart.Content = "30";
                                    lablClockPart.Tag = (CurrentHour - 1 + Time).ToString() + ":" + "30";
                                    if ((this.CurrentHour - 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 2:
                                    lablClockPart.Content = "30";
                                    lablClockPart.Tag = (CurrentHour + Time).ToString() + ":" + "30";
                                    if ((this.CurrentHour + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 3:
                                    lablClockPart.Content = "30";
                                    lablClockPart.Tag = (CurrentHour + 1 + Time).ToString() + ":" + "30";
                                    if ((this.CurrentHour + 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 4:
                                    lablClockPart.Content = "30";
                                    lablClockPart.Tag = (CurrentHour + 2 + Time).ToString() + ":" + "30";
                                    if ((this.CurrentHour + 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;

                            }

                            break;
                        case 4:
                            lablClockPart.Foreground = Brushes.Gray;

                            switch (rowCounter)
                            {
                                case 0:
                                    lablClockPart.Content = "45";
                                    lablClockPart.Tag = (CurrentHour - 2 + Time).ToString() + ":" + "45";
                                    if ((this.CurrentHour - 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 1:
                                    lablClockPart.Content = "45";
                                    lablClockPart.Tag = (CurrentHour - 1 + Time).ToString() + ":" + "45";
                                    if ((this.CurrentHour - 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 2:
                                    lablClockPart.Content = "45";
                                    lablClockPart.Tag = (CurrentHour + Time).ToString() + ":" + "45";
                                    if ((this.CurrentHour + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 3:
                                    lablClockPart.Content = "45";
                                    lablClockPart.Tag = (CurrentHour + 1 + Time).ToString() + ":" + "45";
                                    if ((this.CurrentHour + 1 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;
                                case 4:
                                    lablClockPart.Content = "45";
                                    lablClockPart.Tag = (CurrentHour + 2 + Time).ToString() + ":" + "45";
                                    if ((this.CurrentHour + 2 + Time) < 10) lablClockPart.Tag = "0" + lablClockPart.Tag;
                                    break;

                            }

                            break;
                    }

                    // The cell position comes from the counters, so each label lands in the column
                    // and row whose definitions are being iterated.
                    Grid.SetColumn(lablClockPart, columnCounter);
                    Grid.SetRow(lablClockPart, rowCounter);
                    ContentGrid.Children.Add(lablClockPart);

                    rowCounter++;
                }
                // The row count restarts for each column, so every column fills rows from the top.
                rowCounter = 0;
                columnCounter++;
            }

        }

        private void OnMouseControlLeave(Object sender, System.Windows.Input.MouseEventArgs e)
        {
            // Moving the mouse out of the picker closes the popup of the enclosing SELLARIOTimeBox.
            SELLARIOGeneralHelper.TryFindParent<SELLARIOTimeBox>(this).InternalPopup.Hide();
        }

        private void OnMouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Fires after a cell is released and closes the enclosing box's popup. It runs after
            // OnTimeButtonClick has already set the Text.
            SELLARIOGeneralHelper.TryFindParent<SELLARIOTimeBox>(this).InternalPopup.Hide();
        }

        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // This is attached only to labels created by CreateContentTimeControls, so the sender
            // is always a Label.
            Label labl = (Label)sender;
            labl.FontWeight = System.Windows.FontWeights.Normal;
        }

        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            Label labl = (Label)sender;
            // Bold marks the hovered cell, and OnMouseLeave restores normal weight when the
            // pointer moves off.
            labl.FontWeight = System.Windows.FontWeights.Bold;
        }

        private void OnTimeButtonClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The value is written only when the picker sits inside an SELLARIOTimeBox. The Tag text,
            // such as "09:15", becomes the box's Text.
            if (SELLARIOGeneralHelper.TryFindParent<SELLARIOTimeBox>(this) != null)
            {
                // The Tag is the "HH:MM" string that CreateContentTimeControls built for this
                // cell.
                Label but = (Label)sender;
                SELLARIOGeneralHelper.TryFindParent<SELLARIOTimeBox>(this).Text = but.Tag.ToString();
            }
        }

        private void UserControl_MouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e)
        {
            // A positive Delta steps earlier, like the top label. Zero or a negative Delta steps
            // later, like the bottom label. The same 2..21 bounds apply, and the same
            // rebuild-then-update order is used.
            if (e.Delta >= 1)
            {
                if (CurrentHour > 2)
                {
                    CreateContentTimeControls(-1);
                    CurrentHour = CurrentHour - 1;
                }
            }
            else if (e.Delta < 1)
            {
                if (CurrentHour < 21)
                {
                    CreateContentTimeControls(1);
                    CurrentHour = CurrentHour + 1;
                }
            }
        }

    }
}
