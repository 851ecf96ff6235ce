/*
 * Backs a page that lists releases and shows the app configs of the chosen one, and handles add,
 * update and delete requests from the global workers while the host's current form is titled
 * "Release". On other forms the handlers just return and the instance stays subscribed.
 * LoadReleases refills the list and reselects the previous release by GUID, and each selection
 * change reloads its app configs. Adding places a second, disposed context holding a blank release
 * in a shared edit container, and OnAdd on this instance creates the release from its title and
 * refreshes the list.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
	public class MBSv6ReleaseContext : MBSv6ContextBase
	{
		private ObservableCollection<MBSv6Release>              _ReleaseItems = new ObservableCollection<MBSv6Release>();
		private ObservableCollection<MBSv6AppConfig>            _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();

		private MBSv6Release    _SelectedRelease;
		private MBSv6AppConfig  _SelectedAppConfig;

        /// <summary>
        /// One edit panel per context instance, reused for every add; its DataContext and bindings
        /// are reset each time.
        /// </summary>
        private Quarevel.SELLARIO.Series.Controls.Edit.SeriesEditContainer container = Series.Controls.Edit.SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Release), "Edit");

		#region Constructor
		public MBSv6ReleaseContext(Guid principalGUID, Guid userGUID)
			: base(principalGUID, userGUID)
		{
			// Releases load first; app configs stay empty until a release is selected.
			LoadReleases();
			// These subscriptions stay on the global context until Dispose; the instance built for
			// the add dialog is disposed at once.
			SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
			SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
			SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
		}
		#endregion
		#region Events

		private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            // None of the three handlers checks the command name; the form title alone decides
            // whether they act.
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "Release") return;

            RegisterCommands();
            MBSv6ReleaseContext dc = new MBSv6ReleaseContext(PrincipalGUID.Value, UserGUID.Value);
            // The panel's context only holds the new item; left on the workers it would answer
            // them once this page is shown again.
            dc.Dispose();
            // The blank release is the object the panel edits; OnAdd later reads its title.
            dc.SelectedRelease = new MBSv6Release();
            container.EditType = "Add";
            container.DataContext = dc;
            container.InterfaceType = typeof(IMBSv6Release);


            ISeriesMasterPage master = ((SeriesApplication)System.Windows.Application.Current).GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                // Handled is set only when a master page can show the panel.
                e.Handled = true;
                master.Action = container;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "Release") return;

            // With nothing selected the request is left unhandled for other subscribers.
            if (SelectedRelease != null)
            {
                MBSv6Release.UpdateItem(SelectedRelease);
                LoadReleases();
                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form == null || MBSv6AppHostServicesInstance.ME.Form.Title != "Release") return;

            if (SelectedRelease != null)
            {
                MBSv6Release.DeleteItem(SelectedRelease.GUID, PrincipalGUID.Value);
                LoadReleases();
                e.Handled = true;
            }
        }
		#endregion Events

		#region Commands

		#region Releases

		public ObservableCollection<MBSv6Release> ReleaseItems
		{
			get { return _ReleaseItems; }
			set
			{
				_ReleaseItems = value;
				NotifyPropertyChanged("ReleaseItems");
			}
		}

        public MBSv6Release SelectedRelease
		{
			get { return _SelectedRelease; }
			set
			{
				// Keeps the base SelectedItem in step with this property.
				SelectedItem = value;

				_SelectedRelease = value;

                // Every selection change, including to null, reloads or empties the app configs.
                LoadAppConfigs();

				NotifyPropertyChanged("SelectedRelease");
			}
		}

		public void LoadReleases()
		{
            // A plain object marks "no selection": the as-cast below turns it into null, so
            // nothing is reselected.
            object _release = new object();

            if (SelectedRelease != null)
            {
                _release = SelectedRelease;
            }

            // The selection is not cleared first, so during the refill SelectedRelease still holds
            // the old object until it is reassigned below.
            _ReleaseItems.Clear();
            foreach (MBSv6Release item in MBSv6Release.GetAllItems(PrincipalGUID.Value))
			{
                _ReleaseItems.Add(item);
			}

            MBSv6Release release = _release as MBSv6Release;
            if (release != null)
            {
                // Reselection goes through the setter and reloads app configs for the new
                // instance; if release G is no longer returned, FirstOrDefault gives null and the
                // config list empties.
                SelectedRelease = ReleaseItems.Where(item => item.GUID == release.GUID).FirstOrDefault();
            }

            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID, null, 0, "");
		}
		#endregion

        #region AppConfigs

        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get { return _AppConfigItems; }
            set
            {
                _AppConfigItems = value;
                NotifyPropertyChanged("AppConfigItems");
            }
        }

        public MBSv6AppConfig SelectedAppConfig
        {
            get { return _SelectedAppConfig; }
            set
            {
                _SelectedAppConfig = value;
                NotifyPropertyChanged("SelectedAppConfig");
            }
        }

        public void LoadAppConfigs()
        {
            _AppConfigItems.Clear();

            if (SelectedRelease != null)
            {
                // App configs are fetched by release GUID and the release's own MandantGUID.
                foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItemsByRelease(SelectedRelease.GUID, SelectedRelease.MandantGUID))
                {
                    _AppConfigItems.Add(item);
                }
            }
        }

        #endregion

        private void RegisterCommands()
        {
            // Clearing first keeps a single Add binding, so OnAdd runs once per command.
            container.CommandBindings.Clear();
            CommandBinding command = new CommandBinding(SeriesCommands.Add);
            command.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(command);
        }

        void OnAdd(Object sender, ExecutedRoutedEventArgs e)
        {
            // The panel's context is the separate instance made in OnItemAdding; its
            // SelectedRelease holds the user's input.
            MBSv6ReleaseContext context = container.DataContext as MBSv6ReleaseContext;

            if (context != null)
            {
                MBSv6Release release = context.SelectedRelease;
                // Only the title is required; an empty title skips creation, but the panel still
                // closes below.
                if (!string.IsNullOrEmpty(release.Title))
                {
                    MBSv6Release.CreateItem(release.Title, release.Description, PrincipalGUID.Value);
                    LoadReleases();
                }
            }

            ISeriesMasterPage master = ((SeriesApplication)System.Windows.Application.Current).GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                master.Action = null;
            }
        }

        /// <summary>
        /// Base cleanup runs first, then the handlers come off the global workers; removing ones
        /// already gone is a no-op.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
		#endregion
	}
}
