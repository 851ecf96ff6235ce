namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A view that can refresh the bindings of its parts on request.
    /// </summary>
    public interface IBindingRefreshable
    {
        void RefreshBinding();
    }
}
