/*
 * Manages stored extensible entries typed "Custom Self Service" for the current principal,
 * filtered by a matchcode, plus a fixed list of service types built from the
 * SeriesSelfServiceTypes enum names. Each entry's Method string is linked to a service type by
 * title. Choosing an entry selects the matching type, and saving writes the chosen type's title
 * back into Method. The constructor builds the type list, loads entries and then subscribes add,
 * update and delete handlers to SeriesGlobalContext.ME. Those handlers act only when the host form
 * title equals the type string and this context is the page layout context. Add shows a drop
 * container; its Add command clears it and reloads.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Linq;
using System.Collections.ObjectModel;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    public class SELLARIOCustomSelfServiceContext : SeriesBaseContext
    {
        /// <summary>
        /// Used three ways: as the Type filter in Load, as the type passed to the drop container,
        /// and as the form title the handlers check.
        /// </summary>
        private const string _type = "Custom Self Service";

        /// <summary>
        /// Replaced on each handled add request; RegisterCommands must only run after it is set.
        /// </summary>
        private SELLARIOExtensibleAddDllByDrop container;

        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                // Load reads Matchcode, so it is stored before reloading; an equal value skips the
                // reload.
                string oldValue = _Matchcode;
                _Matchcode = value;

                if (oldValue != value)
                {
                    LoadExtensible();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }
        private string _Matchcode = String.Empty;


        #region ExtensibleItems

        /// <summary>
        /// Refilled in place by Load so bound views keep the same collection.
        /// </summary>
        private ObservableCollection<SELLARIOExtensibleObject> _ExtensibleItems = new ObservableCollection<SELLARIOExtensibleObject>();

        private SELLARIOExtensibleObject _SelectedExtensible;

        #endregion

        #region ServiceTypeItems

        /// <summary>
        /// Filled only by LoadServiceTypes from enum names; Method values are matched against these
        /// titles.
        /// </summary>
        private ObservableCollection<SELLARIOBaseObject> _ServiceTypeItems = new ObservableCollection<SELLARIOBaseObject>();

        private SELLARIOBaseObject _SelectedServiceType;

        #endregion

        public SELLARIOCustomSelfServiceContext(System.Guid principalGUID, System.Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Service types come first so that any later entry selection can be matched to a type
            // through Method.
            LoadServiceTypes();
            LoadExtensible();

            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        #region Events

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            // Unlike the sibling contexts, the required form title is _type itself; other forms or
            // an inactive context leave the request to other subscribers.
            if (MBSv6AppHostServicesInstance.ME.Form.Title != _type || SeriesHelper.GetPageLayoutContext() != this) return;

            ISeriesMasterPage sMasterPage = (Application.Current as SeriesApplication).GetMasterPage() as ISeriesMasterPage;

            // If no ISeriesMasterPage is found the request stays unhandled.
            if (sMasterPage != null)
            {
                container = new SELLARIOExtensibleAddDllByDrop(PrincipalGUID.Value, UserGUID.Value, _type);

                RegisterCommands();

                sMasterPage.Action = container;

                e.Handled = true;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != _type || SeriesHelper.GetPageLayoutContext() != this) return;

            // Nothing selected leaves update unhandled.
            if (SelectedExtensible != null)
            {
                // Writes the chosen type's title into Method before saving; with no type chosen
                // Method is saved as an empty string, which matches no title on the next
                // selection.
                if (SelectedServiceType != null)
                {
                    SelectedExtensible.Method = SelectedServiceType.Title;
                }
                else
                {
                    SelectedExtensible.Method = String.Empty;
                }
                
                SELLARIOExtensibleObject.UpdateItem(SelectedExtensible);

                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != _type || SeriesHelper.GetPageLayoutContext() != this) return;

            if (SelectedExtensible != null)
            {
                SELLARIOExtensibleObject.DeleteItem(SelectedExtensible.GUID, PrincipalGUID.Value);
                // Reload reselects the removed GUID; if the store no longer returns it the
                // selection and service type both become null.
                LoadExtensible();

                e.Handled = true;
            }
        }

        #endregion

        public ObservableCollection<SELLARIOExtensibleObject> ExtensibleItems
        {
            get { return _ExtensibleItems; }
            set
            {
                _ExtensibleItems = value;
                NotifyPropertyChanged("ExtensibleItems");
            }
        }

        public SELLARIOExtensibleObject SelectedExtensible
        {
            get { return _SelectedExtensible; }
            set
            {
                // Mirrors the selection into the base context.
                base.SelectedItem = value;
                _SelectedExtensible = value;

                if (value != null)
                {
                    // Finds the type whose title equals Method; e.g. an entry whose Method is "A
                    // B" selects the title built from enum name "A_B", and an unmatched Method
                    // gives null.
                    SelectedServiceType = ServiceTypeItems.Where(ser => ser.Title == value.Method).FirstOrDefault();
                }
                else
                {
                    SelectedServiceType = null;
                }

                NotifyPropertyChanged("SelectedExtensible");
            }
        }

        public void LoadExtensible()
        {
            this.Load();
        }

        public override void Load()
        {
            base.Load();

            // The "as" cast below turns this into null when nothing was selected, so no
            // reselection occurs.
            object selected = new object();
            if (SelectedExtensible != null) { selected = SelectedExtensible; }

            _ExtensibleItems.Clear();

            // Store query by principal and Matchcode, keeping only entries whose Type equals
            // _type.
            foreach (SELLARIOExtensibleObject item in SELLARIOExtensibleObject.GetItemsByMatchcode(PrincipalGUID.Value, Matchcode).Where(item => item.Type == _type))
            {
                _ExtensibleItems.Add(item);
            }

            SELLARIOExtensibleObject previous = selected as SELLARIOExtensibleObject;

            if (previous != null)
            {
                // Matched by GUID because reloaded entries are new objects; the setter then also
                // resets the service type.
                SelectedExtensible = ExtensibleItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }


        public ObservableCollection<SELLARIOBaseObject> ServiceTypeItems
        {
            get { return _ServiceTypeItems; }
            set
            {
                _ServiceTypeItems = value;
                NotifyPropertyChanged("ServiceTypeItems");
            }
        }

        public SELLARIOBaseObject SelectedServiceType
        {
            get { return _SelectedServiceType; }
            set
            {
                // Setting this alone does not change the entry; OnItemUpdating copies it into
                // Method at save time.
                _SelectedServiceType = value;
                NotifyPropertyChanged("SelectedServiceType");
            }
        }


        public void LoadServiceTypes()
        {
            // Null after the cast below when no type was selected.
            object selected = new object();

            if (SelectedServiceType != null) { selected = SelectedServiceType; }


            _ServiceTypeItems.Clear();

            // One object per enum name, in Enum.GetNames order, with underscores turned into
            // spaces so titles read as words.
            foreach (string item in Enum.GetNames(typeof(SeriesSelfServiceTypes)))
            {
                SELLARIOBaseObject m = new SELLARIOBaseObject();
                m.Title = item.Replace("_", " ");

                _ServiceTypeItems.Add(m);
            }

            SELLARIOBaseObject _item = selected as SELLARIOBaseObject;

            if (_item != null)
            {
                // Reselects by title since the list holds new objects; a title no longer present
                // gives null.
                SelectedServiceType = ServiceTypeItems.Where(item => item.Title == _item.Title).FirstOrDefault();
            }

        }


        #region Commands

        private void RegisterCommands()
        {
            // Clears earlier bindings so one Add binding remains.
            container.CommandBindings.Clear();

            CommandBinding cAdd = new CommandBinding(SeriesCommands.Add);
            cAdd.Executed += OnAdd;

            container.CommandBindings.Add(cAdd);
        }

        #region Command - Add

        /// <summary>
        /// On the container's Add command, removes it from the master page and reloads entries.
        /// </summary>
        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            ISeriesMasterPage sMasterPage = (Application.Current as SeriesApplication).GetMasterPage() as ISeriesMasterPage;

            if (sMasterPage != null)
            {
                sMasterPage.Action = null;
            }

            LoadExtensible();

        }

        #endregion

        #endregion
    }
}
