/*
 * Backs a list of stored extensible entries of the "Custom App" type for the current principal,
 * narrowed by a matchcode, and answers the application-wide add, update and delete requests. The
 * constructor fills the list and then hooks three handlers onto the shared SeriesGlobalContext.ME
 * events. Each handler acts only while the host form is titled "Custom Apps" and this instance is
 * the page layout context, and marks the request handled. Adding shows a drop container whose Add
 * command runs OnAdd, which closes that container and reloads. Load refills the list in place and
 * carries the selection over by GUID.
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
    public class SELLARIOCustomAppsContext : SeriesBaseContext
    {
        /// <summary>
        /// Serves two purposes: Load keeps only entries whose Type equals it, and the drop
        /// container receives it when adding.
        /// </summary>
        private const string _type = "Custom App";

        public string Matchcode
        {
            get { return _Matchcode; }
            // The new value is stored before LoadExtensible runs because Load reads Matchcode for
            // its query; setting the same string again, e.g. "ABC" twice, reloads only once.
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
        /// Replaced by a new instance on every handled add request; RegisterCommands reads it, so
        /// it must be assigned first.
        /// </summary>
        private SELLARIOExtensibleAddDllByDrop container;

        #region ExtensibleItems

        /// <summary>
        /// Load clears and refills this same instance, so bound views get item notifications
        /// instead of a replaced collection.
        /// </summary>
        private ObservableCollection<SELLARIOExtensibleObject> _ExtensibleItems = new ObservableCollection<SELLARIOExtensibleObject>();

        private SELLARIOExtensibleObject _SelectedExtensible;

        #endregion


        public SELLARIOCustomAppsContext(System.Guid principalGUID, System.Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Runs before the handlers are attached, so the list is filled before any add, update
            // or delete request can reach this instance.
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
            // Every context of this kind subscribes to the same global events, so this check keeps
            // the request with the one shown in the "Custom Apps" form.
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Apps" || SeriesHelper.GetPageLayoutContext() != this) return;

            ISeriesMasterPage sMasterPage = (Application.Current as SeriesApplication).GetMasterPage() as ISeriesMasterPage;

            // With no ISeriesMasterPage nothing is shown and the request stays unhandled for later
            // subscribers.
            if (sMasterPage != null)
            {

                container = new SELLARIOExtensibleAddDllByDrop(PrincipalGUID.Value, UserGUID.Value, _type);

                // Bindings are attached before the container becomes the master page action, so
                // its Add command works as soon as it is shown.
                RegisterCommands();

                sMasterPage.Action = container;

                e.Handled = true;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Apps" || SeriesHelper.GetPageLayoutContext() != this) return;

            // With nothing selected, update and delete leave the request unhandled.
            if (SelectedExtensible != null)
            {
                // Saves the selected object as edited; the list is not reloaded afterwards.
                SELLARIOExtensibleObject.UpdateItem(SelectedExtensible);
                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Apps" || SeriesHelper.GetPageLayoutContext() != this) return;

            if (SelectedExtensible != null)
            {
                SELLARIOExtensibleObject.DeleteItem(SelectedExtensible.GUID, PrincipalGUID.Value);
                // After the reload, Load looks up the deleted GUID; if the store no longer returns
                // it, the selection becomes null.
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
                // Keeps the base context's SelectedItem on the same object.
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

            object selected = new object();
            if (SelectedExtensible != null) { selected = SelectedExtensible; }

            _ExtensibleItems.Clear();

            // Entries come from the store for this principal and Matchcode; only those whose Type
            // equals _type are added.
            foreach (SELLARIOExtensibleObject item in SELLARIOExtensibleObject.GetItemsByMatchcode(PrincipalGUID.Value, Matchcode).Where(item => item.Type == _type))
            {
                _ExtensibleItems.Add(item);
            }

            SELLARIOExtensibleObject previous = selected as SELLARIOExtensibleObject;

            if (previous != null)
            {
                // Reselects by GUID because the reload yields new objects; e.g. a selected entry
                // with GUID A is replaced by the reloaded entry A, or by null if A is gone.
                SelectedExtensible = ExtensibleItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }

        }

        #region Commands

        private void RegisterCommands()
        {
            // Drops any bindings already on the container before the single Add binding is
            // attached.
            container.CommandBindings.Clear();

            CommandBinding cAdd = new CommandBinding(SeriesCommands.Add);
            cAdd.Executed += OnAdd;

            container.CommandBindings.Add(cAdd);

        }

        #region Command - Add

        /// <summary>
        /// Called when the container's Add command executes: removes the container from the master
        /// page and reloads so the new entry appears.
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
