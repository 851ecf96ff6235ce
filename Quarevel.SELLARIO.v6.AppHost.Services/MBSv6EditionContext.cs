/*
 * Drives an edition list page: loads the principal's editions, keeps the selection by GUID across
 * reloads and loads the app configurations of the selected edition. It answers the global add,
 * update and delete workers while the host form's title is "Edition". It stays subscribed when
 * another form is showing, and only Dispose detaches it. An add request puts a detached context
 * holding a blank edition into the edit container. Its Add command creates the edition from the
 * title and description and reloads this list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Edit;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public class MBSv6EditionContext : MBSv6ContextBase
    {
        /// <summary>
        /// Loads first, then subscribes; every live instance is called for each worker until
        /// Dispose.
        /// </summary>
        public MBSv6EditionContext(System.Guid principalGUID, System.Guid userGUID) : base(principalGUID, userGUID)
        {
            LoadEditions();

            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// Built with the instance and reused by every add request, which replaces its bindings and
        /// data context.
        /// </summary>
        SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Edition), "Edit");

        /// <summary>
        /// Any add request on the "Edition" form is taken, whatever its command; with a master page
        /// present, the panel replaces the current action.
        /// </summary>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Edition")
            {
                // Resets the container's bindings so repeated adds leave one OnAdd handler.
                RegisterCommands();

                MBSv6EditionContext context = new MBSv6EditionContext(PrincipalGUID.Value, UserGUID.Value);
                // The panel's context only holds the new item; left on the workers it would answer
                // them once this page is shown again.
                context.Dispose();
                // The setter also sets the base SelectedItem and loads AppConfigItems for the
                // blank edition.
                context.SelectedEdition = new MBSv6Edition();

                container.EditType = "Add";
                container.DataContext = context;
                container.InterfaceType = typeof(IMBSv6Edition);

                ISeriesMasterPage master = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                if (master != null)
                {
                    e.Handled = true;
                    master.Action = container;
                }
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Edition")
            {
                if (SelectedEdition != null)
                {
                    // Saves and then reloads, so the list is rebuilt and the selection is restored
                    // by GUID.
                    MBSv6Edition.UpdateItem(SelectedEdition);
                    LoadEditions();
                    e.Handled = true;
                }
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Edition")
            {
                if (SelectedEdition != null)
                {
                    // No command check is made. After the delete, the reload cannot find the GUID,
                    // so SelectedEdition becomes null and AppConfigItems is cleared.
                    MBSv6Edition.DeleteItem(SelectedEdition.GUID, PrincipalGUID.Value);
                    LoadEditions();
                    e.Handled = true;
                }
            }
        }


        #region Editions

        ObservableCollection<MBSv6Edition> _EditionItems = new ObservableCollection<MBSv6Edition>();

        public ObservableCollection<MBSv6Edition> EditionItems
        {
            get { return _EditionItems; }
            set { _EditionItems = value; NotifyPropertyChanged("EditionItems"); }
        }

        MBSv6Edition _SelectedEdition;

        public MBSv6Edition SelectedEdition
        {
            get { return _SelectedEdition; }
            // _SelectedEdition is stored before LoadAppConfigs, which reads SelectedEdition.
            set { base.SelectedItem = value; _SelectedEdition = value; LoadAppConfigs(); NotifyPropertyChanged("SelectedEdition"); }
        }


        public void LoadEditions()
        {
            // A plain object marks "nothing selected"; the as-cast below turns it into null and
            // skips reselection.
            object selectedEdition = new object();
            if (SelectedEdition != null)
            {
                selectedEdition = SelectedEdition;
            }

            _EditionItems.Clear();

            foreach (MBSv6Edition item in MBSv6Edition.GetAllItems(PrincipalGUID.Value))
            {
                _EditionItems.Add(item);
            }

            MBSv6Edition _Edition = selectedEdition as MBSv6Edition;
            if (_Edition != null)
            {
                // A GUID missing from the reloaded list yields null and clears the selection.
                SelectedEdition = EditionItems.Where(item => item.GUID == _Edition.GUID).FirstOrDefault();
            }

            // Reports the finished load with the base ItemCount and the current form's GUID.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded",
                base.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID);
        }
        #endregion

        #region AppConfigs
        ObservableCollection<MBSv6AppConfig> _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();

        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get { return _AppConfigItems; }
            set { _AppConfigItems = value; NotifyPropertyChanged("AppConfigItems"); }
        }

        MBSv6AppConfig _SelectedAppConfig;

        public MBSv6AppConfig SelectedAppConfig
        {
            get { return _SelectedAppConfig; }
            set { _SelectedAppConfig = value; NotifyPropertyChanged("SelectedAppConfig"); }
        }
        #endregion

        #region AppConfigs
        public void LoadAppConfigs()
        {
            _AppConfigItems.Clear();
            if (SelectedEdition != null)
            {
                // Configurations are fetched by the edition's GUID and its MandantGUID; with no
                // edition selected, the list stays empty after the clear.
                foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItemsByEdition(SelectedEdition.GUID, SelectedEdition.MandantGUID))
                {
                    _AppConfigItems.Add(item);
                }
            }
        }
        #endregion

        private void RegisterCommands()
        {
            container.CommandBindings.Clear();

            CommandBinding cbAdd = new CommandBinding(SeriesCommands.Add);
            cbAdd.Executed += OnAdd;
            container.CommandBindings.Add(cbAdd);
        }

        /// <summary>
        /// Only the title is checked here; an empty title skips creation, but the panel is still
        /// closed.
        /// </summary>
        void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            MBSv6EditionContext context = container.DataContext as MBSv6EditionContext;

            if (context != null)
            {
                MBSv6Edition item = context.SelectedEdition;
                if (!String.IsNullOrEmpty(item.Title))
                {
                    // Created under this context's principal; the reload refreshes this context's
                    // list, not the panel's.
                    MBSv6Edition.CreateItem(item.Title, item.Description, PrincipalGUID.Value);
                    LoadEditions();
                }
            }

            ISeriesMasterPage master = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (master != null)
            {
                master.Action = null;
            }
        }

        public override void Dispose()
        {
            // Base cleanup runs first; the three removals undo the constructor's subscriptions.
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }
}
