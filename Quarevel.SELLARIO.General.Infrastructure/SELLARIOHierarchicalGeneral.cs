using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.Linq.Mapping;


namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// This class is used for building Hierarchical Collections as DataContext for controls as TreeView. Like a simple Eintragsgruppen
    /// </summary>
    public class SELLARIOHierarchicalGeneral : SELLARIOBaseObject
    {
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }       

        private ObservableCollection<IMBSBaseObject> _Collection = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> ChildItemsCollection
        {
            get 
            {
                // Every read of the property rebuilds the list, so bound views see the current
                // children but each access costs a full scan.
                LoadItems(); 
                return _Collection; 
            }
            set { _Collection = value; }
        }    
        private void LoadItems()
        {
            //Erstellung der 1.Ebene der Eintragsgruppenkollektion für die Bindung an Controls
            _Collection.Clear();

            //0.Ebene
            if (this != null)
            {
                //1.Ebene
                ObservableCollection<SELLARIOHierarchicalGeneral> _CollectionOwnLevel = GlobalInstance.Instance.HierarchicalChildItemsCollection;
                // Children are the items in the global flat list whose ParentGUID equals this
                // item's GUID. An item with an empty ParentGUID appears under every item whose
                // GUID is also empty.
                foreach (SELLARIOHierarchicalGeneral item in _CollectionOwnLevel.Where(item => item.ParentGUID == this.GUID))
                {
                    _Collection.Add(item);
                }
            }            
        }
    }//Eof Class
}//Eof Namespace
