namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Easing kinds for the animation helpers. SELLARIOElasticAnimation eases every kind in and
    /// out; the suffixed names are other names of the plain kinds.
    /// </summary>
    public enum SELLARIOEasingType
    {
        BackEase,
        BounceEase,
        CircleEase,
        CubicEase,
        ElasticEase,
        ExponentialEase,
        PowerEase,
        QuadraticEase,
        QuarticEase,
        QuinticEase,
        SineEase,
        BackEaseOut = BackEase,
        CircleEaseInOut = CircleEase,
    }
}
