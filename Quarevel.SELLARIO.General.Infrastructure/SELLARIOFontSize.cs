namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Font size mode of a label; Normal is 0 and so the default.
    /// </summary>
    public enum SELLARIOFontSize
    {
        Normal,
    }
}
