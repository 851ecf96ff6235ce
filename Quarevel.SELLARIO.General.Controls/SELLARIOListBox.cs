/*
 * Keeps a single selected ISelectable for a headered items control and announces each change
 * through PropertyChanged. SelectItem first clears the stored item, then stores the new one or
 * leaves it null, and always ends by raising PropertyChanged with "SelectedItem", which is the
 * signal items listen for. Setting SelectedItem or calling ClearSelection alone changes the field
 * without raising the event.
 */
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Selection container for SELLARIOListBoxItem children; items find it by walking up from themselves
    /// when clicked and then listen to its PropertyChanged.
    /// </summary>
    public class SELLARIOListBox : HeaderedItemsControl, ISelectableContainer
    {

        /// <summary>
        /// Registered with no metadata, so it defaults to null; nothing in this class reads or
        /// writes it.
        /// </summary>
        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register("CurrentItem", typeof(object), typeof(SELLARIOListBox));

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        public SELLARIOListBox()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SELLARIOListBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOListBox), new FrameworkPropertyMetadata(typeof(SELLARIOListBox)));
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

            // Raised on every call, including a null item or the item already selected, so
            // subscribers recompute their state each time.
            NotifyPropertyChanged("SelectedItem");
        }

        public void ClearSelection()
        {
            SelectedItem = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
