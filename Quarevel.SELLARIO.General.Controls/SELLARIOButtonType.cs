namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Buttons a SELLARIODialogBox shows below its content.
    /// </summary>
    public enum SELLARIOButtonType
    {
        Close,
    }
}
