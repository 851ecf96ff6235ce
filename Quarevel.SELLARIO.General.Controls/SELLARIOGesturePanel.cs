/*
 * A ContentControl that turns a mouse press and release into a swipe direction and a speed score,
 * then raises Gesture. Mouse handlers are attached once, on the first Loaded. A press records the
 * time and position. A release measures the elapsed ticks and the offset, picks the dominant axis
 * and its sign, computes the score, stores it with the direction and raises the event.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.v5.Infrastructure;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOGesturePanel:ContentControl
    {
        #region Fields
        #region Private Fields
        private System.Windows.Point _StartPoint = new Point();
        private System.Windows.Point _EndPoint = new Point();
        private double _width = 0;
        private double _height = 0;
        private long _startTime = 0;
        private long _endTime = 0;
        private double _beschleunigung = 0;
        /// <summary>
        /// Dividing by 0.0001 multiplies by 10,000, which turns pixels per tick into pixels per
        /// millisecond, since one millisecond is 10,000 ticks.
        /// </summary>
        private double _faktor = 0.0001;
        /// <summary>
        /// Number of decimal places kept when rounding the score.
        /// </summary>
        private int _rundung = 5;
        /// <summary>
        /// Factor applied to the speed before rounding.
        /// </summary>
        private double _multiply = 1.8;
        private decimal _performance = 0;
        /// <summary>
        /// Time from press to release in 100-nanosecond ticks, exposed as Motion.
        /// </summary>
        private long _diff = 0;
        private MouseGestureType _direction;
        #endregion Private Fields

       

        #endregion Fields

        #region Propeties
        /// <summary>
        /// Motion, Performance and Direction hold the last result. Motion is replaced by every
        /// release, and the other two only by a release that yields a direction.
        /// </summary>
        public long Motion
        {
            get { return _diff; }
            set { _diff = value; }
        }

        public decimal Performance
        {
            get { return _performance; }
            set { _performance = value; }
        }

        public MouseGestureType Direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        #endregion Propeties

        #region Ctor
        public SELLARIOGesturePanel()
            : base()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SELLARIOGesturePanel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOGesturePanel),
                new FrameworkPropertyMetadata(typeof(SELLARIOGesturePanel)));
        }
        #endregion

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded removes itself, so reloading the control does not add the mouse handlers
            // twice.
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            this.MouseDown += new MouseButtonEventHandler(OnMouseDown);
            this.MouseUp += new MouseButtonEventHandler(OnMouseUp);
        }

        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // DateTime.Now.Ticks counts 100-nanosecond units; the start time and point are kept
            // until the next press.
            _startTime = DateTime.Now.Ticks;

            _StartPoint = e.GetPosition(this);
        }

        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            _endTime = DateTime.Now.Ticks;

            // Clamping to at least 1 tick avoids dividing by zero when the press and release share
            // one clock reading.
            _diff = Math.Max(_endTime - _startTime, 1L);

            _EndPoint = e.GetPosition(this);

            _width = _EndPoint.X - _StartPoint.X;

            _height = _EndPoint.Y - _StartPoint.Y;

            // The axis that moved more decides; when both are equal, as in a click without
            // movement, no gesture is raised.
            if (Math.Abs(_width) > Math.Abs(_height))
            {
                if (_width > 0)
                { //right
                    // For example, 300 px to the right in 150 ms (1,500,000 ticks) gives 300 /
                    // 1,500,000 / 0.0001 = 2 px/ms, and times 1.8 that is 3.6.
                    _beschleunigung = _width / _diff / _faktor;

                    _performance = Math.Round(Convert.ToDecimal(_beschleunigung*_multiply), _rundung);

                    this.Direction = MouseGestureType.Right;

                    OnGesture(_performance, this.Direction);

                }
                if (_width < 0)
                { //left
                    // Negating makes the leftward distance positive, so the score is a speed
                    // whatever the direction.
                    _beschleunigung = _width * (-1) / _diff / _faktor;

                    _performance = Math.Round(Convert.ToDecimal(_beschleunigung * _multiply), _rundung);

                    this.Direction = MouseGestureType.Left;

                    OnGesture(_performance, this.Direction);

                }
            }
            else if (Math.Abs(_height) > Math.Abs(_width)) // wenn die Y-Koordinate groesser ist als die X-Koordinate
            {
                // Positive Y points downward in WPF coordinates, so a positive height means a
                // downward drag.
                if (_height > 0)
                { //down
                    _beschleunigung = _height / _diff / _faktor;

                    _performance = Math.Round(Convert.ToDecimal(_beschleunigung * _multiply), _rundung);

                    this.Direction = MouseGestureType.Down;

                    OnGesture(_performance, this.Direction);

                }
                if (_height < 0)
                { //up
                    _beschleunigung = _height * (-1) / _diff / _faktor;

                    _performance = Math.Round(Convert.ToDecimal(_beschleunigung * _multiply), _rundung);

                    this.Direction = MouseGestureType.Up;

                    OnGesture(_performance, this.Direction);

                }
            }
        }

        #region OnGesture
        public event MouseGestureEventHandler Gesture;

        /// <summary>
        /// The event is raised only when handlers are attached; its arguments carry the rounded
        /// score and the direction.
        /// </summary>
        private void OnGesture(decimal performance, MouseGestureType type)
        {
            if (Gesture != null)
            {
                Gesture(this, new MouseGestureEventArgs(performance, type));

            }
        }
        #endregion
    }
}
