/*
 * Shows one step of a business process as a templated control on a designer canvas, with its data
 * held in Step. The control finds its SeriesBusinessProcessDesigner ancestor when loaded and asks
 * it to reload the process after a delete or a new connection. It listens to the global
 * RunButtonClick event, and the instance whose Step matches the clicked close button's Tag deletes
 * that step and every connection touching it. Dragging the template's "Arrow" part onto another
 * item creates a connection, and the "rectNS" and "rectEW" parts resize the control by dragging.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Template parts looked up by name: "Arrow", "btnClose", "rectEW" and "rectNS"; each one is
    /// optional, and a missing part only disables its feature.
    /// </summary>
    public class SeriesProcessWorkflow:SeriesControlBase
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SeriesProcessWorkflow),
            new UIPropertyMetadata(""));
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(SeriesProcessWorkflow),
           new UIPropertyMetadata(false));
        public static readonly DependencyProperty ItemTypeProperty = DependencyProperty.Register("ItemType", typeof(SeriesWorkflowItemType), typeof(SeriesProcessWorkflow),
           new UIPropertyMetadata(SeriesWorkflowItemType.Activity));
        /// <summary>
        /// The persisted process item this control displays; Title, ItemType and the close button's
        /// Tag are all derived from it.
        /// </summary>
        public static readonly DependencyProperty StepProperty = DependencyProperty.Register("Step", typeof(MBSv6ProcessItem), typeof(SeriesProcessWorkflow),
           new UIPropertyMetadata(null));
        public static readonly DependencyProperty CrossVisibilityProperty = DependencyProperty.Register("CrossVisibility", typeof(Visibility), typeof(SeriesProcessWorkflow),
           new UIPropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Cached ancestor designer; it stays null if the control is not inside one, and
        /// OnButtonClick retries the lookup.
        /// </summary>
        private SeriesBusinessProcessDesigner designer=null;
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }
        public SeriesWorkflowItemType ItemType
        {
            get { return (SeriesWorkflowItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }
        public MBSv6ProcessItem Step
        {
            get { return (MBSv6ProcessItem)GetValue(StepProperty); }
            set { SetValue(StepProperty, value); }
        }
        public Visibility CrossVisibility
        {
            get { return (Visibility)GetValue(CrossVisibilityProperty); }
            set { SetValue(CrossVisibilityProperty, value); }
        }
        /// <summary>
        /// Subscribing to the global event here means even a control that never loads receives
        /// close-button broadcasts.
        /// </summary>
        public SeriesProcessWorkflow()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }
        public SeriesProcessWorkflow(MBSv6ProcessItem step)
        {
            Step = step;
            Loaded += new RoutedEventHandler(OnLoaded);
            Unloaded += new RoutedEventHandler(OnUnloaded);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }
        /// <summary>
        /// Makes WPF look up the theme style keyed by this type, which supplies the template and
        /// its named parts.
        /// </summary>
        static SeriesProcessWorkflow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProcessWorkflow), new FrameworkPropertyMetadata(typeof(SeriesProcessWorkflow)));
        }

        /// <summary>
        /// Title is copied once per load, so later changes to Step.Title are not reflected until
        /// the control loads again.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if(Step!=null)
            {
                Title = Step.Title;
            }
            designer=SeriesHelper.TryFindParent<SeriesBusinessProcessDesigner>(this);
            // Removing before adding keeps a single subscription across repeated loads. Both
            // delegates target the same instance and method, so they compare equal, and the
            // constructor's subscription is replaced rather than duplicated.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaches from the global context so an unloaded control no longer reacts to clicks.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
        }
        /// <summary>
        /// RunButtonClick is broadcast to every live workflow item, so each instance filters by
        /// command name and by whether the button's Tag is its own Step.
        /// </summary>
        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Once the matching item has handled the click, items that receive the event later
            // skip it entirely.
            if (e.Handled) return;
            if (e.Command == "CloseWorkflowItem")
            {
                SeriesFunctionButton button = sender as SeriesFunctionButton;
                if (button != null)
                {
                    // The exact type comparison rejects Tags of any derived type.
                    if (button.Tag.GetType() == typeof(MBSv6ProcessItem))
                    {
                        MBSv6ProcessItem step = button.Tag as MBSv6ProcessItem;
                        // Steps are matched by GUID rather than by reference, since the Tag may be
                        // a different object for the same stored item.
                        if (step.GUID == Step.GUID)
                        {
                            // 依赖于该活动的关系将被删除
                            var connections = MBSv6Connection.GetAllItems(Step.MandantGUID, step.ProcessGUID);
                            // A connection is removed if this step is either its left or its right
                            // end.
                            foreach (var con in connections.Where(item => item.LeftGUID == Step.GUID || item.RightGUID==Step.GUID))
                            {
                                MBSv6Connection.DeleteItem(con.GUID,con.MandantGUID);
                            }
                            // The step itself is deleted only after its connections are gone.
                            MBSv6ProcessItem.DeleteItem(Step.GUID, Step.MandantGUID);

                            e.Handled = true;
                        }
                    }

                    // The designer reload runs for any instance that sees the unhandled command,
                    // not only for the one that deleted its step.
                    if(designer==null)
                    {
                        designer = SeriesHelper.TryFindParent<SeriesBusinessProcessDesigner>(this);
                    }
                    if (designer != null)
                    {
                        // Reloading redraws the canvas from storage, so deleted items and
                        // connections disappear from the view.
                        designer.LoadProcess(false);
                    }
                }
            }
        }
        /// <summary>
        /// Starts a drag carrying this step under the "buildConnection" format; DoDragDrop blocks
        /// until the drop finishes or is cancelled.
        /// </summary>
        private void OnCreateConnection(object sender, MouseButtonEventArgs e)
        {
            DataObject data = new DataObject("buildConnection", Step);
            DragDrop.DoDragDrop(this, data, DragDropEffects.Move);
        }
        /// <summary>
        /// Runs on the drop target. The dragged item becomes the left end and this control's Step
        /// becomes the right end of the new connection.
        /// </summary>
        private void OnConnectionDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("buildConnection"))
            {
                // An End item never accepts incoming drops, so no connection is ever created
                // toward it.
                if (ItemType == SeriesWorkflowItemType.End) return;
                MBSv6ProcessItem left = e.Data.GetData("buildConnection") as MBSv6ProcessItem;
                System.Windows.Point start = new System.Windows.Point(0, 0);
                System.Windows.Point end = new System.Windows.Point(0, 0);
                // The dragged item's mandant, process and role GUIDs are used for the connection,
                // and both anchor points are passed as (0,0).
                MBSv6Connection.CreateItem("", "", left.MandantGUID, left.ProcessGUID, left.RoleGUID, left.GUID, Step.GUID, end, start, "Bottom", "Bottom");
                if (designer != null)
                {
                    designer.LoadProcess(false);
                }
            }
        }
        /// <summary>
        /// Event handlers are attached to the template parts here, so they are hooked up again
        /// whenever a template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                if (Step != null)
                {
                    // Picks the enum member whose name equals Step.ItemTypeValue. If no name
                    // matches, FirstOrDefault returns the enum's zero value.
                    ItemType = Enum.GetValues(typeof(SeriesWorkflowItemType)).Cast<SeriesWorkflowItemType>().Where(item => item.ToString() == Step.ItemTypeValue).FirstOrDefault();
                }
            }
            catch
            {
                // Any exception during the lookup falls back to Activity.
                ItemType = SeriesWorkflowItemType.Activity;
            }
            Path cross = this.Template.FindName("Arrow", this) as Path;
            if (cross != null)
            {
                cross.MouseLeftButtonDown += new MouseButtonEventHandler(OnCreateConnection);
            }
            // Drop is subscribed on the control itself, so every template application adds another
            // handler.
            this.Drop += new DragEventHandler(OnConnectionDrop);

            SeriesFunctionButton btnClose = this.Template.FindName("btnClose", this) as SeriesFunctionButton;
            if (btnClose != null)
            {
                if (Step != null)
                {
                    // The close button carries the Step so that OnButtonClick can recognise which
                    // item the click belongs to.
                    btnClose.Tag = Step;
                }
            }
            #region Eckenmarkierung
            // rectEW resizes the width and rectNS resizes the height; both are hidden (opacity 0)
            // until the pointer is over them.
            Rectangle rect = this.Template.FindName("rectEW", this) as Rectangle;
            if (rect != null)
            {
                rect.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(rectEW_PreviewMouseLeftButtonDown);
                rect.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(rectEW_PreviewMouseLeftButtonUp);
                rect.MouseMove += new MouseEventHandler(rectEW_MouseMove);
                rect.MouseEnter += new MouseEventHandler(rectEW_MouseEnter);
                rect.MouseLeave += new MouseEventHandler(rectEW_MouseLeave);
            }
            rect = this.Template.FindName("rectNS", this) as Rectangle;
            if (rect != null)
            {
                rect.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(rectNS_PreviewMouseLeftButtonDown);
                rect.PreviewMouseLeftButtonUp += new MouseButtonEventHandler(rectNS_PreviewMouseLeftButtonUp);
                rect.MouseMove += new MouseEventHandler(rectNS_MouseMove);
                rect.MouseEnter += new MouseEventHandler(rectNS_MouseEnter);
                rect.MouseLeave += new MouseEventHandler(rectNS_MouseLeave);
            }
            #endregion region

        }

        #region Größe verändern
        /// <summary>
        /// Resize state: bottom and right hold the last applied edge position in canvas
        /// coordinates, and the flags mark a drag in progress.
        /// </summary>
        double bottom = 0;
        double diffHeight = 0;
        bool isHeightSizing = false;

        double right = 0;
        double diffWidth = 0;
        bool isWidthSizing = false;

        /// <summary>
        /// Sizing starts only when the direct parent is a Canvas, because Canvas.GetTop is needed
        /// to locate the bottom edge.
        /// </summary>
        private void rectNS_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Canvas canvas = this.Parent as Canvas;
            if (canvas != null)
            {
                // Example: a control at top 100 with ActualHeight 50 gives a bottom edge of 150.
                bottom = Canvas.GetTop(this) + this.ActualHeight;
                diffHeight = this.ActualHeight;
                isHeightSizing = true;
                e.Handled = true;
            }
        }
        private void rectNS_MouseMove(object sender, MouseEventArgs e)
        {
            if (isHeightSizing)
            {
                // Height grows by the distance the pointer has moved past the recorded edge. With
                // bottom at 150, Height 50 and pointer Y at 170, h is 70. If Height was never set
                // it is NaN, so h is NaN and the check below rejects it.
                double h = this.Height + (e.GetPosition(designer.canvas).Y - bottom);
                // Non-positive heights are ignored, and the edge is not advanced, so the control
                // cannot collapse or invert.
                if (h > 0)
                {
                    this.Height = h;
                    bottom = e.GetPosition(designer.canvas).Y;
                }
            }
        }
        /// <summary>
        /// Clears the drag state so later MouseMove events no longer resize.
        /// </summary>
        private void rectNS_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isHeightSizing)
            {
                bottom = 0;
                diffHeight = 0;
                isHeightSizing = false;
                e.Handled = true;
            }
        }
        /// <summary>
        /// Makes the handle visible only while hovered.
        /// </summary>
        private void rectNS_MouseEnter(object sender, MouseEventArgs e)
        {
            Rectangle rect = sender as Rectangle;
            if (rect != null)
            {
                rect.Opacity = 1;
            }
        }
        private void rectNS_MouseLeave(object sender, MouseEventArgs e)
        {
            Rectangle rect = sender as Rectangle;
            if (rect != null)
            {
                rect.Opacity = 0;
            }
        }
        private void rectEW_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Canvas canvas = this.Parent as Canvas;
            if (canvas != null)
            {
                // Example: left 40 and ActualWidth 120 give a right edge of 160.
                right = Canvas.GetLeft(this) + this.ActualWidth;
                diffWidth = this.ActualWidth;
                isWidthSizing = true;
                e.Handled = true;
            }
        }
        private void rectEW_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (isWidthSizing)
            {
                right = 0;
                diffWidth = 0;
                isWidthSizing = false;
                e.Handled = true;
            }
        }
        private void rectEW_MouseMove(object sender, MouseEventArgs e)
        {
            if (isWidthSizing)
            {
                double x = e.GetPosition(designer.canvas).X;
                // With right at 160, Width 120 and pointer X at 150, w becomes 110 and right
                // becomes 150.
                double w = this.Width + (x - right);
                if (w > 0)
                {
                    this.Width = w;
                    right = x;
                }
            }
        }
        /// <summary>
        /// Mirrors the rectNS hover behaviour for the width handle.
        /// </summary>
        private void rectEW_MouseEnter(object sender, MouseEventArgs e)
        {
            Rectangle rect = sender as Rectangle;
            if (rect != null)
            {
                rect.Opacity = 1;
            }
        }
        private void rectEW_MouseLeave(object sender, MouseEventArgs e)
        {
            Rectangle rect = sender as Rectangle;
            if (rect != null)
            {
                rect.Opacity = 0;
            }
        } 
        #endregion region

    }
}
