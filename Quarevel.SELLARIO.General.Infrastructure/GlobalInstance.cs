/*
 * One shared instance holds an error message and a collection of hierarchical items, and raises
 * PropertyChanged when either property is set.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Application-wide state shared by the services: the last error message for the user and the flat list
    /// of hierarchical items from which SELLARIOHierarchicalGeneral builds its children.
    /// </summary>
    public class GlobalInstance : INotifyPropertyChanged
    {
        /// <summary>
        /// Created once, when the type is first used, and shared through Instance.
        /// </summary>
        private static readonly GlobalInstance _Instance = new GlobalInstance();

        private string _ErrorMessage = string.Empty;
        private ObservableCollection<SELLARIOHierarchicalGeneral> _HierarchicalChildItemsCollection = new ObservableCollection<SELLARIOHierarchicalGeneral>();

        public static GlobalInstance Instance
        {
            get { return _Instance; }
        }

        public string ErrorMessage
        {
            get { return _ErrorMessage; }
            set
            {
                // Raises the event on every set, even when the text is unchanged.
                _ErrorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public ObservableCollection<SELLARIOHierarchicalGeneral> HierarchicalChildItemsCollection
        {
            get { return _HierarchicalChildItemsCollection; }
            set
            {
                // Replacing the collection notifies only through PropertyChanged. Handlers on the
                // old collection's CollectionChanged stay attached to the old one, so listeners
                // must read this property again.
                _HierarchicalChildItemsCollection = value;
                OnPropertyChanged("HierarchicalChildItemsCollection");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
