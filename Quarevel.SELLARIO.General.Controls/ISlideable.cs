namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A control whose content can be slid (panned) by the user.
    /// </summary>
    public interface ISlideable
    {
        bool IsSliding { get; set; }
    }
}
