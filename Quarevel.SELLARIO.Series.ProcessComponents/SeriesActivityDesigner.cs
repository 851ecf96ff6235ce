/*
 * Redraws the whole step column on every LoadProcess call. Old step items are disposed and every
 * child is cleared; the step list is then reloaded into the shared
 * MBSv6ProcessInstance.ME.ProcessSteps, and drops and step items are laid out in turn.
 * OnApplyTemplate must run first, since it finds the panel; when Process was not set before then,
 * it is taken from the frame's process context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Edit view of a process's top-level steps in Position order: a SeriesActivityDrop before
    /// each step and one after the last, so a drop creates or moves a step at that sequence.
    /// The drops call LoadProcess to redraw after they stored a change.
    /// </summary>
    public class SeriesActivityDesigner : SeriesControlBase
    {
        /// <summary>
        /// Stays null until the template is applied; LoadProcess is a no-op until then.
        /// </summary>
        private Panel _panel = null;

        private MBSv6BusinessProcess _Process;
        public MBSv6BusinessProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        static SeriesActivityDesigner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesActivityDesigner), new FrameworkPropertyMetadata(typeof(SeriesActivityDesigner)));
        }

        public void LoadProcess()
        {
            if (_panel == null) return;

            // Step items are disposed before removal so their drag handlers are detached.
            foreach (UIElement element in _panel.Children)
            {
                SeriesBusinessActivityItem activity = element as SeriesBusinessActivityItem;
                if (activity != null)
                {
                    activity.Dispose();
                }
            }
            _panel.Children.Clear();

            // With no process the panel stays empty and the shared step list keeps whatever it
            // held before.
            if (Process == null) return;

            // The drops and the decision branches read the shared step list.
            MBSv6ProcessInstance.ME.ProcessSteps = MBSv6ProcessItem.GetAllItems(Process.MandantGUID, Process.GUID, null, null).ToList();
            // Only top-level steps (no parent step) are shown, sorted by Position.
            List<MBSv6ProcessItem> steps = MBSv6ProcessInstance.ME.ProcessSteps
                .Where(item => item.ParentStepGUID == null)
                .OrderBy(item => item.Position).ToList();

            // Sequence is the index in this sorted list, not the Position value: with three steps
            // the drops get 0, 1, 2 (top) and 3 (bottom), giving seven children.
            for (int i = 0; i < steps.Count; i++)
            {
                _panel.Children.Add(BuildDrop(i, ActivityDropPosition.top));

                SeriesBusinessActivityItem activity = new SeriesBusinessActivityItem(steps[i]);
                activity.Process = Process;
                activity.IsEditMode = true;
                _panel.Children.Add(activity);
            }
            _panel.Children.Add(BuildDrop(steps.Count, ActivityDropPosition.bottom));
        }

        private SeriesActivityDrop BuildDrop(int sequence, ActivityDropPosition position)
        {
            SeriesActivityDrop drop = new SeriesActivityDrop();
            drop.Process = Process;
            drop.Sequence = sequence;
            drop.Position = position;
            return drop;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If the template has no "stpProcess" part, _panel stays null and nothing is drawn.
            _panel = Template.FindName("stpProcess", this) as Panel;
            // A Process set before the template is applied takes precedence over the frame's
            // selection.
            if (Process == null)
            {
                SeriesMasterPageBase masterPage = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
                if (masterPage != null && masterPage.GetFrame() != null)
                {
                    SeriesProcessContext ctx = masterPage.GetFrame().GetContext() as SeriesProcessContext;
                    if (ctx != null)
                    {
                        Process = ctx.SelectedProcess;
                    }
                }
            }
            LoadProcess();
        }
    }
}
