/*
 * Turns a ListView into a drag-to-scroll list with momentum. While the left button is held inside
 * the control, mouse moves shift the templated scroll viewer by the pointer's pixel distance from
 * the drag origin. On release, the recent drag speed decides whether a fling animation starts. The
 * fling animates two private offset properties on this control through a Storyboard that finds the
 * control by a name registered in its own NameScope, and their change callbacks pass each frame to
 * the scroll viewer. A press during a fling stops it and keeps the current position, while every
 * ScrollChanged recomputes per-axis page totals and current pages into read-only properties.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOListView : ListView 
    {
        public SELLARIOListView()
        {
            // Gives the control its own name scope; the fling storyboard finds its target by a
            // name registered here, so Begin, Pause and GetCurrentState resolve against this
            // control.
            NameScope.SetNameScope(this, scope);
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        #region HasHeader Property

        /// <summary>
        /// Identifies the <see cref="HasHeader"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HasHeaderProperty =
            DependencyProperty.Register("HasHeader", typeof(bool), typeof(SELLARIOListView));

        /// <summary>
        /// Gets or sets whether the list has header.
        /// </summary>
        /// <value>True if the list has header, false otherwise.</value>
        public bool HasHeader
        {
            get
            {
                return (bool)GetValue(HasHeaderProperty);
            }
            set
            {
                SetValue(HasHeaderProperty, value);
            }
        }

        #endregion

        #region Internal ScrollViewer

        /// <summary>
        /// Cache for the template's scroll viewer, filled by the getter below on its first
        /// successful lookup.
        /// </summary>
        private SELLARIOScrollViewer _internalScroller;
        
        /// <summary>
        /// Gets or sets internal scrollviewer of the list. 
        /// </summary>
        /// <value>SELLARIOScrollViewer</value>
        public SELLARIOScrollViewer InternalScrollViewer
        {
            // Looks up the part named _internalScrollViewer in the applied template and caches it;
            // while the lookup yields null it is retried on each access, so every caller in this
            // class checks for null first.
            get
            {
                if (_internalScroller == null)
                {
                    _internalScroller = Template.FindName("_internalScrollViewer", this) as SELLARIOScrollViewer;
                }

                return _internalScroller;
            }
            set
            {
                SetValue(InternalScrollViewerProperty, value);
            }
        }

        public static readonly DependencyProperty InternalScrollViewerProperty =
        DependencyProperty.Register("InternalScrollViewer", typeof(SELLARIOScrollViewer), typeof(SELLARIOListView));
        #endregion

        #region vertical was scrolled total page
        /// <summary>
        /// Read-only vertical page count; only this class can write it through the key, and it is
        /// refreshed on each ScrollChanged of the internal scroll viewer.
        /// </summary>
        internal static readonly DependencyPropertyKey VerticalTotalPageKey =
        DependencyProperty.RegisterReadOnly("VerticalTotalPage", typeof(int), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty VerticalTotalPageProperty = VerticalTotalPageKey.DependencyProperty;

        public int VerticalTotalPage
        {
            get { return (int)GetValue(VerticalTotalPageProperty); }
            private set { SetValue(VerticalTotalPageKey, value); }
        }
        #endregion

        #region vertical was scrolled current page
        /// <summary>
        /// 1-based vertical page as computed by GetCurrentPage; 0 until the first ScrollChanged,
        /// and 0 when the division overflows.
        /// </summary>
        internal static readonly DependencyPropertyKey VerticalCurrentPageKey =
        DependencyProperty.RegisterReadOnly("VerticalCurrentPage", typeof(int), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty VerticalCurrentPageProperty = VerticalCurrentPageKey.DependencyProperty;

        public int VerticalCurrentPage
        {
            get { return (int)GetValue(VerticalCurrentPageProperty); }
            private set { SetValue(VerticalCurrentPageKey, value); }
        }
        #endregion

        #region horizontal was scrolled total page
        /// <summary>
        /// Horizontal counterpart of VerticalTotalPage, computed from ExtentWidth and
        /// ViewportWidth.
        /// </summary>
        internal static readonly DependencyPropertyKey HorizontalTotalPageKey =
        DependencyProperty.RegisterReadOnly("HorizontalTotalPage", typeof(int), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty HorizontalTotalPageProperty = HorizontalTotalPageKey.DependencyProperty;

        public int HorizontalTotalPage
        {
            get { return (int)GetValue(HorizontalTotalPageProperty); }
            private set { SetValue(HorizontalTotalPageKey, value); }
        }
        #endregion

        #region horizontal was scrolled current page
        /// <summary>
        /// Horizontal counterpart of VerticalCurrentPage, computed from HorizontalOffset and
        /// ViewportWidth.
        /// </summary>
        internal static readonly DependencyPropertyKey HorizontalCurrentPageKey =
        DependencyProperty.RegisterReadOnly("HorizontalCurrentPage", typeof(int), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(0));

        public static readonly DependencyProperty HorizontalCurrentPageProperty = HorizontalCurrentPageKey.DependencyProperty;

        public int HorizontalCurrentPage
        {
            get { return (int)GetValue(HorizontalCurrentPageProperty); }
            private set { SetValue(HorizontalCurrentPageKey, value); }
        }
        #endregion

        #region scroll viewer offsets (animation targets)
        /// <summary>
        /// Animation target for the horizontal fling; its change callback copies each in-range
        /// value to the scroll viewer. Its base value is the double default 0, which matters when
        /// the animation is removed in OnPreviewMouseDown.
        /// </summary>
        internal static readonly DependencyProperty ScrollViewerHorizontalOffsetProperty =
        DependencyProperty.Register("ScrollViewerHorizontalOffset", typeof(double), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(HorizontalOffsetChanged)));

        /// <summary>
        /// Vertical twin of the property above, passed on by VerticalOffsetChanged.
        /// </summary>
        internal static readonly DependencyProperty ScrollViewerVerticalOffsetProperty =
        DependencyProperty.Register("ScrollViewerVerticalOffset", typeof(double), typeof(SELLARIOListView),
            new FrameworkPropertyMetadata(new PropertyChangedCallback(VerticalOffsetChanged)));
        #endregion

        #region ItemTemplateType Property
        public static readonly DependencyProperty ItemTemplateTypeProperty =
        DependencyProperty.Register("ItemTemplateType", typeof(SELLARIOListViewItemTemplateType), typeof(SELLARIOListView));

        public SELLARIOListViewItemTemplateType ItemTemplateType
        {
            get { return (SELLARIOListViewItemTemplateType)GetValue(ItemTemplateTypeProperty); }
            set { SetValue(ItemTemplateTypeProperty, value); }
        }
        #endregion

        /// <summary>
        /// Fling thresholds in device-independent pixels per second, measured from the drag
        /// samples: above HIGHSPEEDLEVEL the list glides to the end of its range, above
        /// LOWSPEEDLEVEL it coasts a short way, and at or below 500 no fling starts.
        /// </summary>
        private const double LOWSPEEDLEVEL = 500; 
        private const double HIGHSPEEDLEVEL = 2000;
        /// <summary>
        /// SCROLLDURATION is both the coast time in seconds and the deceleration ratio for
        /// low-speed flings; SCROLLFACTOR turns speed into coast distance, so 1000 px/s coasts 1 *
        /// 1000 * 0.3 = 300 px.
        /// </summary>
        private const double SCROLLDURATION = 1;
        private const double SCROLLFACTOR = 0.3; 
        /// <summary>
        /// Name under which this control is registered in its own name scope so the storyboard's
        /// animations can target it.
        /// </summary>
        private const string ScrollLvName = "myDraggableListView";

        /// <summary>
        /// Scroll offsets at the drag origin; each move scrolls to these plus the pointer's
        /// displacement from mouseDownPoint.
        /// </summary>
        private Point initialOffset; 
        private Point mouseDownPoint; 
        /// <summary>
        /// Three timed pointer samples used to estimate release speed; a slot counts as empty while
        /// its time still equals mouseDownTime.
        /// </summary>
        private Point mouseMovePoint1; 
        private Point mouseMovePoint2; 
        private Point mouseMovePoint3; 
        private DateTime mouseDownTime; 
        private DateTime mouseMoveTime1; 
        private DateTime mouseMoveTime2; 
        private DateTime mouseMoveTime3; 
        private Point mouseCurrentPoint; 
        /// <summary>
        /// True from the first move of a drag until it ends; mouse up only considers a fling when
        /// this is set.
        /// </summary>
        private bool isScrolling; 
        /// <summary>
        /// The running fling, kept so a new press can pause and discard it; null when no fling is
        /// pending.
        /// </summary>
        private Storyboard storyboard; 

        private NameScope scope = new NameScope();
        private bool isMouseDoubleClick = false;

        static SELLARIOListView()
        {
            // The default style key points at this type, so the control takes its template from
            // the theme style for SELLARIOListView, including the named parts looked up above.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOListView), new FrameworkPropertyMetadata(typeof(SELLARIOListView)));
        }

        public override void OnApplyTemplate()
        {
            // Hiding both scroll bars leaves dragging as the pointer way to scroll, and
            // CanContentScroll false puts offsets in pixels rather than items, which the drag and
            // fling arithmetic assumes.
            base.OnApplyTemplate();
            if (InternalScrollViewer != null)
            {
                InternalScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden; 
                InternalScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden; 
                InternalScrollViewer.CanContentScroll = false; 
                InternalScrollViewer.ScrollChanged += new ScrollChangedEventHandler(listViewScrollViewer_ScrollChanged); 
            }
            // A header collection assigned before the template existed found no header grid;
            // assigning it again now pushes it into the newly created grid.
            if (_headerItemsCollection != null)
            {
                HeaderItemsCollection = _headerItemsCollection;
            }
        }

        /// <summary>
        /// A press stops any running fling before normal handling, so the list stays where it was
        /// when touched.
        /// </summary>
        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            if (InternalScrollViewer != null)
            {
                isMouseDoubleClick = (e.ClickCount > 1);
                // Clearing isScrolling makes the next move anchor a new drag at the current
                // pointer position and offsets.
                isScrolling = false; 
                if (storyboard != null)
                {
                    // The storyboard is only paused while its clock is active; a finished fling
                    // skips straight to removing the animations.
                    if (storyboard.GetCurrentState(this) == ClockState.Active)
                    {
                        storyboard.Pause(this); 
                    }
                    // The offsets must be read before the animations are removed, because removal
                    // changes them.
                    double HorizontalOffset = InternalScrollViewer.HorizontalOffset; 
                    double VerticalOffset = InternalScrollViewer.VerticalOffset; 
                    // Removing an animation makes its offset property fall back to its base value
                    // 0, whose callback scrolls the viewer to 0; scrolling back to the saved
                    // offset right after undoes that jump, axis by axis.
                    BeginAnimation(ScrollViewerHorizontalOffsetProperty, null); 
                    InternalScrollViewer.ScrollToHorizontalOffset(HorizontalOffset); 
                    BeginAnimation(ScrollViewerVerticalOffsetProperty, null); 
                    InternalScrollViewer.ScrollToVerticalOffset(VerticalOffset); 
                    // Dropping the reference tells the next press that no fling is pending.
                    storyboard = null; 
                }
            }
            base.OnPreviewMouseDown(e);
        }

        #region Drag List Item

        /// <summary>
        /// With the left button down and the pointer inside the control, the first move anchors the
        /// drag and later moves scroll by displacement; leaving the control bounds while pressed
        /// ends the drag without a fling.
        /// </summary>
        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed && InternalScrollViewer != null && IsMouseActualOver(e.GetPosition(this)))
                {
                    #region Drag List Item
                    mouseCurrentPoint = e.GetPosition(this); 
                    // Capture keeps move events arriving after the pointer leaves the control, so
                    // the out-of-bounds branch below can end the drag.
                    if (!IsMouseCaptured) CaptureMouse(); 
                    // First move of a drag: record origin offsets, point and time, seed all three
                    // speed samples with them, and pick a cursor by which axes have content larger
                    // than the viewport.
                    if (!isScrolling)
                    {
                        isScrolling = true; 
                        initialOffset.X = InternalScrollViewer.HorizontalOffset; 
                        initialOffset.Y = InternalScrollViewer.VerticalOffset; 
                        mouseDownPoint = mouseMovePoint1 = mouseMovePoint2 = mouseMovePoint3 = e.GetPosition(this); 
                        mouseDownTime = mouseMoveTime1 = mouseMoveTime2 = mouseMoveTime3 = DateTime.Now; 
                        if (InternalScrollViewer.ExtentWidth > InternalScrollViewer.ViewportWidth && InternalScrollViewer.ExtentHeight > InternalScrollViewer.ViewportHeight)
                            Cursor = Cursors.ScrollAll; 
                        else if (InternalScrollViewer.ExtentWidth > InternalScrollViewer.ViewportWidth)
                            Cursor = Cursors.ScrollWE; 
                        else if (InternalScrollViewer.ExtentHeight > InternalScrollViewer.ViewportHeight)
                            Cursor = Cursors.ScrollNS; 
                        else
                            Cursor = Cursors.Arrow; 
                    }
                    // diff is origin minus current, so moving the pointer up by 40 px gives diff.Y
                    // = 40 and the vertical offset grows by 40, carrying the content along with
                    // the pointer.
                    Point diff = new Point(mouseDownPoint.X - mouseCurrentPoint.X, 
                        mouseDownPoint.Y - mouseCurrentPoint.Y); // caculate moved point
                    // When an axis is already at its limit and the drag pushes past it, origin and
                    // samples are re-anchored here and nothing scrolls on this move; either axis
                    // meeting the test re-anchors both. Reversing direction then scrolls from the
                    // current spot at once. Example: at VerticalOffset 0, dragging down gives
                    // diff.Y < 0 and lands here.
                    if (InternalScrollViewer.ScrollableHeight > 0 && ((InternalScrollViewer.VerticalOffset == 0 && diff.Y < 0) || (InternalScrollViewer.VerticalOffset == InternalScrollViewer.ScrollableHeight && diff.Y > 0))
                        || InternalScrollViewer.ScrollableWidth > 0 && ((InternalScrollViewer.HorizontalOffset == 0 && diff.X < 0) || (InternalScrollViewer.HorizontalOffset == InternalScrollViewer.ScrollableWidth && diff.X > 0)))
                    { // if meet bounds
                        initialOffset.X = InternalScrollViewer.HorizontalOffset; 
                        initialOffset.Y = InternalScrollViewer.VerticalOffset; 
                        mouseDownPoint = mouseMovePoint1 = mouseMovePoint2 = mouseMovePoint3 = e.GetPosition(this); 
                        mouseDownTime = mouseMoveTime1 = mouseMoveTime2 = mouseMoveTime3 = DateTime.Now;
                    }
                    else
                    { // move
                        // Targets are absolute, computed from the origin offsets rather than added
                        // per move, so dropped move events do not build up error.
                        InternalScrollViewer.ScrollToHorizontalOffset(initialOffset.X + diff.X); 
                        InternalScrollViewer.ScrollToVerticalOffset(initialOffset.Y + diff.Y); 
                    }

                    // note mouse down/move speed
                    if (mouseMoveTime1 == mouseDownTime && mouseMoveTime2 == mouseDownTime && mouseMoveTime3 == mouseDownTime)
                    {
                        mouseMovePoint1 = mouseCurrentPoint; 
                        mouseMoveTime1 = DateTime.Now; 
                    }
                    else if (mouseMoveTime2 == mouseDownTime && mouseMoveTime3 == mouseDownTime)
                    {
                        mouseMovePoint2 = mouseCurrentPoint;
                        mouseMoveTime2 = DateTime.Now; 
                    }
                    else if (mouseMoveTime3 == mouseDownTime)
                    {
                        mouseMovePoint3 = mouseCurrentPoint; 
                        mouseMoveTime3 = DateTime.Now; 
                    }
                    else
                    {
                        // Sliding window: once full, the three slots always hold the three most
                        // recent samples.
                        mouseMovePoint1 = mouseMovePoint2; 
                        mouseMovePoint2 = mouseMovePoint3; 
                        mouseMovePoint3 = mouseCurrentPoint; 
                        mouseMoveTime1 = mouseMoveTime2; 
                        mouseMoveTime2 = mouseMoveTime3; 
                        mouseMoveTime3 = DateTime.Now; 
                    }
                    #endregion
                }
                else if (e.LeftButton == MouseButtonState.Pressed && InternalScrollViewer != null && !IsMouseActualOver(e.GetPosition(this)))
                {
                    #region can't move
                    Cursor = Cursors.Arrow; 
                    isScrolling = false; 
                    if (IsMouseCaptured) ReleaseMouseCapture(); 
                    #endregion
                }
            }
            catch (Exception)
            { }
            base.OnPreviewMouseMove(e);
        }

        protected override void OnPreviewMouseUp(MouseButtonEventArgs e)
        {
            // On release after a drag, estimates the release speed and starts a fling if it is
            // fast enough; otherwise the list stays where the drag left it.
            if (InternalScrollViewer != null && isScrolling)
            {
                Cursor = Cursors.Arrow; 
                isScrolling = false; 
                double mouseSpeed = 0; 
                double mouseSpeedXAxis = 0; 
                double mouseSpeedYAxis = 0; 
                double mouseSpeed1 = 0; 
                double mouseSpeed2 = 0; 
                #region Mouse Up
                // A fling needs all three speed slots filled, that is, at least three moves
                // stamped after the anchor time; shorter drags just stop.
                if (mouseMoveTime1 != mouseDownTime && mouseMoveTime2 != mouseDownTime && mouseMoveTime3 != mouseDownTime)
                { // smooth scroll
                    // speed1 covers the recent window from slot 1 to slot 3, and speed2 the whole
                    // drag from origin to slot 3; zero time or distance leaves a speed at 0.
                    // Example: slot 1 at (0,0) and slot 3 at (0,-120) 0.05 s later give 2400 px/s.
                    double moveSeconds = mouseMoveTime3.Subtract(mouseMoveTime1).TotalSeconds; 
                    double moveDistance = Math.Sqrt(Math.Pow(mouseMovePoint3.X - mouseMovePoint1.X, 2) + Math.Pow(mouseMovePoint3.Y - mouseMovePoint1.Y, 2)); 
                    if (moveSeconds != 0 && moveDistance != 0)
                    {
                        mouseSpeed1 = moveDistance / moveSeconds; 
                    }
                    moveSeconds = mouseMoveTime3.Subtract(mouseDownTime).TotalSeconds; 
                    moveDistance = Math.Sqrt(Math.Pow(mouseMovePoint3.X - mouseDownPoint.X, 2) + Math.Pow(mouseMovePoint3.Y - mouseDownPoint.Y, 2)); 
                    if (moveSeconds != 0 && moveDistance != 0)
                    {
                        mouseSpeed2 = moveDistance / moveSeconds; 
                    }

                    SELLARIOListViewSlidingDirection directionX; 
                    SELLARIOListViewSlidingDirection directionY; 
                    // The larger speed wins, and direction and per-axis speeds are taken over that
                    // same span. Direction names follow the offset: a pointer moving left gives
                    // Right, meaning the horizontal offset increases, and a pointer moving up
                    // gives Down.
                    if (mouseSpeed1 > mouseSpeed2)
                    {
                        mouseSpeed = mouseSpeed1; // speed
                        directionX = (mouseMovePoint3.X < mouseMovePoint1.X ? SELLARIOListViewSlidingDirection.Right : SELLARIOListViewSlidingDirection.Left); // direction
                        directionY = (mouseMovePoint3.Y < mouseMovePoint1.Y ? SELLARIOListViewSlidingDirection.Down : SELLARIOListViewSlidingDirection.Up); // direction
                        // Per-axis speeds are absolute values, and the sign comes from
                        // directionX/directionY. For example, a move of 0 to 300 px in Y over 0.2
                        // s gives 1500 px/s with direction Up.
                        mouseSpeedXAxis = Math.Abs(mouseMovePoint3.X - mouseMovePoint1.X) / mouseMoveTime3.Subtract(mouseMoveTime1).TotalSeconds; // speed of X Axis
                        mouseSpeedYAxis = Math.Abs(mouseMovePoint3.Y - mouseMovePoint1.Y) / mouseMoveTime3.Subtract(mouseMoveTime1).TotalSeconds; // speed of Y Axis
                    }
                    else
                    {
                        mouseSpeed = mouseSpeed2; // speed
                        directionX = (mouseMovePoint3.X < mouseDownPoint.X ? SELLARIOListViewSlidingDirection.Right : SELLARIOListViewSlidingDirection.Left); // direction
                        directionY = (mouseMovePoint3.Y < mouseDownPoint.Y ? SELLARIOListViewSlidingDirection.Down : SELLARIOListViewSlidingDirection.Up); // direction
                        mouseSpeedXAxis = Math.Abs(mouseMovePoint3.X - mouseDownPoint.X) / mouseMoveTime3.Subtract(mouseDownTime).TotalSeconds; // speed of X Axis
                        mouseSpeedYAxis = Math.Abs(mouseMovePoint3.Y - mouseDownPoint.Y) / mouseMoveTime3.Subtract(mouseDownTime).TotalSeconds; // speed of Y Axis
                    }

                    // Registers this control under ScrollLvName in the scope set in the
                    // constructor, so SetTargetName below resolves to it.
                    RegisterName(ScrollLvName, this); 

                    // High speed: each axis glides to the end of its range at its own speed, with
                    // timeScale as remaining distance over axis speed. Example: ScrollableHeight
                    // 2000, VerticalOffset 500, Down at 2500 px/s gives 1500 / 2500 = 0.6 s and To
                    // = 500 + 0.6 * 2500 = 2000, the bottom.
                    if (mouseSpeed > HIGHSPEEDLEVEL)
                    {
                        // High speed
                        double timeScaleX = 0; 
                        double timeScaleY = 0; 
                        // An axis with nothing to scroll or zero speed gets timeScale 0, so its To
                        // equals From and it does not move.
                        if (InternalScrollViewer.ScrollableWidth > 0 && mouseSpeedXAxis != 0)
                        {
                            if (directionX == SELLARIOListViewSlidingDirection.Right)
                            {
                                timeScaleX = (InternalScrollViewer.ScrollableWidth - InternalScrollViewer.HorizontalOffset) / mouseSpeedXAxis; 
                            }
                            else
                            {
                                timeScaleX = InternalScrollViewer.HorizontalOffset / mouseSpeedXAxis; 
                            }
                        }
                        else
                        {
                            timeScaleX = 0; 
                        }
                        if (InternalScrollViewer.ScrollableHeight > 0 && mouseSpeedYAxis != 0)
                        {
                            if (directionY == SELLARIOListViewSlidingDirection.Down)
                            {
                                timeScaleY = (InternalScrollViewer.ScrollableHeight - InternalScrollViewer.VerticalOffset) / mouseSpeedYAxis; 
                            }
                            else
                            {
                                timeScaleY = InternalScrollViewer.VerticalOffset / mouseSpeedYAxis; 
                            }
                        }
                        else
                        {
                            timeScaleY = 0; 
                        }

                        storyboard = new Storyboard(); 
                        DoubleAnimation horizontalScroll = new DoubleAnimation(); 
                        DoubleAnimation verticalScroll = new DoubleAnimation(); 
                        horizontalScroll.From = InternalScrollViewer.HorizontalOffset; 
                        verticalScroll.From = InternalScrollViewer.VerticalOffset; 
                        // The four branches differ only in sign per axis: Right and Down add to
                        // the offset, Left and Up subtract.
                        if (directionX == SELLARIOListViewSlidingDirection.Right && directionY == SELLARIOListViewSlidingDirection.Down)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset + timeScaleX * mouseSpeedXAxis; 
                            // Convert.ToInt32 rounds the seconds to a whole number, so 0.6 s runs
                            // for 1 s and anything under 0.5 s gives a zero-length animation that
                            // jumps straight to To.
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleX))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset + timeScaleY * mouseSpeedYAxis; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleY))); 
                        }
                        else if (directionX == SELLARIOListViewSlidingDirection.Right && directionY == SELLARIOListViewSlidingDirection.Up)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset + timeScaleX * mouseSpeedXAxis; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleX))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset - timeScaleY * mouseSpeedYAxis; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleY))); 
                        }
                        else if (directionX == SELLARIOListViewSlidingDirection.Left && directionY == SELLARIOListViewSlidingDirection.Down)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset - timeScaleX * mouseSpeedXAxis; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleX))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset + timeScaleY * mouseSpeedYAxis; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleY))); 
                        }
                        else
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset - timeScaleX * mouseSpeedXAxis; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleX))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset - timeScaleY * mouseSpeedYAxis; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(timeScaleY))); 
                        }
                        // Both animations target this control's offset properties; the change
                        // callbacks pass each frame to the scroll viewer.
                        Storyboard.SetTargetName(horizontalScroll, ScrollLvName); 
                        Storyboard.SetTargetProperty(horizontalScroll, new PropertyPath(ScrollViewerHorizontalOffsetProperty)); 
                        Storyboard.SetTargetName(verticalScroll, ScrollLvName); 
                        Storyboard.SetTargetProperty(verticalScroll, new PropertyPath(ScrollViewerVerticalOffsetProperty)); 
                        storyboard.Children.Add(horizontalScroll); 
                        storyboard.Children.Add(verticalScroll); 
                        // Beginning as controllable is what lets the next press query and pause
                        // this storyboard with this control as the containing object.
                        storyboard.Begin(this, true); 
                    }
                    else if (mouseSpeed > LOWSPEEDLEVEL)
                    {
                        // Low speed
                        storyboard = new Storyboard(); 
                        DoubleAnimation horizontalScroll = new DoubleAnimation(); 
                        DoubleAnimation verticalScroll = new DoubleAnimation(); 
                        horizontalScroll.From = InternalScrollViewer.HorizontalOffset; 
                        horizontalScroll.DecelerationRatio = SCROLLDURATION; 
                        verticalScroll.From = InternalScrollViewer.VerticalOffset; 
                        verticalScroll.DecelerationRatio = SCROLLDURATION; 
                        if (directionX == SELLARIOListViewSlidingDirection.Right && directionY == SELLARIOListViewSlidingDirection.Down)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset + SCROLLDURATION * mouseSpeedXAxis * SCROLLFACTOR; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset + SCROLLDURATION * mouseSpeedYAxis * SCROLLFACTOR; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                        }
                        else if (directionX == SELLARIOListViewSlidingDirection.Right && directionY == SELLARIOListViewSlidingDirection.Up)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset + SCROLLDURATION * mouseSpeedXAxis * SCROLLFACTOR; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset - SCROLLDURATION * mouseSpeedYAxis * SCROLLFACTOR; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                        }
                        else if (directionX == SELLARIOListViewSlidingDirection.Left && directionY == SELLARIOListViewSlidingDirection.Down)
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset - SCROLLDURATION * mouseSpeedXAxis * SCROLLFACTOR; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset + SCROLLDURATION * mouseSpeedYAxis * SCROLLFACTOR; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                        }
                        else
                        {
                            horizontalScroll.To = InternalScrollViewer.HorizontalOffset - SCROLLDURATION * mouseSpeedXAxis * SCROLLFACTOR; 
                            horizontalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                            verticalScroll.To = InternalScrollViewer.VerticalOffset - SCROLLDURATION * mouseSpeedYAxis * SCROLLFACTOR; 
                            verticalScroll.Duration = new Duration(new TimeSpan(0, 0, Convert.ToInt32(SCROLLDURATION))); 
                        }
                        Storyboard.SetTargetName(horizontalScroll, ScrollLvName); 
                        Storyboard.SetTargetProperty(horizontalScroll, new PropertyPath(ScrollViewerHorizontalOffsetProperty)); 
                        Storyboard.SetTargetName(verticalScroll, ScrollLvName); 
                        Storyboard.SetTargetProperty(verticalScroll, new PropertyPath(ScrollViewerVerticalOffsetProperty)); 
                        storyboard.Children.Add(horizontalScroll); 
                        storyboard.Children.Add(verticalScroll); 
                        storyboard.Begin(this, true); 
                    }
                } 
                #endregion
            }
            base.OnPreviewMouseUp(e);
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// 控件被加载时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Recomputes all four page values on each ScrollChanged of the internal scroll viewer,
        /// writing each only when it differs from the stored value.
        /// </summary>
        private void listViewScrollViewer_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            int total = GetTotalPage(Orientation.Vertical);
            if (VerticalTotalPage != total) VerticalTotalPage = total;

            int page = GetCurrentPage(Orientation.Vertical);
            if (VerticalCurrentPage != page) VerticalCurrentPage = page;

            total = GetTotalPage(Orientation.Horizontal);
            if (HorizontalTotalPage != total) HorizontalTotalPage = total;

            page = GetCurrentPage(Orientation.Horizontal);
            if (HorizontalCurrentPage != page) HorizontalCurrentPage = page;
        }

        /// <summary>
        /// 水平位置改変
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void HorizontalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Applies an animated horizontal offset only when it lies within 0 to ScrollableWidth;
            // out-of-range frames leave the scroll viewer where it was, so a fling that overshoots
            // stays at its last in-range frame.
            SELLARIOListView l = (SELLARIOListView)d;
            if (l.InternalScrollViewer != null)
            {
                if ((double)e.NewValue >= 0
                    && (double)e.NewValue <= l.InternalScrollViewer.ScrollableWidth)
                {
                    l.InternalScrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
                }
            }
        }

        /// <summary>
        /// 垂直位置改变
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void VerticalOffsetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Same range rule for the vertical axis, bounded by ScrollableHeight.
            SELLARIOListView l = (SELLARIOListView)d;
            if (l.InternalScrollViewer != null)
            {
                if ((double)e.NewValue >= 0
                    && (double)e.NewValue <= l.InternalScrollViewer.ScrollableHeight)
                {
                    l.InternalScrollViewer.ScrollToVerticalOffset((double)e.NewValue);
                }
            }
        }

        /// <summary>
        /// 計算型で使用 3つの関係から全部計算する　比較的ヘビーになる
        /// </summary>
        /// <param name="ot"></param>
        /// <returns></returns>
        private int GetTotalPage(Orientation ot)
        {
            // Total pages are extent over viewport plus 0.5, rounded. Example: ExtentHeight 1000,
            // ViewportHeight 300 gives 3.33 + 0.5 = 3.83, rounded to 4. A zero viewport yields
            // Infinity or NaN, which Convert.ToInt32 rejects with OverflowException, giving 0.
            if (ot == Orientation.Vertical)
            {
                int result;
                if (InternalScrollViewer != null)
                {
                    try
                    {
                        result = Convert.ToInt32(Math.Round(InternalScrollViewer.ExtentHeight / InternalScrollViewer.ViewportHeight + 0.5));
                    }
                    catch (OverflowException)
                    {
                        result = 0;
                    }
                }
                else
                    result = 0;

                return result;
            }
            else
            {
                int result;
                if (InternalScrollViewer != null)
                {
                    try
                    {
                        result = Convert.ToInt32(Math.Round((InternalScrollViewer.ExtentWidth / InternalScrollViewer.ViewportWidth) + 0.5));
                    }
                    catch (OverflowException)
                    {
                        result = 0;
                    }
                }
                else
                    result = 0;

                return result;
            }
        }

        /// <summary>
        /// 計算型で使用 3つの関係から全部計算する　比較的ヘビーになる
        /// </summary>
        /// <param name="ot"></param>
        /// <returns></returns>
        private int GetCurrentPage(Orientation ot)
        {
            // Current page is offset over viewport plus 0.5, rounded, plus 1. Example: offset 150,
            // viewport 300 gives 0.5 + 0.5 = 1, plus 1 = 2; offset 0 gives Math.Round(0.5) = 0
            // since midpoints round to even, plus 1 = 1. A zero viewport falls to 0 as in
            // GetTotalPage.
            if (ot == Orientation.Vertical)
            {
                int result;
                if (InternalScrollViewer != null)
                {
                    try
                    {
                        result = Convert.ToInt32(Math.Round((InternalScrollViewer.VerticalOffset / InternalScrollViewer.ViewportHeight) + 0.5) + 1);
                    }
                    catch (OverflowException)
                    {
                        result = 0;
                    }
                }
                else
                    result = 0;

                return result;
            }
            else
            {
                int result;
                if (InternalScrollViewer != null)
                {
                    try
                    {
                        result = Convert.ToInt32(Math.Round((InternalScrollViewer.HorizontalOffset / InternalScrollViewer.ViewportWidth) + 0.5) + 1);
                    }
                    catch (OverflowException)
                    {
                        result = 0;
                    }
                }
                else
                    result = 0;

                return result;
            }
        }

        /// <summary>
        /// 取得可视化方块
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="element"></param>
        /// <returns></returns>
        private T GetVisualChild<T>(DependencyObject element) where T : Visual
        {
            // Depth-first search that returns the element itself if it is a T, otherwise the first
            // match among its visual descendants in child order, or null when none matches.
            if (element == null) return default(T);
            T result = element as T;

            if (result != null) return result;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                result = GetVisualChild<T>(child);
                if (result != null)
                {
                    break;
                }
            }
            return result;
        }

        private bool IsMouseActualOver(Point p)
        {
            // Half-open test in this control's own coordinates: a point at X equal to ActualWidth
            // counts as outside.
            if (p.X >= 0 && p.X < ActualWidth && p.Y >= 0 && p.Y < ActualHeight)
                return true;
            return false;
        }

        #endregion

        #region Template Nodes

        /// <summary>
        /// Looked up in the template on every access rather than cached; null when the template has
        /// no part by that name.
        /// </summary>
        private SELLARIOGrid HeaderGrid
        {
            get
            {
                return Template.FindName("_internalHeaderGrid", this) as SELLARIOGrid;
            }
        }

        private IEnumerable<SELLARIOColumnHeader> _headerItemsCollection;

        /// <summary>
        /// The collection is stored even when there is no header grid yet, and OnApplyTemplate
        /// assigns it again once the grid exists. With a grid, it goes to AddColumnHeader, and
        /// HasHeader then reflects whether the grid has any column definitions.
        /// </summary>
        public IEnumerable<SELLARIOColumnHeader> HeaderItemsCollection
        {
            get
            {
                return _headerItemsCollection;
            }
            set
            {
                _headerItemsCollection = value;

                if (HeaderGrid != null)
                {
                    HeaderGrid.AddColumnHeader(_headerItemsCollection);

                    if (HeaderGrid.ColumnDefinitions.Count > 0)
                    {
                        HasHeader = true;
                    }
                    else
                    {
                        HasHeader = false;
                    }
                }
            }
        }


        #endregion

        #region BindingsThis

        /// <summary>
        /// These bind through SELLARIOBinding using a property name rather than a Binding object.
        /// </summary>
        public void BindItemsSource(string property)
        {
            SELLARIOBinding.BindPropertyThis(this, ItemsSourceProperty, property);
        }

        public void BindSelectedItem(string property)
        {
            SELLARIOBinding.BindPropertyThis(this, SelectedItemProperty, property);
        }

        #endregion
    }

    /// <summary>
    /// Overrides the default style key so column headers take the theme style defined for this
    /// type.
    /// </summary>
    public class SELLARIOGridViewColumnHeader : GridViewColumnHeader
    {
        public SELLARIOGridViewColumnHeader()
        {
        }

        static SELLARIOGridViewColumnHeader()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOGridViewColumnHeader), new FrameworkPropertyMetadata(typeof(SELLARIOGridViewColumnHeader)));
        }
    }

    /// <summary>
    /// Overrides the default style key so list items take the theme style defined for this type.
    /// </summary>
    public class SELLARIOListViewItem : ListViewItem
    {
        public SELLARIOListViewItem()
        {

        }

        static SELLARIOListViewItem()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOListViewItem), new FrameworkPropertyMetadata(typeof(SELLARIOListViewItem)));
        }
    }
}
