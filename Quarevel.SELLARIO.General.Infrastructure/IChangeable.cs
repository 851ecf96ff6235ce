using Quarevel.SELLARIO.v5.Infrastructure;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// An object that tells when one of its values changed and whether it still has to be saved.
    /// </summary>
    public interface IChangeable
    {
        event ItemChangedEventHandler ItemPropertyChanged;

        bool NeedsToSave { get; set; }
    }
}
