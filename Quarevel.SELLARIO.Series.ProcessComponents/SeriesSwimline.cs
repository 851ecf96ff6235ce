/*
 * Shows one role's lane of a business process as a WPF control. The steps stored for that process
 * and role become draggable SeriesWorkflowItem controls on a Canvas taken from the control
 * template, and connection lines starting in this role are drawn between step centres. Loading
 * relies on OnApplyTemplate having already supplied the canvas and the process context that
 * LoadSteps and DrawConnections read. Dragging moves a step by mouse deltas and redraws lines on
 * each move; releasing writes the whole-pixel position to the store and redraws from stored data.
 * Dropping a "workflowStep" payload creates and stores a new step, and right-clicking a line
 * deletes its connection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Process.Services;


namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesSwimline : SeriesControlBase
    {
        /// <summary>
        /// Direction flags: when false, AnimateX or AnimateY negate their target, and SetYPosition
        /// flips a borrowed X offset when the two flags differ.
        /// </summary>
        private bool _isRight = true; 
        private bool _isTop = true;

        /// <summary>
        /// Base animation length in milliseconds, scaled by CalculatePerformanceMultiply; for
        /// example 500 × 0.84 gives 420 ms.
        /// </summary>
        const double AnimationTime = 500;

        /// <summary>
        /// _oldPoint is the canvas position of the last mouse event, and each drag move shifts the
        /// step by the difference from it.
        /// </summary>
        Point _oldPoint;
        Point _newPoint;

        DateTime _startTime;
        DateTime _endTime;
        /// <summary>
        /// _movingTime feeds the animation duration through its Milliseconds component and the
        /// acceleration ratio through its Ticks.
        /// </summary>
        TimeSpan _movingTime;


        /// <summary>
        /// Both are looked up from the visual tree in OnApplyTemplate; ctx supplies the principal
        /// GUID, the connection list and the SelectedProcess used for refreshing.
        /// </summary>
        SeriesProcessContext ctx;
        SeriesProcessDesigner designer;


        #region (*) Properties




        MBSv6Role _Role;
        /// <summary>
        /// Role whose lane this is; steps are loaded and connections filtered by its GUID, and the
        /// constructor reads its Title, so it must not be null there.
        /// </summary>
        public MBSv6Role Role
        {
            get
            {
                return _Role;
            }
            set
            {
                _Role = value;
            }
        }


        MBSv6BusinessProcess _Process;
        /// <summary>
        /// Process whose items are shown; LoadSteps does nothing while it is null, but
        /// DrawConnections(false) and OnDrop read its GUIDs directly.
        /// </summary>
        public MBSv6BusinessProcess Process
        {
            get
            {
                return _Process;
            }
            set
            {
                _Process = value;
            }
        }







        /// <summary>
        /// Dependency property so the template can bind the lane caption; it holds an empty string
        /// until the constructor copies the role title.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
        DependencyProperty.Register("Title", typeof(string), typeof(SeriesSwimline), new UIPropertyMetadata(""));
        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }



        /// <summary>
        /// Canvas part named "canvas" in the control template, filled in by OnApplyTemplate; it
        /// holds both the step controls and the connection lines.
        /// </summary>
        public static readonly DependencyProperty canvasProperty =
        DependencyProperty.Register("canvas", typeof(System.Windows.Controls.Canvas), typeof(SeriesSwimline), new UIPropertyMetadata(null));
        public System.Windows.Controls.Canvas canvas
        {
            get { return (System.Windows.Controls.Canvas)GetValue(canvasProperty); }
            set { SetValue(canvasProperty, value); }
        }




        #endregion


        /// <summary>
        /// Items cached by DrawConnections(false) for the whole process, not only this role, so a
        /// connection can find both ends; DrawConnections(true) reuses this cache, which is null
        /// until a false call has run.
        /// </summary>
        List<MBSv6ProcessItem> steps;


        #region (*) Constructor

        /// <summary>
        /// Step loading waits for Loaded so that the template parts exist; AllowDrop enables drag
        /// events here, while the Drop handler itself is attached to the canvas in OnApplyTemplate.
        /// </summary>
        public SeriesSwimline(MBSv6Role _Role, MBSv6BusinessProcess _Process)
        {

            Role = _Role;
            Title = Role.Title;

            Process = _Process;

            this.Loaded += new RoutedEventHandler(OnLoaded);


            // DragDrop suff
            this.AllowDrop = true;
            this.DragEnter += new DragEventHandler(OnDragEnter);
        }



        /// <summary>
        /// Points the default style key at this type so the theme style and its template, which
        /// must contain the "canvas" part, are applied.
        /// </summary>
        static SeriesSwimline()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesSwimline),
                    new FrameworkPropertyMetadata(typeof(SeriesSwimline)));


        }

        #endregion







        /// <summary>
        /// Steps are added first, then lines are drawn with a store reload, which also fills the
        /// steps cache that later dynamic redraws depend on.
        /// </summary>
        void OnLoaded(object sender, RoutedEventArgs e)
        {     
            this.LoadSteps();
            this.DrawConnections(false);

        }






        /// <summary>
        /// Rebuilds connection lines in two passes: it removes lines tagged with a connection, then
        /// adds one line for each connection whose StartRoleGUID is this role and whose two ends
        /// are both found in steps. A connection with a missing end is skipped.
        /// </summary>
        public void DrawConnections(bool DrawDynamic)
        {
            // Remove old lines
            for (int i = canvas.Children.Count - 1; i >= 0; i--)
            {
                // Iterating from the end keeps the remaining indices valid while children are
                // removed.
                System.Windows.UIElement el = canvas.Children[i];
                if (el.GetType() == typeof(System.Windows.Shapes.Line)) // Remove only lines from the canvas but not shapes
                {
                    System.Windows.Shapes.Line line = el as System.Windows.Shapes.Line;
                    if (line != null)
                    {
                        try
                        {
                            // A line with a null Tag throws here and the empty catch leaves it in
                            // place, so only lines tagged with a connection are removed.
                            if (line.Tag.GetType() == typeof(MBSv6Connection))
                            {
                                canvas.Children.Remove(el);
                            }
                        }
                        catch 
                        {
                        
                        }
                    }
                }                
            }            



            if (DrawDynamic == false) // Reload the steps from the store
            {
                this.steps = MBSv6ProcessItem.GetAllItems(this.Process.MandantGUID, this.Process.GUID).ToList();
            }



            // Draw new lines
            foreach (MBSv6Connection conn in from item in ctx.ConnectionItems.Cast<MBSv6Connection>() where item.StartRoleGUID == this.Role.GUID select item)
            {
                // Endpoints come from the stored Left, Top, Width and Height of the cached items,
                // not from the controls on screen.
                MBSv6ProcessItem leftItem = this.steps.Where(item => item.GUID == conn.LeftGUID).FirstOrDefault();
                MBSv6ProcessItem rightItem = this.steps.Where(item => item.GUID == conn.RightGUID).FirstOrDefault();
                if (leftItem != null && rightItem != null)
                {

                    System.Windows.Shapes.Line l = new System.Windows.Shapes.Line();
                    // Right button down marks the line; right button up deletes its connection.
                    l.MouseRightButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.OnLineDelete);
                    l.MouseRightButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnLinePreDelete);

                    l.MouseEnter += new System.Windows.Input.MouseEventHandler(this.OnLineEnter);
                    l.MouseLeave += new System.Windows.Input.MouseEventHandler(this.OnLineLeave);

                    l.Stroke = System.Windows.Media.Brushes.White;
                    l.StrokeThickness = 1;
                    l.SnapsToDevicePixels = true;
                    l.Tag = conn;

                    // Each end sits at an item's centre: Left 100 with Width 80 gives X1 = 140.
                    l.X1 = leftItem.Left + leftItem.Width / 2;
                    l.Y1 = leftItem.Top + leftItem.Height / 2;
                    l.X2 = rightItem.Left + rightItem.Width / 2;
                    l.Y2 = rightItem.Top + rightItem.Height / 2;


                    // Z-index 4999 keeps lines beneath the steps, which use 99999.
                    System.Windows.Controls.Panel.SetZIndex(l, 4999);
                    canvas.Children.Add(l);
                }
            }

        }




        /// <summary>
        /// Colours the pressed line dark red as feedback before OnLineDelete runs on button
        /// release.
        /// </summary>
        void OnLinePreDelete(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {


            System.Windows.Shapes.Line line = sender as System.Windows.Shapes.Line;
            if (line != null)
            {
                if (line.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = line.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        line.Stroke = System.Windows.Media.Brushes.DarkRed;
                    }
                }

            }


        }


        /// <summary>
        /// Restores the colour, deletes the connection from the store by its GUID and mandant, then
        /// reassigns SelectedProcess so the context rebuilds the view; the line object is not
        /// removed by this handler.
        /// </summary>
        void OnLineDelete(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {


            System.Windows.Shapes.Line line = sender as System.Windows.Shapes.Line;
            if (line != null)
            {
                if (line.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = line.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        line.Stroke = System.Windows.Media.Brushes.White;
                        MBSv6Connection.DeleteItem(conn.GUID, conn.MandantGUID);
                        ctx.SelectedProcess = ctx.SelectedProcess; // Update canvas

                    }
                }

            }


        }




        /// <summary>
        /// Hover highlight: thickness 5 while the pointer is over a connection line, set back to 1
        /// by OnLineLeave.
        /// </summary>
        void OnLineEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {


            System.Windows.Shapes.Line line = sender as System.Windows.Shapes.Line;
            if (line != null)
            {
                if (line.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = line.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        line.StrokeThickness = 5; 
                    }
                }

            }


        }



        void OnLineLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {


            System.Windows.Shapes.Line line = sender as System.Windows.Shapes.Line;
            if (line != null)
            {
                if (line.Tag.GetType() == typeof(MBSv6Connection))
                {
                    MBSv6Connection conn = line.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        line.StrokeThickness = 1;
                    }
                }

            }


        }









        #region (*) LoadSteps


        // The Steps of the process it self
        public void LoadSteps()
        {
            // Nothing is loaded unless Process and Role are both set; ctx and canvas must already
            // have been assigned by OnApplyTemplate.
            if (this.Process != null)
            {
                if (this.Role != null)
                {
                    // Items are queried by the context's principal GUID plus process and role, so
                    // only this lane's steps appear; controls are added without clearing the
                    // canvas, so each call adds another set.
                    foreach (MBSv6ProcessItem item in MBSv6ProcessItem.GetAllItems(this.ctx.PrincipalGUID.Value, this.Process.GUID, this.Role.GUID))
                    {
                        SeriesWorkflowItem step = new SeriesWorkflowItem();
                        step.Step = item;

                        step.Width = item.Width;
                        step.Height = item.Height;


                        // These are the same drag handlers that OnDrop attaches, so loaded and
                        // dropped steps move alike.
                        step.MouseDown += this.FeMouseDown;
                        step.MouseMove += this.FeMouseMove;
                        step.MouseUp += this.FeMouseUp;






                        Canvas.SetTop(step, item.Top);
                        Canvas.SetLeft(step, item.Left);

                        System.Windows.Controls.Panel.SetZIndex(step, 99999);


                        canvas.Children.Add(step);
                    }

                }

            }
        }

        #endregion




        void OnProcessItemChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }


        /// <summary>
        /// Accepts only the "workflowStep" format; the new control's top-left corner goes at the
        /// drop point, truncated to whole pixels for the stored item, so (123.7, 45.2) becomes Left
        /// 123, Top 45.
        /// </summary>
        void OnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("workflowStep"))
            {

                // Grab Informations an create new object
                MBSv6ProcessItem processItem = e.Data.GetData("workflowStep") as MBSv6ProcessItem;
                SeriesWorkflowItem item = new SeriesWorkflowItem();
                // Step is the dropped object itself, so the Top and Left assignments below change
                // that object too.
                item.Step = processItem;
                Point dropPosition = e.GetPosition(canvas);
                Canvas.SetTop(item, dropPosition.Y);
                Canvas.SetLeft(item, dropPosition.X);
                item.MouseDown += this.FeMouseDown;
                item.MouseMove += this.FeMouseMove;
                item.MouseUp += this.FeMouseUp;

                item.Width = processItem.Width;
                item.Height = processItem.Height;

                item.Step.Top = (int)dropPosition.Y;
                item.Step.Left = (int)dropPosition.X;



                // The stored item always gets 80 and 50 as its size, even though the control on
                // screen uses processItem.Width and processItem.Height.
                item.Step = MBSv6ProcessItem.CreateItem(processItem.Title, processItem.Description, Process.GUID, this.Role.GUID, this.Process.MandantGUID, null,
                 item.Step.ItemTypeValue, item.Step.Left, item.Step.Top, 80, 50, 1000) ?? item.Step;




                // If CreateItem returns null, the control keeps the dropped object as its Step; no
                // lines are redrawn here.
                canvas.Children.Add(item);
            }

        }





        void OnDragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("workflowStep") &&
                sender == e.Source)
            {
            }
        }


        #region Offset Movement

        /// <summary>
        /// Capturing the mouse keeps move and up events going to this step even when the pointer
        /// leaves it during a fast drag; both points start at the press position, so the first move
        /// delta is measured from there.
        /// </summary>
        void FeMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Two points to calculate distance and movement
            FrameworkElement tmp = sender as FrameworkElement;

            tmp.CaptureMouse();
            _newPoint = e.GetPosition(canvas);
            _oldPoint = e.GetPosition(canvas);
        }


        /// <summary>
        /// Moves the captured step by the distance since the last event: old (100, 50) and current
        /// (110, 47) shift Left by +10 and Top by -3. _oldPoint is updated and lines are redrawn on
        /// every move, whether or not a drag is under way.
        /// </summary>
        void FeMouseMove(object sender, MouseEventArgs e)
        {
            // Fetch current position
            Point currentPos = e.GetPosition(canvas);

            // Moving?
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                FrameworkElement fe = sender as FrameworkElement;
                if (fe.IsMouseCaptured)
                {
                    System.Windows.Controls.Panel.SetZIndex(fe, 99999);
                    // Reposition Side
                    Canvas.SetLeft(fe, Canvas.GetLeft(fe) + (currentPos.X - _oldPoint.X));
                    Canvas.SetTop(fe, Canvas.GetTop(fe) + (currentPos.Y - _oldPoint.Y));
                }
            }

            // Remember old position
            _oldPoint = currentPos;
            this.DrawConnections(true); // Draw moving lines

        }

        #endregion

        #region Animations

        /// <summary>
        /// Releases capture, copies the step's Canvas position into its item as whole pixels, saves
        /// it with UpdateItem and redraws with a store reload so the lines use the saved position.
        /// This runs for any mouse button.
        /// </summary>
        void FeMouseUp(object sender, MouseButtonEventArgs e)
        {
            TransformGroup group = new TransformGroup();
            FrameworkElement fe = sender as FrameworkElement;

            /* INSTEAD OF ANIMATION */
            if (fe != null)
            {
                fe.ReleaseMouseCapture();
                System.Windows.Controls.Panel.SetZIndex(fe, 99999);

                SeriesWorkflowItem step = fe as SeriesWorkflowItem;
                if (step != null)
                {
                    step.Step.Left = (int)Canvas.GetLeft(step);
                    step.Step.Top = (int)Canvas.GetTop(step);
                    MBSv6ProcessItem.UpdateItem(step.Step);

                    DrawConnections(false);                    
                }


                /* INSTEAD OF ANIMATION */
            }
        }


      
        #region OnComplete

        /// <summary>
        /// X is folded first, which reduces a two-transform group to one, so SetYPosition then
        /// handles the transform that remains.
        /// </summary>
        void OnDaCompleted(object sender, EventArgs e)
        {
            SetXPosition();
            SetYPosition();

        }

        #endregion


        #endregion


        #region (*) OnApplyTemplate

        /// <summary>
        /// Resolves the context, the "canvas" template part and the designer; any exception is
        /// swallowed, so after a failure these fields can stay null. The Drop handler is attached
        /// to the canvas, not to this control.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                ISeriesPageLayout pl = SeriesHelper.TryFindIPageLayout(this);

                ctx = pl.Context as SeriesProcessContext;
                this.canvas = this.Template.FindName("canvas", this) as System.Windows.Controls.Canvas;
                if (this.canvas != null)
                {
                    this.canvas.Background = SeriesColors.GlobalBackground;
                    this.canvas.Drop += new DragEventHandler(OnDrop);
                }

                this.designer = SeriesHelper.TryFindParent<SeriesProcessDesigner>(this);

            }



            catch { }


            
        }

        #endregion




        #region (*) Animations


        #region Calculation

        /// <summary>
        /// x performance => static than it takes longer to complete the animation
        /// </summary>
        /// <param name="performance"></param>
        /// <returns></returns>
        private double CalculatePerformanceMultiply(double performance)
        {
            // Scales performance/100 by a factor that shrinks in steps: 50 gives 0.4, 120 gives
            // 0.84, 180 gives 1.08 and 300 gives 1.65. The final return 1 is reached only for NaN,
            // where every comparison is false.
            double count = performance / 100;
            if (count < 1)
            {
                return count * 0.8;
            }
            else if (count < 1.5)
            {
                return count * 0.7;
            }
            else if (count >= 1.5 && count < 2)
            {
                return count * 0.6;
            }
            else if (count >= 2)
            {
                return count * 0.55;
            }
            return 1;
        }



        /// <summary>
        /// x pixels to go in x seconds
        /// </summary>
        /// <param name="distance"></param>
        /// <returns></returns>
        private double CalculateDistanceMultiply(double distance)
        {
            // Returns a divisor chosen by distance band: below 25 gives 4, below 50 gives 3, below
            // 100 gives 2, otherwise 1, and negative distances fall into the first band. A
            // distance of 60 becomes a 30-pixel target.
            if (distance < 25)
            {
                return 4;
            }
            else if (distance < 50)
            {
                return 3;
            }
            else if (distance < 100)
            {
                return 2;
            }
            else if (distance < 250)
            {
                return 1;
            }
            return 1;

        }

        #endregion



        #region Animate

        private void AnimateX(double distanceX, TransformGroup group, FrameworkElement fe)
        {
            // Acceleration is the distance divided by the ticks of _movingTime, and deceleration
            // takes the rest, so the two ratios sum to 1.
            double acceleration = distanceX / _movingTime.Ticks;

            QuinticEase ease = new QuinticEase();
            ease.EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut;
            // With _movingTime.Milliseconds at 120 this gives 500 × 0.84 = 420 ms; Milliseconds is
            // the TimeSpan's millisecond component, not its total.
            Duration duration = new Duration(TimeSpan.FromMilliseconds(AnimationTime * CalculatePerformanceMultiply(_movingTime.Milliseconds)));
            double target = distanceX / CalculateDistanceMultiply(distanceX);

            // When _isRight is false, the element moves left by the same amount.
            if (!_isRight) target = -(distanceX / CalculateDistanceMultiply(distanceX));
            DoubleAnimation animationX = new DoubleAnimation(0, target, duration);
            animationX.EasingFunction = ease;
            animationX.AccelerationRatio = acceleration;
            animationX.DecelerationRatio = 1 - acceleration;
            animationX.Completed += new EventHandler(OnDaCompleted);

            // Each call appends a new TranslateTransform to the group, so the group holds two
            // transforms when both axes animate, which is the layout SetXPosition and SetYPosition
            // read.
            TranslateTransform translate = new TranslateTransform();
            group.Children.Add(translate);

            fe.RenderTransform = group;


            translate.BeginAnimation(TranslateTransform.XProperty, animationX);
        }



        /// <summary>
        /// Uses the same scheme as AnimateX on the Y axis, with _isTop choosing the sign.
        /// </summary>
        private void AnimateY(double distanceY, TransformGroup group, FrameworkElement fe)
        {
            double acceleration = distanceY / _movingTime.Ticks;

            QuinticEase ease = new QuinticEase();
            ease.EasingMode = System.Windows.Media.Animation.EasingMode.EaseOut;
            Duration duration = new Duration(TimeSpan.FromMilliseconds(AnimationTime * CalculatePerformanceMultiply(_movingTime.Milliseconds)));
            double target = distanceY / CalculateDistanceMultiply(distanceY);

            if (!_isTop) target = -(distanceY / CalculateDistanceMultiply(distanceY));
            DoubleAnimation animationX = new DoubleAnimation(0, target, duration);
            animationX.EasingFunction = ease;
            animationX.AccelerationRatio = acceleration;
            animationX.DecelerationRatio = 1 - acceleration;
            animationX.Completed += new EventHandler(OnDaCompleted);

            TranslateTransform translate = new TranslateTransform();
            group.Children.Add(translate);

            fe.RenderTransform = group;

            translate.BeginAnimation(TranslateTransform.YProperty, animationX);
        }



        #endregion




        #region Sets
        /// <summary>
        /// For each canvas child with a TransformGroup, moves a horizontal translate offset into
        /// Canvas.Left and removes that transform, so the element stays where it appears; every
        /// child is cast to FrameworkElement by the loop.
        /// </summary>
        private void SetXPosition()
        {
            foreach (FrameworkElement fe in canvas.Children)
            {
                fe.SnapsToDevicePixels = true;
                TransformGroup group = fe.RenderTransform as TransformGroup;
                if (group != null)
                {
                    double left = Canvas.GetLeft(fe);


                    if (group.Children.Count == 1)
                    {

                        double leftNew = (group.Children[0] as TranslateTransform).X;
                        if (leftNew == 0)
                        {
                            // Was X = 0 and Y was not like it     
                            leftNew = (group.Children[0] as TranslateTransform).Y;
                            // Include Top
                        }


                        group.Children.Remove(group.Children[0]);
                        CheckPositionX(fe, left, leftNew);



                    }
                    else if (group.Children.Count == 2)
                    {

                        // With two transforms, the second one's X is used and that transform is
                        // removed; if its X is 0, the first one's X is used and the first is
                        // removed instead.
                        double leftNew = (group.Children[1] as TranslateTransform).X;
                        if (leftNew == 0)
                        {
                            // Was X=0 and Y was not like it     
                            leftNew = (group.Children[0] as TranslateTransform).X;
                            group.Children.Remove(group.Children[0]);
                        }
                        else
                        {
                            group.Children.Remove(group.Children[1]);
                        }

                        CheckPositionX(fe, left, leftNew);


                    }
                }


            }
        }



        /// <summary>
        /// Folds the vertical offset into Canvas.Top. With one transform its Y is used, or its X
        /// when Y is 0, negated when exactly one of _isTop and _isRight is false; with two, the
        /// second one's Y is used and that transform removed.
        /// </summary>
        private void SetYPosition()
        {
            foreach (FrameworkElement fe in canvas.Children)
            {
                fe.SnapsToDevicePixels = true;
                TransformGroup group = fe.RenderTransform as TransformGroup;
                if (group != null)
                {
                    double top = Canvas.GetTop(fe);
                    if (group.Children.Count == 1)
                    {

                        double topNew = (group.Children[0] as TranslateTransform).Y;
                        if (topNew == 0)
                        {
                            // Was X= 0 and Y was not like it     
                            topNew = (group.Children[0] as TranslateTransform).X;
                            if (!_isTop && _isRight)
                            {
                                topNew *= -1;
                            }
                            if (_isTop && !_isRight)
                            {
                                topNew *= -1;
                            }
                        }
                        group.Children.Remove(group.Children[0]);

                        CheckPositionY(fe, top, topNew);



                    }
                    else if (group.Children.Count == 2)
                    {

                        double topNew = (group.Children[1] as TranslateTransform).Y;
                        group.Children.Remove(group.Children[1]);

                        CheckPositionY(fe, top, topNew);

                    }
                }
            }
        }



        /// <summary>
        /// Rounds left plus offset and clamps it: below 0 becomes 0, and past the canvas width
        /// becomes width minus element width, so 700 + 150 on an 800-wide canvas with an 80-wide
        /// element gives 720. A result between 720 and 800 is kept as is.
        /// </summary>
        private void CheckPositionX(FrameworkElement fe, double left, double leftNew)
        {
            double finalLeft = Math.Round(left + leftNew, 0);
            if (finalLeft < 0)
            {
                finalLeft = 0;
            }
            if (finalLeft > canvas.ActualWidth)
            {
                finalLeft = canvas.ActualWidth - fe.Width;
            }
            Canvas.SetLeft(fe, finalLeft);
        }



        /// <summary>
        /// Applies the same rule to Top against ActualHeight and the element's Height: 400 + 90 on
        /// a canvas 450 high with a 50-high element gives 400.
        /// </summary>
        private void CheckPositionY(FrameworkElement fe, double top, double topNew)
        {
            double finalTop = Math.Round(top + topNew, 0);
            if (finalTop < 0)
            {
                finalTop = 0;
            }
            if (finalTop > canvas.ActualHeight)
            {
                finalTop = canvas.ActualHeight - fe.Height;
            }
            Canvas.SetTop(fe, finalTop);
        }
        #endregion


        #endregion








    }
}
