/*
 * Maintains the list of stored extensible entries typed "Custom Method" for the current principal,
 * filtered by a matchcode, and serves the shared add, update and delete requests for that list.
 * After the initial load the constructor subscribes three handlers to SeriesGlobalContext.ME. Each
 * handler proceeds only when the host form title is "Custom Methods" and this context is the
 * active page layout context, then sets Handled. An add request displays a drop container whose
 * Add command triggers OnAdd to clear it and reload. Reloading keeps the current selection by
 * matching GUIDs.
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
    public class SELLARIOCustomMethodsContext : SeriesBaseContext
    {
        /// <summary>
        /// Filters what Load shows and is handed to the drop container as the type for new entries.
        /// </summary>
        private const string _type = "Custom Method";

        public string Matchcode
        {
            get { return _Matchcode; }
            // Assignment precedes the reload because Load queries with Matchcode; an unchanged
            // value triggers neither reload nor notification.
            set
            {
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

        /// <summary>
        /// Created anew for each handled add request and read by RegisterCommands, which must run
        /// after that assignment.
        /// </summary>
        private SELLARIOExtensibleAddDllByDrop container;


        /// <summary>
        /// Filled in place by Load so bindings keep the same collection and receive Clear and Add
        /// notifications.
        /// </summary>
        private ObservableCollection<SELLARIOExtensibleObject> _ExtensibleItems = new ObservableCollection<SELLARIOExtensibleObject>();

        private SELLARIOExtensibleObject _SelectedExtensible;

        public SELLARIOCustomMethodsContext(System.Guid principalGUID, System.Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The list is loaded before any handler can receive a request.
            LoadExtensible();

            //Set Events
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        #region Events

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            // Sibling contexts listen to the same events, so only the one displayed in the "Custom
            // Methods" form and active as layout context acts.
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Methods" || SeriesHelper.GetPageLayoutContext() != this) return;

            ISeriesMasterPage sMasterPage = (Application.Current as SeriesApplication).GetMasterPage() as ISeriesMasterPage;

            // Without an ISeriesMasterPage the request is left unhandled.
            if (sMasterPage != null)
            {

                container = new SELLARIOExtensibleAddDllByDrop(PrincipalGUID.Value, UserGUID.Value, _type );

                // The Add binding is in place before the container is assigned as the action.
                RegisterCommands();

                sMasterPage.Action = container;

                e.Handled = true;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Methods" || SeriesHelper.GetPageLayoutContext() != this) return;

            // Nothing selected means the request passes on unhandled.
            if (SelectedExtensible != null)
            {
                // Persists the current selection with its edits; no reload follows.
                SELLARIOExtensibleObject.UpdateItem(SelectedExtensible);
                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Methods" || SeriesHelper.GetPageLayoutContext() != this) return;

            if (SelectedExtensible != null)
            {
                SELLARIOExtensibleObject.DeleteItem(SelectedExtensible.GUID, PrincipalGUID.Value);
                // The reload tries to reselect the removed GUID and clears the selection if it is
                // no longer returned.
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

            // Becomes null through the "as" cast below when no entry was selected, which skips
            // reselection.
            object selected = new object();
            if (SelectedExtensible != null) { selected = SelectedExtensible; }

            _ExtensibleItems.Clear();

            // Store query by principal and Matchcode, narrowed to entries whose Type equals _type.
            foreach (SELLARIOExtensibleObject item in SELLARIOExtensibleObject.GetItemsByMatchcode(PrincipalGUID.Value, Matchcode).Where(item => item.Type == _type))
            {
                _ExtensibleItems.Add(item);
            }

            SELLARIOExtensibleObject previous = selected as SELLARIOExtensibleObject;

            if (previous != null)
            {
                // Reloaded entries are new objects, so the match is by GUID; no match yields null.
                SelectedExtensible = ExtensibleItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }

        }

        #region Commands

        private void RegisterCommands()
        {
            // Removes any earlier bindings so only one Add binding exists.
            container.CommandBindings.Clear();

            CommandBinding cAdd = new CommandBinding(SeriesCommands.Add);
            cAdd.Executed += OnAdd;

            container.CommandBindings.Add(cAdd);
        }

        #region Command - Add

        /// <summary>
        /// Handles the container's Add command by removing the container from the master page and
        /// reloading the list.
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
