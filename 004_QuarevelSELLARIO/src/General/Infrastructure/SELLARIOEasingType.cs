namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Easing kinds for the animation helpers. The plain names ease in and out; the suffixed ones
    /// name their easing mode.
    /// </summary>
    public enum SELLARIOEasingType
    {
        BackEase,
        BackEaseOut,
        BounceEase,
        CircleEase,
        CircleEaseInOut,
        CubicEase,
        ElasticEase,
        ExponentialEase,
        PowerEase,
        QuadraticEase,
        QuarticEase,
        QuinticEase,
        SineEase,
    }
}
