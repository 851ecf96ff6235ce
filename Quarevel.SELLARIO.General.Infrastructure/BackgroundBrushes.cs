namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Named gradient backgrounds that GlobalBrushes.GetLGB builds; Accent is 0 and so the default.
    /// </summary>
    public enum BackgroundBrushes
    {
        Accent,
        Light,
        Dark,
    }
}
