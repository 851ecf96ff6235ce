namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Theme of the general controls; Light is 0 and so the default.
    /// </summary>
    public enum SELLARIOTheme
    {
        Light,
        Dark,
    }
}
