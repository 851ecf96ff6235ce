/*
 * Moves the chosen column of the chosen form one step up or down in the current application
 * configuration's column order. Form and Column follow the bindings set in the constructor. The Up
 * and Down handlers compute the target position and pass it to Move, which stores it through
 * MBSv6Column.SetColumnPosition. Only when that call reports success does Move update the column's
 * own ColumnUpdateOrder, so the next step starts from the stored value.
 */
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Equipment
{
    /// <summary>
    /// Up and Down for the column chosen in the "Columns" list of the form page: moves it one
    /// position within the selected form of the current configuration. Form and column are bound
    /// to the page context's SelectedItem and RelatedColumn.
    /// </summary>
    public class SeriesFormOrder : SeriesControlBase
    {
        public static readonly DependencyProperty FormProperty = DependencyProperty.Register("Form", typeof(MBSv6Form), typeof(SeriesFormOrder));
        public static readonly DependencyProperty ColumnProperty = DependencyProperty.Register("Column", typeof(MBSv6Column), typeof(SeriesFormOrder));

        public SeriesFormOrder()
        {
            SELLARIOBinding.BindPropertyThis(this, FormProperty, "SelectedItem");
            SELLARIOBinding.BindPropertyThis(this, ColumnProperty, "RelatedColumn");

            CommandBinding up = new CommandBinding(SeriesCommands.Up);
            up.Executed += new ExecutedRoutedEventHandler(OnUp);
            CommandBindings.Add(up);

            CommandBinding down = new CommandBinding(SeriesCommands.Down);
            down.Executed += new ExecutedRoutedEventHandler(OnDown);
            CommandBindings.Add(down);
        }

        static SeriesFormOrder()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFormOrder), new FrameworkPropertyMetadata(typeof(SeriesFormOrder)));
        }

        public MBSv6Form Form
        {
            get { return (MBSv6Form)GetValue(FormProperty); }
            set { SetValue(FormProperty, value); }
        }

        public MBSv6Column Column
        {
            get { return (MBSv6Column)GetValue(ColumnProperty); }
            set { SetValue(ColumnProperty, value); }
        }

        private void OnUp(object sender, ExecutedRoutedEventArgs e)
        {
            // The first position is 0; Up does nothing there.
            if (Column != null && Column.ColumnUpdateOrder > 0)
            {
                // Example: a column at position 3 asks for position 2.
                Move(Column.ColumnUpdateOrder - 1);
            }
        }

        private void OnDown(object sender, ExecutedRoutedEventArgs e)
        {
            if (Column != null)
            {
                // Example: a column at position 2 asks for 3, and its order changes only if
                // SetColumnPosition accepts that position.
                Move(Column.ColumnUpdateOrder + 1);
            }
        }

        private void Move(int position)
        {
            // Column is not checked here because both callers call Move only when Column is
            // non-null.
            if (Form == null || MBSv6AppHostServicesInstance.ME.AppConfig == null)
            {
                return;
            }
            if (MBSv6Column.SetColumnPosition(Form.GUID, Column.GUID, MBSv6AppHostServicesInstance.ME.AppConfig.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, position))
            {
                // Updating the local value after success keeps repeated presses stepping from the
                // saved position: 2 becomes 1, then 0, where Up stops.
                Column.ColumnUpdateOrder = position;
            }
        }
    }
}
