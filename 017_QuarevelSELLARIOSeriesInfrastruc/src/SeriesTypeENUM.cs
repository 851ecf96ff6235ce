namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Values are explicit and not contiguous, so code must not assume consecutive numbers. NULL =
    /// 0 means "unset".
    /// </summary>
    public enum SeriesTypeENUM
    {
        NULL = 0,
        Zune = 1,
        Glass = 3,
        Metro = 5,
        Windows8 = 11,
        Google = 21,
        Slate = 41,
        Transparent = 81,
        Neo = 160,
        light = 321,
        dark = 643
    }
}
