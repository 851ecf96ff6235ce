/*
 * Stores the selected navigation entry and tells subscribed entries when it changes. SelectItem
 * clears the field, stores the new item or leaves it null, and then raises PropertyChanged with
 * "SelectedItem"; the setter and ClearSelection change the field silently.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Same selection contract as SELLARIOListBox, for SELLARIONavigationListItem children found through
    /// TryFindSelectableContainer.
    /// </summary>
    public class SELLARIONavigationList : HeaderedItemsControl, ISelectableContainer
    {       
        public SELLARIONavigationList()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SELLARIONavigationList()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIONavigationList), new FrameworkPropertyMetadata(typeof(SELLARIONavigationList)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        ISelectable _selectedItem;
        public ISelectable SelectedItem
        {
            get
            {
                return _selectedItem;
            }
            set
            {
                _selectedItem = value;
            }
        }

        /// <summary>
        /// Passing null deselects everything, and subscribed entries then set IsSelected to false.
        /// </summary>
        public void SelectItem(ISelectable item)
        {
            if (item != null)
            {
                //Clear Selection
                ClearSelection();
                SelectedItem = item;                       
            }
            else
            {
                ClearSelection();
            }

            // Raised even when the same item is selected again, so each subscriber re-evaluates
            // its IsSelected.
            NotifyPropertyChanged("SelectedItem");
        }

        public void ClearSelection()
        {
            SelectedItem = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            // Handlers run synchronously in subscription order, on the caller's thread.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
