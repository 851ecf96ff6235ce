/*
 * Shows a single process step and serves two modes, chosen by IsEditMode. In edit mode a left
 * press starts a move drag carrying the step. Otherwise OnApplyTemplate makes the "chkDone" check
 * box clickable, and a click asks the frame's process context to finish the step for InstanceGUID.
 * IsEditMode and IsDone are read only once, in OnApplyTemplate, so they must be set before the
 * template is applied; a later change does not rewire the check box.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// One step of a process in the step lists (overview, activity designer, instance viewer). In
    /// edit mode pressing it drags its step under "moveStepItem", which a SeriesActivityDrop takes
    /// to move the step; Dispose detaches that drag handler. In an instance (not edit mode) its
    /// check box finishes a step that is not done yet.
    /// </summary>
    public class SeriesBusinessActivityItem : SeriesControlBase
    {
        /// <summary>
        /// Set by the constructor; the drag and the finish both do nothing useful without it.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(MBSv6ProcessItem), typeof(SeriesBusinessActivityItem), new UIPropertyMetadata(null));
        public MBSv6ProcessItem Step
        {
            get { return (MBSv6ProcessItem)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }

        public static readonly DependencyProperty IsDoneProperty = DependencyProperty.Register("IsDone", typeof(bool), typeof(SeriesBusinessActivityItem), new UIPropertyMetadata(false));
        public bool IsDone
        {
            get { return (bool)GetValue(IsDoneProperty); }
            set { SetValue(IsDoneProperty, value); }
        }

        /// <summary>
        /// Defaults to true, so instance views must set it to false or the check box is never
        /// wired.
        /// </summary>
        public static readonly DependencyProperty IsEditModeProperty = DependencyProperty.Register("IsEditMode", typeof(bool), typeof(SeriesBusinessActivityItem), new UIPropertyMetadata(true));
        public bool IsEditMode
        {
            get { return (bool)GetValue(IsEditModeProperty); }
            set { SetValue(IsEditModeProperty, value); }
        }

        private MBSv6BusinessProcess _Process = null;
        public MBSv6BusinessProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        /// <summary>
        /// Passed unchanged to FinishStep; it stays empty unless the owner sets it.
        /// </summary>
        private Guid _InstanceGUID = Guid.Empty;
        public Guid InstanceGUID
        {
            get { return _InstanceGUID; }
            set { _InstanceGUID = value; }
        }

        public SeriesBusinessActivityItem(MBSv6ProcessItem step)
        {
            this.Step = step;
            // Attached for every item regardless of mode; OnDragStart checks the mode at press
            // time.
            this.MouseLeftButtonDown += new MouseButtonEventHandler(OnDragStart);
        }

        static SeriesBusinessActivityItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessActivityItem), new FrameworkPropertyMetadata(typeof(SeriesBusinessActivityItem)));
        }

        /// <summary>
        /// DoDragDrop blocks until the drop ends, so any redraw done by the drop target happens
        /// inside this call.
        /// </summary>
        private void OnDragStart(object sender, MouseButtonEventArgs e)
        {
            if (IsEditMode && Step != null)
            {
                // The format key must match the one SeriesActivityDrop reads, or the drop will not
                // see a move.
                DataObject dataObject = new DataObject("moveStepItem", Step);
                DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Move);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The box is made hit-test visible only here, so for a finished step or in edit mode
            // it cannot be clicked through this code.
            CheckBox chkDone = this.Template.FindName("chkDone", this) as CheckBox;
            if (chkDone != null && !IsEditMode && !IsDone)
            {
                chkDone.IsHitTestVisible = true;
                chkDone.Click += new RoutedEventHandler(OnFinishStep);
            }
        }

        /// <summary>
        /// The frame's process context records the step of this instance as done.
        /// </summary>
        private void OnFinishStep(object sender, RoutedEventArgs e)
        {
            SeriesProcessContext context = SeriesHelper.GetFrameContext() as SeriesProcessContext;
            // When there is no process context, or nothing is recorded, IsDone stays false and the
            // box stays clickable for another try.
            if (context != null && context.FinishStep(InstanceGUID, Step))
            {
                // Setting IsDone and turning off hit testing stops a second click from finishing
                // the step again.
                IsDone = true;
                ((CheckBox)sender).IsHitTestVisible = false;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // A new delegate for the same method and instance equals the one added in the
            // constructor, so this removes it.
            this.MouseLeftButtonDown -= new MouseButtonEventHandler(OnDragStart);
        }
    }
}
