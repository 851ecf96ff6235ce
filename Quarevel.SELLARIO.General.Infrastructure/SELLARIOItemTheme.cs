namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Theme of a single list or navigation item; Light is 0 and so the default.
    /// </summary>
    public enum SELLARIOItemTheme
    {
        Light,
    }
}
