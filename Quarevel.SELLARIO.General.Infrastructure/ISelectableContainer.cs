using System.ComponentModel;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Holds the one selected ISelectable and raises PropertyChanged("SelectedItem") when it is
    /// chosen, so the items can update their IsSelected.
    /// </summary>
    public interface ISelectableContainer : INotifyPropertyChanged
    {
        ISelectable SelectedItem { get; set; }

        void SelectItem(ISelectable item);

        void ClearSelection();
    }
}
