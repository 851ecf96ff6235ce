/*
 * Draws one business process as an editable diagram: stored process items become draggable
 * SeriesWorkflowItem controls on a template canvas, and stored connections become white lines
 * joining item centres. OnApplyTemplate must run first, because it finds the canvas and the
 * SeriesProcessContext that supplies ConnectionItems; the Loaded handler then adds the steps and
 * draws the lines. Dragging a step moves it by the mouse delta and redraws lines on each move;
 * releasing it saves the new position and redraws from storage. Right-clicking a line deletes its
 * connection, and dropping "workflowStep" data on the canvas creates and stores a new step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows.Controls;
using System.Windows.Shapes;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesPool : SeriesControlBase
    {
        private const double AnimationTime = 500.0;

        private Point _oldPoint;
        private Point _newPoint;
        private DateTime _startTime, _endTime;
        private TimeSpan _movingTime;

        SeriesProcessContext ctx;
        SeriesProcessDesigner designer;

        /// <summary>
        /// Set by the constructor and read whenever items are fetched or created for this pool.
        /// </summary>
        private MBSv6BusinessProcess _Process;
        public MBSv6BusinessProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        #region consti

        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(String), typeof(SeriesPool), new UIPropertyMetadata(""));
        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }


        /// <summary>
        /// Assigned from the template part named "canvas" in OnApplyTemplate; every drawing method
        /// uses it, so it stays null until the template is applied.
        /// </summary>
        public static readonly DependencyProperty canvasProperty = DependencyProperty.Register("canvas", typeof(Canvas), typeof(SeriesPool), new UIPropertyMetadata(null));
        public Canvas canvas
        {
            get { return (Canvas)GetValue(canvasProperty); }
            set { SetValue(canvasProperty, value); }
        }
 
        #endregion

        bool _isRight = true;
        bool _isTop = true;

        /// <summary>
        /// Cache of stored items used to place connection lines; only DrawConnections(false) fills
        /// it, and a dynamic redraw reuses whatever list was filled last.
        /// </summary>
        List<MBSv6ProcessItem> steps;

        /// <summary>
        /// The argument must not be null, because its Title is read at once. AllowDrop lets the
        /// pool take part in drag-and-drop, while the Drop handler itself is attached to the canvas
        /// in OnApplyTemplate.
        /// </summary>
        public SeriesPool(MBSv6BusinessProcess _Process)
        {
            this.Title = _Process.Title;
            this.Process = _Process;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.AllowDrop = true;
            this.DragEnter += new DragEventHandler(OnDragEnter);
        }


        static SeriesPool()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesPool), new FrameworkPropertyMetadata(typeof(SeriesPool)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {

            // Steps are added before lines are drawn, and this non-dynamic draw also fills the
            // steps cache that later dynamic redraws rely on.
            LoadSteps();

            DrawConnections(false);


        }

        /// <summary>
        /// Clears previously drawn connection lines, then draws one line for each context
        /// connection whose two items are both found; DrawDynamic set to true skips the reload from
        /// storage.
        /// </summary>
        public void DrawConnections(bool DrawDynamic)
        {

            // Walks backwards so that removing a child does not shift the indexes still to be
            // visited. Only exact Line instances tagged with a connection are removed; a Line with
            // a null Tag throws inside the try and is kept.
            for (int i = this.canvas.Children.Count - 1; i >= 0; i--)
            {
                UIElement nextElement = this.canvas.Children[i];
                if (nextElement.GetType() == typeof(System.Windows.Shapes.Line))
                {
                    System.Windows.Shapes.Line l = nextElement as System.Windows.Shapes.Line;
                    if (l != null)
                    {
                        try
                        {
                            if (l.Tag.GetType() == typeof(MBSv6Connection))
                            {
                                this.canvas.Children.Remove(nextElement);
                            }
                        }
                        catch { }
                    }
                }
            }

            if (DrawDynamic == false)
            {
                // A non-dynamic call reloads item positions from storage, so the lines follow the
                // last saved layout.
                this.steps = new List<MBSv6ProcessItem>(MBSv6ProcessItem.GetAllItems(this.Process.MandantGUID, this.Process.GUID, null, null));
            }

            foreach (MBSv6Connection conn in this.ctx.ConnectionItems)
            {
                // A connection whose left or right GUID matches no item is skipped, so no line is
                // drawn for it.
                MBSv6ProcessItem left = this.steps.Where(item => item.GUID == conn.LeftGUID).FirstOrDefault();
                MBSv6ProcessItem right = this.steps.Where(item => item.GUID == conn.RightGUID).FirstOrDefault();
                if (left != null && right != null)
                {
                    System.Windows.Shapes.Line l = new System.Windows.Shapes.Line();

                    l.MouseRightButtonUp += new MouseButtonEventHandler(OnLineDelete);
                    l.MouseRightButtonDown += new MouseButtonEventHandler(OnLinePreDelete);
                    l.MouseEnter += new MouseEventHandler(OnLineEnter);
                    l.MouseLeave += new MouseEventHandler(OnLineLeave);


                    l.Stroke = System.Windows.Media.Brushes.White;
                    l.StrokeThickness = 1;
                    l.SnapsToDevicePixels = true;
                    l.Tag = conn;
                    // Each endpoint is the centre of an item's stored box; for example, Left 5 and
                    // Width 120 give X 65, and Top 5 and Height 70 give Y 40.
                    l.X1 = (Double)(left.Left + left.Width / 2);
                    l.Y1 = (Double)(left.Top + left.Height / 2);
                    l.X2 = (Double)(right.Left + right.Width / 2);
                    l.Y2 = (Double)(right.Top + right.Height / 2);

                    // Z-index 4999 keeps the lines beneath the steps, which use 99999.
                    Canvas.SetZIndex(l, 4999);
                    this.canvas.Children.Add(l);
                }
            }
               

        }

        /// <summary>
        /// The right-button press only tints the line; the delete happens on release, in
        /// OnLineDelete.
        /// </summary>
        private void OnLinePreDelete(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Shapes.Line l = (sender as System.Windows.Shapes.Line);
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.Stroke = System.Windows.Media.Brushes.DarkRed;
                    }
                }
            }
        }

        private void OnLineDelete(object sender, MouseButtonEventArgs e)
        {
            System.Windows.Shapes.Line l = (sender as System.Windows.Shapes.Line);
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.Stroke = System.Windows.Media.Brushes.White;
                        // This removes the stored connection, but the Line stays on the canvas;
                        // SelectedProcess is then assigned its own current value.
                        MBSv6Connection.DeleteItem(conn.GUID, conn.MandantGUID);
                        this.ctx.SelectedProcess = ctx.SelectedProcess;
                    }
                }
            }
        }

        private void OnLineEnter(object sender, MouseEventArgs e)
        {
            System.Windows.Shapes.Line l = (sender as System.Windows.Shapes.Line);
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        // The thicker stroke while hovered widens the line's hit area for the
                        // right-click; OnLineLeave restores it to 1.
                        l.StrokeThickness = 5;
                    }
                }
            }
        }

        private void OnLineLeave(object sender, MouseEventArgs e)
        {
            System.Windows.Shapes.Line l = (sender as System.Windows.Shapes.Line);
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.StrokeThickness = 1;
                    }
                }
            }
        }

        public void LoadSteps()
        {

            if (this.Process != null)
            {

                SeriesWorkflowItem step;
                // Each stored item becomes a control that is sized and placed from its stored
                // values and wired to the three drag handlers.
                foreach (MBSv6ProcessItem item in MBSv6ProcessItem.GetAllItems(this.Process.MandantGUID, this.Process.GUID, null, null))
                {
                    step = new SeriesWorkflowItem();
                    step.Step = item;
                    step.Width = item.Width;
                    step.Height = item.Height;

                    step.MouseDown += FeMouseDown;
                    step.MouseMove += FeMouseMove;
                    step.MouseUp += FeMouseUp;

                    Canvas.SetTop(step, item.Top);
                    Canvas.SetLeft(step, item.Left);
                    Canvas.SetZIndex(step, 99999);

                    this.canvas.Children.Add(step);
                }

            }
        }

        private void OnProcessItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedProcess")
            {

            }
        }


        private void OnDrop(object sender, DragEventArgs e)
        {
            // Only data in the "workflowStep" format is handled; any other drop on the canvas does
            // nothing.
            if (e.Data.GetDataPresent("workflowStep"))
            {

                MBSv6ProcessItem stepItem = e.Data.GetData("workflowStep") as MBSv6ProcessItem;
                SeriesWorkflowItem step = new SeriesWorkflowItem();
                step.Step = stepItem;
                Point dropPosition = e.GetPosition(this.canvas);
                Canvas.SetTop(step, dropPosition.Y);
                Canvas.SetLeft(step, dropPosition.X);

                step.MouseDown += FeMouseDown;
                step.MouseMove += FeMouseMove;
                step.MouseUp += FeMouseUp;

                step.Width = stepItem.Width;
                step.Height = stepItem.Height;

                // The cast to int truncates the drop point, so (37.8, 12.4) is stored as Left 37,
                // Top 12, while the control itself sits at the unrounded point.
                step.Step.Top = (int)dropPosition.Y;
                step.Step.Left = (int)dropPosition.X;


                // If CreateItem returns null, the control keeps the dropped item as its Step and
                // is still added to the canvas.
                step.Step = MBSv6ProcessItem.CreateItem(stepItem.Title,
                    stepItem.Description,
                    this.Process.GUID,
                    null,
                    this.Process.MandantGUID,
                    null,
                    step.Step.ItemTypeValue,
                    step.Step.Left,
                    step.Step.Top,
                    (int)step.Width,
                    (int)step.Height,
                    1000,
                    null,
                    null) ?? step.Step;

                this.canvas.Children.Add(step);

            }
        }


        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("workflowStep") ||
                sender == e.Source)
            {
            }
        }

        /// <summary>
        /// Capturing the mouse keeps MouseMove and MouseUp going to this step even after the
        /// pointer leaves it; _oldPoint becomes the base for the first move delta.
        /// </summary>
        private void FeMouseDown(object sender, MouseButtonEventArgs e)
        {
            FrameworkElement fe = sender as FrameworkElement;
            fe.CaptureMouse();
            _newPoint = e.GetPosition(this.canvas);
            _oldPoint = e.GetPosition(this.canvas);

        }

        private void FeMouseMove(object sender, MouseEventArgs e)
        {
            Point tempP = e.GetPosition(this.canvas);
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                FrameworkElement fe = sender as FrameworkElement;

                if (fe.IsMouseCaptured)
                {
                    Canvas.SetZIndex(fe, 99999);
                    // The step moves by the change since the previous event; going from (100,50)
                    // to (110,48) shifts it 10 right and 2 up.
                    Canvas.SetLeft(fe, Canvas.GetLeft(fe) + (tempP.X - _oldPoint.X));
                    Canvas.SetTop(fe, Canvas.GetTop(fe) + (tempP.Y - _oldPoint.Y));
                }
            }

            // _oldPoint is updated on every move, pressed or not, so each delta is incremental;
            // the dynamic redraw also runs on every move and uses the cached steps.
            _oldPoint = tempP;
            DrawConnections(true);
        }

        private void FeMouseUp(object sender, MouseButtonEventArgs e)
        {

            TransformGroup tfg = new TransformGroup();
            FrameworkElement fe = sender as FrameworkElement;
            if (fe != null)
            {
                fe.ReleaseMouseCapture();
                Canvas.SetZIndex(fe, 99999);
                SeriesWorkflowItem step = fe as SeriesWorkflowItem;
                if (step != null)
                {
                    // The canvas position is truncated to whole units before saving, and the lines
                    // are then redrawn from the freshly saved positions.
                    step.Step.Left = (int)Canvas.GetLeft(step);
                    step.Step.Top = (int)Canvas.GetTop(step);

                    MBSv6ProcessItem.UpdateItem(step.Step);
                    DrawConnections(false);
                }
            }
        }

       


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            try
            {
                // Any failure here, such as no page layout being found, is swallowed, leaving ctx,
                // canvas or designer as they were.
                ISeriesPageLayout layout = SeriesHelper.TryFindIPageLayout(this);
                ctx = layout.Context as SeriesProcessContext;
                this.canvas = this.Template.FindName("canvas", this) as Canvas;
                if (this.canvas != null)
                {
                    // The Drop handler is attached to the template canvas, so drops are handled
                    // only when that part exists.
                    this.canvas.Background = SeriesColors.GlobalBackground;
                    this.canvas.Drop += new DragEventHandler(OnDrop);
                }

                this.designer = SeriesHelper.TryFindParent<SeriesProcessDesigner>(this);
            }
            catch { }
        }
    }
}
