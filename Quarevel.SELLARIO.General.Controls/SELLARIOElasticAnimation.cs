/*
 * Builds DoubleAnimation objects with preset timing and an easing curve chosen from a
 * SELLARIOEasingType value. SELLARIOGetAnimation sets the timing and range, then asks
 * SELLARIOGetEasing for a new easing instance matching the type. Both results are also kept in
 * static fields that each call overwrites.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    public static class SELLARIOElasticAnimation
    {
        /// <summary>
        /// These hold only the most recently built animation and easing; callers use the returned
        /// instances.
        /// </summary>
        private static DoubleAnimation da;
        private static EasingFunctionBase easing;
        /// <summary>
        /// Times are whole seconds. With the defaults the value moves from 0 to 1, starting 2
        /// seconds after its clock begins and lasting 3 seconds.
        /// </summary>
        public static DoubleAnimation SELLARIOGetAnimation(SELLARIOEasingType type, int beginseconds = 2, int durationseconds = 3, double from = 0, double to = 1)
        {
            da = new DoubleAnimation();

            // The first and last quarter of the duration speed up and slow down; together the two
            // ratios must not exceed 1.
            da.AccelerationRatio = 0.25;
            da.DecelerationRatio = 0.25;

            da.AutoReverse = false;

            da.BeginTime = new TimeSpan(0, 0, beginseconds);
            da.Duration = new Duration(new TimeSpan(0, 0, durationseconds));

            // This is null for a type without a case, and then only the acceleration ratios shape
            // the curve.
            da.EasingFunction = SELLARIOGetEasing(type);

            da.From = from;
            da.To = to;

            return da;
        }

        /// <summary>
        /// Each case builds a fresh easing in EaseInOut mode, so the effect shows at both the start
        /// and the end; any other value returns null.
        /// </summary>
        public static EasingFunctionBase SELLARIOGetEasing(SELLARIOEasingType type)
        {
            switch (type)
            {
                case SELLARIOEasingType.BackEase:
                    // An amplitude of 3 sets how far the value pulls back past its range before
                    // moving on.
                    BackEase be = new BackEase { Amplitude = 3, EasingMode = EasingMode.EaseInOut };
                    easing = be;
                    return be;

                case SELLARIOEasingType.BounceEase:
                    // Two bounces with a bounciness of 2 at each end.
                    BounceEase bo = new BounceEase { Bounces = 2, Bounciness = 2, EasingMode = EasingMode.EaseInOut };
                    easing = bo;
                    return bo;

                case SELLARIOEasingType.CircleEase:
                    CircleEase ce = new CircleEase { EasingMode = EasingMode.EaseInOut };
                    easing = ce;
                    return ce;

                case SELLARIOEasingType.CubicEase:
                    CubicEase cubi = new CubicEase { EasingMode = EasingMode.EaseInOut };
                    easing = cubi;
                    return cubi;

                case SELLARIOEasingType.ElasticEase:
                    // Three oscillations with a springiness of 3 at each end.
                    ElasticEase ela = new ElasticEase { Oscillations = 3, Springiness = 3, EasingMode = EasingMode.EaseInOut };
                    easing = ela;
                    return ela;


                case SELLARIOEasingType.ExponentialEase:
                    ExponentialEase expo = new ExponentialEase { Exponent = 2, EasingMode = EasingMode.EaseInOut };
                    easing = expo;
                    return expo;

                case SELLARIOEasingType.PowerEase:
                    // A power of 3 gives the same curve as CubicEase.
                    PowerEase power = new PowerEase { Power = 3, EasingMode = EasingMode.EaseInOut };
                    easing = power;
                    return power;

                case SELLARIOEasingType.QuadraticEase:
                    QuadraticEase quad = new QuadraticEase { EasingMode = EasingMode.EaseInOut };
                    easing = quad;
                    return quad;

                case SELLARIOEasingType.QuarticEase:
                    QuarticEase quar = new QuarticEase { EasingMode = EasingMode.EaseInOut };
                    easing = quar;
                    return quar;

                case SELLARIOEasingType.QuinticEase:
                    QuinticEase quint = new QuinticEase { EasingMode = EasingMode.EaseInOut };
                    easing = quint;
                    return quint;

                case SELLARIOEasingType.SineEase:
                    SineEase sine = new SineEase { EasingMode = EasingMode.EaseInOut };
                    easing = sine;
                    return sine;

                default:
                    return null;
            }
        }
    }
}
