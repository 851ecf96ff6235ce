namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A control that opens and closes a popup of its own.
    /// </summary>
    public interface IPopup
    {
        void Show();

        void Hide();
    }
}
