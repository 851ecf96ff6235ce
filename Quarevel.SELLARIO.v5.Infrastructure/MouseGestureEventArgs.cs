/*
 * Event data for a mouse gesture: a decimal performance value and the gesture kind, which the
 * constructor receives as its direction argument.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class MouseGestureEventArgs : EventArgs
    {
        private MouseGestureType _gesture;
        /// <summary>
        /// Starts at 0, but the constructor overwrites it with its argument.
        /// </summary>
        private decimal _performance = 0;

        public MouseGestureEventArgs(decimal performance, MouseGestureType direction)
        {
            this.Performance = performance;
            this.Gesture = direction;
        }

        public decimal Performance
        {
            get { return _performance; }
            set { _performance = value; }
        }

        public MouseGestureType Gesture
        {
            get { return _gesture; }
            set { _gesture = value; }
        }

        
    }
}
