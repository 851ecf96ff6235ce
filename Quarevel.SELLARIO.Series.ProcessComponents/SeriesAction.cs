/*
 * Draws a decision step of a business process as a template-based control, showing a true branch
 * and a false branch. Process, Step and InstanceGUID must be set before the template is applied,
 * because OnApplyTemplate reads them only once. For a Decision item, it binds a
 * SeriesActionContext so the condition and branch labels can be edited. It also points both drop
 * zones at this step. Each branch border that has exactly one child step is replaced by a summary
 * item, marked done when the shared MBSv6ProcessInstance.ME data records that step for this
 * instance.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure.Plugins;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.Series.Controls.Elementary;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesAction : SeriesControlBase
    {
        /// <summary>
        /// Editing context for the decision step, created in OnApplyTemplate and used as the
        /// DataContext.
        /// </summary>
        private SeriesActionContext ctx = null;
        private MBSv6BusinessProcess _Process = null;
        private MBSv6ProcessItem _Step = null;
        private Guid _InstanceGUID = Guid.Empty;

        public MBSv6BusinessProcess Process { get => _Process; set => _Process = value; }
        public MBSv6ProcessItem Step { get => _Step; set => _Step = value; }
        public Guid InstanceGUID { get => _InstanceGUID; set => _InstanceGUID = value; }

        /// <summary>
        /// Defaults to Activity, for which OnApplyTemplate does nothing beyond the base call.
        /// </summary>
        public static readonly DependencyProperty ItemTypeProperty =
           DependencyProperty.Register("ItemType", typeof(SeriesWorkflowItemType), typeof(SeriesAction),
           new UIPropertyMetadata(SeriesWorkflowItemType.Activity));
        public SeriesWorkflowItemType ItemType
        {
            get { return (SeriesWorkflowItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        /// <summary>
        /// Defaults to true. It is read only in OnApplyTemplate, where it is passed on to the
        /// branch summaries and, when false, switches the labels to read-only text.
        /// </summary>
        public bool IsEditMode
        {
            get { return _IsEditMode; }
            set { _IsEditMode = value; }
        }
        private bool _IsEditMode = true;

        public SeriesAction()
        {

        }

        static SeriesAction()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesAction), new FrameworkPropertyMetadata(typeof(SeriesAction)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // All decision-specific wiring happens here; any other item type leaves the template
            // as styled.
            if (ItemType == SeriesWorkflowItemType.Decision)
            {
                // The context copies the step's condition and branch texts, and later edits to
                // them are written back to the step.
                this.ctx = new SeriesActionContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                    GlobalSecurityConfiguration.Instance.CurrentUser.GUID, this.Step);
                this.DataContext = ctx;

                // The drop zones receive this step as their parent, so items dropped on them are
                // created or moved under this decision.
                SeriesActivityDrop drop = this.Template.FindName("dropTrue", this) as SeriesActivityDrop;
                if (drop != null)
                {
                    drop.Process = Process;
                    drop.Step = Step;
                }

                Border visableContent = this.Template.FindName("brdTrue", this) as Border;
                if (visableContent != null)
                {
                    // A child whose Decision is null counts as part of the true branch. For
                    // example, children with Decision null, true and false give two true-branch
                    // steps and one false-branch step.
                    var steps = MBSv6ProcessInstance.ME.ProcessSteps.Where(
                    item => item.ParentStepGUID == Step.GUID &&
                        (item.Decision ?? true) == true).ToList();

                    // A summary replaces the border only when the branch has exactly one step.
                    // With zero or several steps, the border keeps its template content; in the
                    // example above, only the false side would get a summary.
                    if (steps.Count == 1)
                    {
                        bool done = false;
                        // The step counts as done when any instance-step record matches both this
                        // instance and the branch's step.
                        var step = MBSv6ProcessInstance.ME.InstanceSteps.
                            Where(fup => fup.InstanceGUID == InstanceGUID && fup.StepGUID == steps[0].GUID).
                            FirstOrDefault();
                        if (step != null)
                        {
                            done = true;
                        }

                        // The border is emptied and its outline removed, so the summary item fills
                        // it without a frame.
                        visableContent.Child = null;
                        visableContent.BorderThickness = new Thickness(0);
                        SeriesBusinessActivityItem summary = new SeriesBusinessActivityItem(steps[0]);
                        summary.IsDone = done;
                        summary.InstanceGUID = this.InstanceGUID;
                        summary.IsEditMode = this.IsEditMode;
                        summary.Margin = new Thickness(0);
                        summary.Process = Process;
                        visableContent.Child = summary;
                    }
                }

                SeriesActivityDrop drop2 = this.Template.FindName("dropFalse", this) as SeriesActivityDrop;
                if (drop2 != null)
                {
                    drop2.Process = Process;
                    drop2.Step = Step;
                }

                Border visableContent2 = this.Template.FindName("brdFalse", this) as Border;
                if (visableContent2 != null)
                {
                    // Unlike the true branch, only an explicit false counts here, so null-Decision
                    // children never appear on both sides.
                    var steps = MBSv6ProcessInstance.ME.ProcessSteps.Where(
                    item => item.ParentStepGUID == Step.GUID &&
                        item.Decision == false).ToList();

                    if (steps.Count == 1)
                    {
                        bool done = false;
                        var step = MBSv6ProcessInstance.ME.InstanceSteps.
                            Where(fup => fup.InstanceGUID == InstanceGUID && fup.StepGUID == steps[0].GUID).
                            FirstOrDefault();
                        if (step != null)
                        {
                            done = true;
                        }

                        visableContent2.Child = null;
                        visableContent2.BorderThickness = new Thickness(0);
                        SeriesBusinessActivityItem summary = new SeriesBusinessActivityItem(steps[0]);
                        summary.InstanceGUID = this.InstanceGUID;
                        summary.IsDone = done;
                        summary.IsEditMode = this.IsEditMode;
                        summary.Margin = new Thickness(0);
                        summary.Process = Process;
                        visableContent2.Child = summary;
                    }
                }

                // In read-only mode, each of the three editable text boxes is hidden and its
                // matching text block is shown instead.
                if (!IsEditMode)
                {

                    SeriesTextBox txt1 = this.Template.FindName("DecisionTextBox", this) as SeriesTextBox;
                    SeriesTextBlock txt2 = this.Template.FindName("DecisionTextBlock", this) as SeriesTextBlock;
                    txt1.Visibility = Visibility.Collapsed;
                    txt2.Visibility = Visibility.Visible;

                    txt1 = this.Template.FindName("TrueTextBox", this) as SeriesTextBox;
                    txt2 = this.Template.FindName("TrueTextBlock", this) as SeriesTextBlock;
                    txt1.Visibility = Visibility.Collapsed;
                    txt2.Visibility = Visibility.Visible;

                    txt1 = this.Template.FindName("FalseTextBox", this) as SeriesTextBox;
                    txt2 = this.Template.FindName("FalseTextBlock", this) as SeriesTextBlock;
                    txt1.Visibility = Visibility.Collapsed;
                    txt2.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
