/*
 * Acts as a drop target in the process designer for adding new process items or moving existing
 * steps. A drop carrying "processItem" creates a new item from the dragged template. A drop
 * carrying "moveStepItem" re-parents an existing item. Both the new item and the moved item are
 * placed either at top level at Sequence or under Step on the Decision branch. After either
 * change, the enclosing SeriesActivityDesigner, if one is found, reloads the process. Drag enter
 * and leave toggle a highlight. Event handlers and the designer lookup are attached in
 * OnApplyTemplate, so none of this works before the template is applied.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Resources;
using System.Windows.Media;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure.Plugins;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesActivityDrop : SeriesControlBase
    {
        private MBSv6BusinessProcess _Process = null;
        public MBSv6BusinessProcess Process { get => _Process; set => _Process = value; }
        private MBSv6ProcessItem _Step = null;
        public MBSv6ProcessItem Step { get => _Step; set => _Step = value; }
        /// <summary>
        /// The branch that dropped items join under Step: null, true or false. It is only used when
        /// Step is set.
        /// </summary>
        private bool? _Decision = null;
        public bool? Decision { get => _Decision; set => _Decision = value; } 
        /// <summary>
        /// Registered without metadata, so it starts at the enum's default value.
        /// </summary>
        public static readonly DependencyProperty PositionProperty =
           DependencyProperty.Register("Position", typeof(ActivityDropPosition), typeof(SeriesActivityDrop));
        public ActivityDropPosition Position
        {
            get { return (ActivityDropPosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }
        /// <summary>
        /// Position given to top-level items dropped here; it defaults to 0.
        /// </summary>
        public static readonly DependencyProperty SequenceProperty =
           DependencyProperty.Register("Sequence", typeof(int), typeof(SeriesActivityDrop),
           new UIPropertyMetadata(0));

        public int Sequence
        {
            get { return (int)GetValue(SequenceProperty); }
            set { SetValue(SequenceProperty, value); }
        }

        /// <summary>
        /// Nearest SeriesActivityDesigner ancestor, or null when the drop zone is not inside one;
        /// it is used to refresh the view after a drop.
        /// </summary>
        private SeriesActivityDesigner designer;

        public SeriesActivityDrop()
        {
            this.AllowDrop = true;
        }

        static SeriesActivityDrop()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesActivityDrop), new FrameworkPropertyMetadata(typeof(SeriesActivityDrop)));
        }

        ~SeriesActivityDrop()
        {
            this.Drop -= new DragEventHandler(OnDrop);
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            MBSv6ProcessItem item;

            // The two data formats are checked independently, so a drop carrying both creates a
            // new item and also moves an existing one.
            if (e.Data.GetDataPresent("processItem"))
            {
                item = e.Data.GetData("processItem") as MBSv6ProcessItem;

                // With no parent step, the new item is created at top level with no parent and no
                // decision branch. Otherwise it becomes a child of Step on this zone's Decision
                // branch. Both calls use Sequence and the same fixed numeric arguments.
                if (Step == null)
                {
                    MBSv6ProcessItem.CreateItem(item.Title, item.Description, this.Process.GUID, null, Process.MandantGUID,
                    null, item.ItemTypeValue, 10, 10, 80, 50, Sequence, null, null);
                }
                else
                {
                    MBSv6ProcessItem.CreateItem(item.Title, item.Description, this.Process.GUID, null, Process.MandantGUID,
                    null, item.ItemTypeValue, 10, 10, 80, 50, Sequence, this.Step.GUID, Decision);
                }

                if (designer != null)
                {
                    designer.LoadProcess();
                }
            }

            if (e.Data.GetDataPresent("moveStepItem"))
            {
                item = e.Data.GetData("moveStepItem") as MBSv6ProcessItem;

                if (item != null)
                {
                    // Moving to top level takes this zone's Sequence and clears the parent and the
                    // branch.
                    if (Step == null)
                    {
                        item.Position = Sequence;
                        item.ParentStepGUID = null;
                        item.Decision = null;
                    }
                    else
                    {
                        // Moving under a step always resets the position to 0 and adopts this
                        // zone's branch.
                        item.ParentStepGUID = Step.GUID;
                        item.Position = 0;
                        item.Decision = Decision;
                    }
                    MBSv6ProcessItem.UpdateItem(item);

                    if (designer != null)
                    {
                        designer.LoadProcess();
                    }
                }
            }
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            // The highlight is applied when the dragged data has no "processItem" entry, or when
            // the event's sender is its source.
            if (!e.Data.GetDataPresent("processItem") || sender == e.Source)
            {
                this.Background = SeriesColors.GlobalChrome;
                this.BorderBrush = SeriesColors.GlobalBorder;
                this.BorderThickness = new Thickness(1);
            }
        }

        /// <summary>
        /// Leaving with the mouse clears the highlight just as a drag leave does.
        /// </summary>
        private void OnLeave(object sender, MouseEventArgs e)
        {
            this.Background = Brushes.Transparent;
            this.BorderBrush = Brushes.Transparent;
            this.BorderThickness = new Thickness(0);
        }

        private void OnDragLeave(object sender, DragEventArgs e)
        {
            this.Background = Brushes.Transparent;
            this.BorderBrush = Brushes.Transparent;
            this.BorderThickness = new Thickness(0);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();  

            // The parent designer is looked up again each time the template is applied.
            this.designer = SeriesHelper.TryFindParent<SeriesActivityDesigner>(this);

            // Handlers are attached here rather than in the constructor, so drops before the
            // template is applied are ignored even though AllowDrop is already true.
            this.Drop += new DragEventHandler(OnDrop);
            this.DragEnter += new DragEventHandler(OnDragEnter);
            this.MouseLeave += new MouseEventHandler(OnLeave);
            this.DragLeave += new DragEventHandler(OnDragLeave);
        }
    }
}
