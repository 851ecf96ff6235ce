using System;
using System.Windows;
using System.Windows.Media.Animation;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Ereignisverarbeitung der Animation
    /// </summary>
    public class AnimationEventArgs : EventArgs
    {
        private double _dbValue = 0;
        public AnimationEventArgs(double dbValue)
        {
            this._dbValue = dbValue;
        }
        public double Value
        {
            get { return _dbValue; }
        }
    }

    /// <summary>
    /// Animation für GridLength Klassen
    /// </summary>
    public class SELLARIOGridLengthAnimation : AnimationTimeline
    {
        public static readonly DependencyProperty
           FromProperty = DependencyProperty.Register("From", typeof(GridLength), typeof(SELLARIOGridLengthAnimation));

        public static readonly DependencyProperty
            ToProperty = DependencyProperty.Register("To", typeof(GridLength), typeof(SELLARIOGridLengthAnimation));

        /// <summary>
        /// erstellt eine neue Instanz
        /// </summary>
        /// <returns></returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable needs this so that clones and frozen copies have this animation type.
            return new SELLARIOGridLengthAnimation();
        }
        
        /// <summary>
        /// Liefert den Typ, den das Property fassen kann
        /// </summary>
        public override Type TargetPropertyType
        {
            // Restricts this timeline to GridLength properties.
            get { return typeof(GridLength) ; }
        }

        /// <summary>
        /// Startwert der Animation
        /// </summary>
        public GridLength From
        {
            get { return (GridLength)GetValue(FromProperty); }
            set { SetValue(FromProperty, value); }
        }

        /// <summary>
        /// Zielwert der Animation
        /// </summary>
        public GridLength To 
        {
            get { return (GridLength)GetValue(ToProperty); }
            set { SetValue(ToProperty, value); }
        }

        /// <summary>
        /// Gibt den Wert zum Zeitpunkt der Animation zurück
        /// </summary>
        /// <param name="defaultOriginValue"></param>
        /// <param name="defaultDestinationValue"></param>
        /// <param name="animationClock"></param>
        /// <returns></returns>
        public override object GetCurrentValue(object defaultOriginValue, object defaultDestinationValue, AnimationClock animationClock)
        {
            // Only the numeric values are used. The unit of From is ignored and defaultOriginValue
            // is never used. An unset From or To counts as 0.
            double dbFrom = ((GridLength)GetValue(FromProperty)).Value;
            double dbTo = ((GridLength)GetValue(ToProperty)).Value;
            

            // Both branches give the same linear interpolation. For example, From 100, To 20 and
            // progress 0.25 give 0.75 × 80 + 20 = 80, and 0.25 × (20 − 100) + 100 = 80.
            if (dbFrom > dbTo)
            {
                // The result is Star when To is Star and Pixel otherwise, so an Auto target
                // becomes Pixel.
                return new GridLength((1 - animationClock.CurrentProgress.Value) * (dbFrom - dbTo) + dbTo,
                    To.IsStar ? GridUnitType.Star : GridUnitType.Pixel);
            }
            else
            {
                return new GridLength(animationClock.CurrentProgress.Value * (dbTo - dbFrom) + dbFrom,
                   To.IsStar ? GridUnitType.Star : GridUnitType.Pixel);
            }
        }
    }
}
