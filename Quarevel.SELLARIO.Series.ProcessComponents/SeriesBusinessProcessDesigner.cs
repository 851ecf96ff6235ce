/*
 * Provides a canvas editor for one business process. Stored steps are loaded from MBSv6ProcessItem
 * and placed at their saved Left/Top, each inside a SeriesResizerBase that holds a
 * SeriesProcessWorkflow. Each MBSv6Connection is then drawn as a straight line between the centres
 * of its two steps. The canvas comes from the template in OnApplyTemplate, so LoadProcess (run on
 * Loaded) and every drawing method need the template applied first. Dropping data under the
 * "processItem" key creates and persists a new step, and right-clicking a connection line deletes
 * the connection and rebuilds the canvas. The mouse handlers share _isDown, _isDragging, selected
 * and selectedElement to select, adorn, drag and then persist an element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesBusinessProcessDesigner : SeriesControlBase
    {
        #region --- privates ---
        /// <summary>
        /// Adorner layer of the currently selected element, kept so the adorner added on press can
        /// be removed when the next press clears the selection.
        /// </summary>
        private AdornerLayer aLayer;

        /// <summary>
        /// True from a press on a non-canvas element until release or until the pointer leaves the
        /// control.
        /// </summary>
        private bool _isDown;
        /// <summary>
        /// Becomes true only after the pointer has moved past the system drag threshold, so a
        /// simple click never moves an element.
        /// </summary>
        private bool _isDragging;
        /// <summary>
        /// Press position in canvas coordinates, the reference point for both the drag threshold
        /// and the drag offset.
        /// </summary>
        private Point _startPoint;

        /// <summary>
        /// Canvas.Left and Canvas.Top of the element at press time; together with _startPoint they
        /// keep the grab point under the pointer while dragging.
        /// </summary>
        private double _originalLeft;
        private double _originalTop;
        private Canvas _canvas = null;

        private MBSv6BusinessProcess _Process;
        private IMBSBaseObject _SelectedConnection;

        /// <summary>
        /// Stays null until OnApplyTemplate finds the template part, and every load and draw method
        /// dereferences it.
        /// </summary>
        public Canvas canvas { get { return _canvas; } set { _canvas = value; } }

        public MBSv6BusinessProcess Process
        {
            get { return _Process; }
            set { _Process = value; }
        }

        /// <summary>
        /// Tracks whether an element currently carries a resizing adorner and which element it is.
        /// </summary>
        private bool selected = false;
        private UIElement selectedElement = null;
        /// <summary>
        /// Step cache that DrawConnections uses to find line endpoints; it is refreshed from
        /// storage only when DrawDynamic is false.
        /// </summary>
        private List<MBSv6ProcessItem> steps = new List<MBSv6ProcessItem>();
        #endregion

        #region --- constructor ---
        public SeriesBusinessProcessDesigner()
        {
            // Loading waits for Loaded so that the canvas from the template exists when
            // LoadProcess clears and fills it.
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesBusinessProcessDesigner()
        {
            // Makes the control pick up the default style keyed to its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessProcessDesigner), new FrameworkPropertyMetadata(typeof(SeriesBusinessProcessDesigner)));
        }
        #endregion

        #region --- events ---
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            LoadProcess();
        }

        #region --- branche events rd ---
        /// <summary>
        /// Marking the press handled stops it from reaching handlers further up the route, for
        /// example the designer's own press handlers.
        /// </summary>
        void FeMouseDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        void FeMouseMove(object sender, MouseEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// On left-button release, this writes the element's current canvas position into its step
        /// and persists it with UpdateItem. The z-index of 99999 keeps the element above connection
        /// lines, which sit at 4999.
        /// </summary>
        void FeMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Released)
            {
                FrameworkElement f = sender as FrameworkElement;
                if (f != null)
                {
                    f.ReleaseMouseCapture();
                    Panel.SetZIndex(f, 99999);
                    var x = f as SeriesProcessWorkflow;
                    if (x != null)
                    {
                        if (x.Step != null)
                        {
                            // The int casts truncate, so a position of 120.7 is stored as 120.
                            x.Step.Left = (int)Canvas.GetLeft(x);
                            x.Step.Top = (int)Canvas.GetTop(x);
                            MBSv6ProcessItem.UpdateItem(x.Step);
                        }
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Right-button press on a connection, drawn either as a Line or as a Path, turns its
        /// stroke dark red as feedback before the delete on release.
        /// </summary>
        private void OnLinePreDelete(object sender, MouseButtonEventArgs e)
        {
            Line l = sender as Line;
            MBSv6Connection conn;
            if (l != null)
            {
                // The check uses an exact type comparison, so only a Tag whose runtime type is
                // MBSv6Connection itself is matched.
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.Stroke = Brushes.DarkRed;
                    }
                }
            }

            Path p = sender as Path;
            if (p != null)
            {
                if (p.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = p.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        p.Stroke = Brushes.DarkRed;
                    }
                }
            }
        }

        /// <summary>
        /// Right-button release deletes the tagged connection from storage by its GUID and
        /// MandantGUID, then LoadProcess clears and rebuilds the whole canvas, which also removes
        /// this line.
        /// </summary>
        private void OnLineDelete(object sender, MouseButtonEventArgs e)
        {
            Line l = sender as Line;
            MBSv6Connection conn;
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.Stroke = Brushes.Gray;
                        MBSv6Connection.DeleteItem(conn.GUID, conn.MandantGUID);
                        LoadProcess();
                    }
                }
            }

            Path p = sender as Path;
            if (p != null)
            {
                if (p.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = p.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        p.Stroke = Brushes.Gray;
                        MBSv6Connection.DeleteItem(conn.GUID, conn.MandantGUID);
                        LoadProcess();
                    }
                }
            }
        }

        /// <summary>
        /// Hovering a connection thickens it to 5; OnLineLeave restores 1, the thickness the
        /// connection was drawn with.
        /// </summary>
        private void OnLineEnter(object sender, MouseEventArgs e)
        {
            Line l = sender as Line;
            MBSv6Connection conn;
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.StrokeThickness = 5;
                    }
                }
            }

            Path p = sender as Path;
            if (p != null)
            {
                if (p.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = p.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        p.StrokeThickness = 5;
                    }
                }
            }
        }

        private void OnLineLeave(object sender, MouseEventArgs e)
        {
            Line l = sender as Line;
            MBSv6Connection conn;
            if (l != null)
            {
                if (l.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = l.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        l.StrokeThickness = 1;
                    }
                }
            }

            Path p = sender as Path;
            if (p != null)
            {
                if (p.Tag.GetType() == typeof(MBSv6Connection))
                {
                    conn = p.Tag as MBSv6Connection;
                    if (conn != null)
                    {
                        p.StrokeThickness = 1;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// The dropped MBSv6ProcessItem serves as a template. A new workflow element is placed at
        /// the drop point, and CreateItem persists a new step under the current Process with the
        /// template's title, description, type and size.
        /// </summary>
        private void OnDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("processItem"))
            {
                MBSv6ProcessItem processstep = e.Data.GetData("processItem") as MBSv6ProcessItem;

                SeriesProcessWorkflow fe = new SeriesProcessWorkflow();
                fe.Step = processstep;

                // The position is taken relative to the canvas, so the stored Left/Top match
                // Canvas coordinates.
                Point position = e.GetPosition(canvas);
                Canvas.SetTop(fe, position.Y);
                Canvas.SetLeft(fe, position.X);

                // Zusätzliche Events für verschieben, verkleinern oder vergrößern verknüpfen
                fe.MouseDown += new MouseButtonEventHandler(FeMouseDown);
                fe.MouseMove += new MouseEventHandler(FeMouseMove);
                fe.MouseUp += new MouseButtonEventHandler(FeMouseUp);

                fe.Width = (double)processstep.Width;
                fe.Height = (double)processstep.Height;

                // The position must be set before CreateItem, because its arguments read
                // fe.Step.Left and fe.Step.Top.
                fe.Step.Top = (int)position.Y;
                fe.Step.Left = (int)position.X;


                // If CreateItem returns null, the element keeps the dropped item with its updated
                // position instead of a stored one.
                fe.Step = MBSv6ProcessItem.CreateItem(		
                    processstep.Title, processstep.Description, Process.GUID, null, Process.MandantGUID, null, processstep.ItemTypeValue, fe.Step.Left, fe.Step.Top, (int)fe.Width, (int)fe.Height,

                    1000, null, null
                    ) ?? fe.Step;

                // Unlike LoadProcess, this adds the element straight to the canvas without a
                // SeriesResizerBase around it.
                canvas.Children.Add(fe);
            }
        }

        private void OnDragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent("processItem") || sender == e.Source)
            {
 
            }
        }
        #endregion

        #region --- Load and Draw ---
        /// <summary>
        /// Rebuilds the canvas from storage: one resizer-wrapped element per stored step, then
        /// reloads ConnectionItems and draws them. The default DrawDynamic of false also makes
        /// DrawConnections refetch the steps.
        /// </summary>
        public void LoadProcess(bool DrawDynamic = false)
        {
            // Clearing removes steps and connection drawings alike, so repeated calls never leave
            // duplicates.
            canvas.Children.Clear();

            if (Process != null)
            {
                foreach (var step in MBSv6ProcessItem.GetAllItems(Process.MandantGUID, Process.GUID, null, null))
                {
                    SeriesResizerBase resizer = new SeriesResizerBase();
                    resizer.Width = step.Width;
                    resizer.Height = step.Height;

                    SeriesProcessWorkflow fe = new SeriesProcessWorkflow();
                    fe.Step = step;

                    Canvas.SetTop(resizer, step.Top);
                    Canvas.SetLeft(resizer, step.Left);
                    // Steps sit at z-index 99999, above the connection lines at 4999, so lines
                    // pass underneath the step boxes.
                    Panel.SetZIndex(resizer, 99999);

                    resizer.Content = fe;

                    canvas.Children.Add(resizer);
                }
               
            }

            // The list is cleared even when Process is null, so no connections from a previous
            // process are drawn.
            ConnectionItems.Clear();
            if (Process != null)
            {
                foreach (var conn in MBSv6Connection.GetAllItems(Process.MandantGUID, Process.GUID))
                {
                    ConnectionItems.Add(conn);
                }
            }
            DrawConnections(DrawDynamic);
        }

        /// <summary>
        /// Removes existing connection Lines, then draws one Line per connection whose two endpoint
        /// GUIDs both match a step in the steps list.
        /// </summary>
        public void DrawConnections(bool DrawDynamic)
        {
            // Iterating backwards means removing index i never shifts the indices still to be
            // visited; removing item 5 of 6 leaves items 0 to 4 in place.
            for (int i = (canvas.Children.Count - 1); i >= 0; i--)
            {
                UIElement ue = canvas.Children[i];
                // The match is exact, so Path drawings are not removed here; only LoadProcess's
                // Clear removes them.
                if (ue.GetType() == typeof(Line))
                {
                    Line l = ue as Line;
                    if (l != null)
                    {
                        // An exception from a line without a Tag is swallowed, and that line stays
                        // on the canvas.
                        try
                        {
                            if (l.Tag.GetType() == typeof(MBSv6Connection))
                            {
                                canvas.Children.Remove(ue);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }

            // not every draw-call needs to reload the steps
            if (!DrawDynamic && Process != null)
            {
                // Steps are only reloaded when a process is loaded.
                steps = MBSv6ProcessItem.GetAllItems(Process.MandantGUID, Process.GUID, null, null).ToList();
            }

            // A connection whose LeftGUID or RightGUID matches no loaded step is skipped without
            // any drawing.
            foreach (MBSv6Connection conn in ConnectionItems)
            {
                MBSv6ProcessItem start = steps.Where(item => item.GUID == conn.LeftGUID).FirstOrDefault();
                MBSv6ProcessItem end = steps.Where(item => item.GUID == conn.RightGUID).FirstOrDefault();
                if ((start != null) && (end != null))
                {
                    Line l = new Line();
                    l.MouseRightButtonUp += new MouseButtonEventHandler(OnLineDelete);
                    l.MouseRightButtonDown += new MouseButtonEventHandler(OnLinePreDelete);
                    l.MouseEnter += new MouseEventHandler(OnLineEnter);
                    l.MouseLeave += new MouseEventHandler(OnLineLeave);
                    l.Stroke = SeriesColors.GlobalBorder;
                    l.StrokeThickness = 1;
                    l.SnapsToDevicePixels = true;
                    l.Tag = conn;
                    // Endpoints are box centres: a step with Left 100 and Width 200 gives X1 =
                    // 200.
                    l.X1 = start.Left + (start.Width / 2);
                    l.Y1 = start.Top + (start.Height / 2);
                    l.X2 = end.Left + (end.Width / 2);
                    l.Y2 = end.Top + (end.Height / 2);
                    Panel.SetZIndex(l, 4999);
                    canvas.Children.Add(l);
                }
            }
        }

        /// <summary>
        /// Draws a connection as a three-segment orthogonal route: horizontal to the midpoint X,
        /// vertical to the end Y, then horizontal to the end. For example, start (0,0) and end
        /// (100,50) pass through (50,0), (50,50) and (100,50). It wires the same hover and delete
        /// handlers as the straight lines.
        /// </summary>
        private void drawPath(MBSv6Connection conn, Point start, Point end)
        {
            Path path = new Path();
            path.Stroke = SeriesColors.GlobalBorder;
            path.StrokeThickness = 1;
            path.Tag = conn;
            path.SnapsToDevicePixels = true;
            path.MouseRightButtonUp += new MouseButtonEventHandler(OnLineDelete);
            path.MouseRightButtonDown += new MouseButtonEventHandler(OnLinePreDelete);
            path.MouseEnter += new MouseEventHandler(OnLineEnter);
            path.MouseLeave += new MouseEventHandler(OnLineLeave);

            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(start.X, start.Y);
            figure.IsClosed = false;

            LineSegment seg = new LineSegment();
            seg.Point = new Point(((end.X - start.X) / 2) + start.X, start.Y);
            LineSegment seg2 = new LineSegment();
            seg2.Point = new Point(((end.X - start.X) / 2) + start.X, end.Y);
            LineSegment seg3 = new LineSegment();
            seg3.Point = new Point(end.X, end.Y);
            PathSegment[] psa = { seg, seg2, seg3 };

            figure.Segments.Add(psa[0]);
            figure.Segments.Add(psa[1]);
            figure.Segments.Add(psa[2]);

            PathFigureCollection pfc = new PathFigureCollection();
            pfc.Add(figure);

            PathGeometry pg = new PathGeometry();
            pg.Figures = pfc;

            path.Data = pg;
            Panel.SetZIndex(path, 4999);
            canvas.Children.Add(path);
        }
        #endregion

        #region --- public ---
        /// <summary>
        /// Filled by LoadProcess and read by DrawConnections; replacing the collection through the
        /// setter does not redraw anything.
        /// </summary>
        private ObservableCollection<IMBSBaseObject> _ConnectionItems = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> ConnectionItems
        {
            get { return _ConnectionItems; }
            set { _ConnectionItems = value; }
        }

        public IMBSBaseObject SelectedConnection
        {
            get { return _SelectedConnection; }
            set { _SelectedConnection = value; }
        }
        #endregion

        /// <summary>
        /// The template must contain a Canvas named canvasContent, because the next line and every
        /// load and draw method use it.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            canvas = Template.FindName("canvasContent", this) as Canvas;
            
            canvas.Drop += new DragEventHandler(OnDrop);
        }

        /// <summary>
        /// Clears any previous selection and ignores presses on the empty canvas. Otherwise it
        /// records the start point and the original position of e.Source, adds a
        /// SeriesResizingAdorner and marks the element selected.
        /// </summary>
        private void OnPreviewMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (selected)
            {
                selected = false;
                if (selectedElement != null)
                {
                    // Removes the first adorner on the element, which is the one this handler
                    // added.
                    aLayer.Remove(aLayer.GetAdorners(selectedElement)[0]);
                    selectedElement = null;
                }
            }
            // A press on the empty canvas only clears the selection and starts no drag.
            if (e.Source == canvas)
            {
                return;
            }
            _isDown = true;

            _startPoint = e.GetPosition(canvas);

            selectedElement = e.Source as UIElement;

            _originalLeft = Canvas.GetLeft(selectedElement);
            _originalTop = Canvas.GetTop(selectedElement);

            aLayer = AdornerLayer.GetAdornerLayer(selectedElement);
            aLayer.Add(new SeriesResizingAdorner(selectedElement));
            selected = true;
            e.Handled = true;
        }

        /// <summary>
        /// Ends the press and drag, persists the position and the adorner-resized
        /// ActualWidth/ActualHeight of a SeriesProcessWorkflow, then redraws the connections.
        /// </summary>
        private void OnMouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (_isDown)
            {
                _isDown = false;
                _isDragging = false;
                FrameworkElement f = selectedElement as FrameworkElement;
                if (f != null)
                {
                    f.ReleaseMouseCapture();
                    Panel.SetZIndex(f, 99999);
                    var x = f as SeriesProcessWorkflow;
                    if (x != null)
                    {
                        if (x.Step != null)
                        {
                            x.Step.Left = (int)Canvas.GetLeft(x);
                            x.Step.Top = (int)Canvas.GetTop(x);
                            x.Step.Width = (int)f.ActualWidth;
                            x.Step.Height = (int)f.ActualHeight;
                            MBSv6ProcessItem.UpdateItem(x.Step);
                        }

                        // Passing false refetches the steps from storage, so the line endpoints
                        // use the coordinates just saved.
                        DrawConnections(false);

                        e.Handled = true;
                    }
                }
            }
            e.Handled = true;
        }

        /// <summary>
        /// A plain press clears the selection and its adorner in the same way as the preview
        /// handler.
        /// </summary>
        private void OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (selected)
            {
                selected = false;
                if (selectedElement != null)
                {
                    aLayer.Remove(aLayer.GetAdorners(selectedElement)[0]);
                    selectedElement = null;
                }
            }
        }

        /// <summary>
        /// Leaving the control cancels the press and the drag, so moves after returning do not
        /// drag; the selection and its adorner remain.
        /// </summary>
        private void OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (_isDown)
            {
                _isDown = false;
                _isDragging = false;
            }
            e.Handled = true;
        }

        /// <summary>
        /// The drag starts once movement on either axis exceeds the system minimum drag distance.
        /// The element then keeps its grab offset: with an original Top of 100, a press at Y 110
        /// and the pointer now at 150, Top becomes 150 - (110 - 100) = 140.
        /// </summary>
        private void OnMouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (_isDown)
            {
                if ((!_isDragging) &&
                    ((Math.Abs(e.GetPosition(canvas).X - _startPoint.X) >
                    SystemParameters.MinimumHorizontalDragDistance) ||
                    (Math.Abs(e.GetPosition(canvas).Y - _startPoint.Y) >
                    SystemParameters.MinimumVerticalDragDistance)))
                    _isDragging = true;

                if (_isDragging)
                {
                    Point position = Mouse.GetPosition(canvas);
                    Canvas.SetTop(selectedElement, position.Y - (_startPoint.Y - _originalTop));
                    Canvas.SetLeft(selectedElement, position.X - (_startPoint.X - _originalLeft));
                }
            }
        }
    }
}
