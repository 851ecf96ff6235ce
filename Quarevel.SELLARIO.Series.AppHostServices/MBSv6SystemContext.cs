/*
 * Backs a WPF page that lists, filters, edits, adds and deletes systems, each tied to a farm and a
 * system type. The instance subscribes to the global add, update and delete workers and acts only
 * while the host's current form is titled "System"; on any other form it disposes itself, which
 * drops those subscriptions. LoadSystems fills the list using the Matchcode filter and keeps the
 * selection by GUID. Choosing a system pulls its farm, system type and app configs into the
 * matching Selected properties. Adding goes through a second context placed in a shared edit
 * container, and that container's Add command is handled by OnAdd on this instance.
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
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    public class MBSv6SystemContext : Quarevel.SELLARIO.v6.AppHost.Services.MBSv6ContextBase
	{
        /// <summary>
        /// Filter passed to MBSv6System.GetAllItems on each load; it starts empty.
        /// </summary>
        private string _Matchcode = string.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                string oldvalue = _Matchcode;
                _Matchcode = value;
                // The list reloads only on a real change, so assigning the same text again costs
                // no query; string != compares by value.
                if (oldvalue != value)
                {
                    LoadSystems();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }


        /// <summary>
        /// Each backing list is cleared and refilled in place by its Load method, so bindings to
        /// the same collection see the change; the setters below swap the whole collection and
        /// notify instead.
        /// </summary>
        private ObservableCollection<MBSv6System>              _SystemItems = new ObservableCollection<MBSv6System>();
		private ObservableCollection<MBSv6AppConfig>            _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();
        private ObservableCollection<MBSv6Farm>                _FarmItems = new ObservableCollection<MBSv6Farm>();
        private ObservableCollection<MBSv6SystemType>          _SystemTypeItems = new ObservableCollection<MBSv6SystemType>();

		private MBSv6System     _SelectedSystem;
        private MBSv6AppConfig  _SelectedAppConfig;
        private MBSv6Farm       _SelectedFarm;
        private MBSv6SystemType _SelectedSystemType;

        /// <summary>
        /// One edit panel per context instance, built for the system interface and reused for every
        /// Add; its DataContext and command bindings are reset each time.
        /// </summary>
        private Quarevel.SELLARIO.Series.Controls.Edit.SeriesEditContainer container = Series.Controls.Edit.SeriesBuilderEdit.BuildEditHost(typeof(v6.AppHost.Services.IMBSv6System), "Edit");

		#region COnstructor/Destructor
		public MBSv6SystemContext(Guid principalGUID, Guid userGUID)
			: base(principalGUID, userGUID)
		{
            // LoadSystems runs before the workers are subscribed; with no selection yet,
            // LoadAppConfigs only clears the config list.
            LoadSystems();
            LoadAppConfigs();
			SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
			SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
			SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
		}

        /// <summary>
        /// A fresh delegate can remove the handler because delegates compare equal by target and
        /// method; removing one that Dispose already took off does nothing.
        /// </summary>
        ~MBSv6SystemContext()
        {
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
		#endregion
		#region Events

		private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            // Events that arrive while another form is current make this instance unsubscribe, so
            // a context left from an earlier visit stops reacting.
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System")
            {
                if (e.Command == "New")
                {
                    RegisterCommands();
                    MBSv6SystemContext dc = new MBSv6SystemContext(PrincipalGUID.Value, UserGUID.Value);
                    // The panel's context only holds the new item; left on the workers it would answer
                    // them once this page is shown again.
                    dc.Dispose();
                    // Setting the selection on the new context also looks up farm and type by the
                    // new item's GUIDs, leaving each null unless a list entry matches, so both
                    // must be chosen before OnAdd accepts the item.
                    dc.SelectedSystem = new MBSv6System();
                    container.EditType = "Add";
                    container.DataContext = dc;
                    container.InterfaceType = typeof(v6.AppHost.Services.IMBSv6System);

                    ISeriesMasterPage master = ((SeriesApplication)System.Windows.Application.Current).GetMasterPage() as ISeriesMasterPage;

                    if (master != null)
                    {
                        // Handled is set only when a master page exists to show the panel;
                        // otherwise later subscribers can still act.
                        e.Handled = true;
                        master.Action = container;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System")
            {
                // The command name is not checked here; any update request acts while a system is
                // selected.
                if (SelectedSystem != null)
                {
                    // Without both choices the update is dropped and the event stays unhandled.
                    if (SelectedFarm == null) return;
                    if (SelectedSystemType == null) return;

                    // Copies the dropdown choices onto the system so they are saved with it.
                    SelectedSystem.FarmGUID = SelectedFarm.GUID;
                    SelectedSystem.SystemTypeGUID = SelectedSystemType.GUID;
                    MBSv6System.UpdateItem(SelectedSystem);
                    LoadSystems();
                    e.Handled = true;
                }
            }
            else
            {
                Dispose();
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System")
            {
                // Only the "Delete" command removes the selected system, under this context's
                // principal.
                if (e.Command == "Delete")
                {
                    if (SelectedSystem != null)
                    {
                        MBSv6System.DeleteItem(SelectedSystem.GUID, PrincipalGUID.Value);
                        LoadSystems();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }
		#endregion Events

		#region Commands

		#region Systems

		public ObservableCollection<MBSv6System> SystemItems
		{
			get { return _SystemItems; }
			set
			{
				_SystemItems = value;
				NotifyPropertyChanged("SystemItems");
			}
		}

        public MBSv6System SelectedSystem
		{
			get { return _SelectedSystem; }
			set
			{
				// Keeps the base SelectedItem in step with this property.
				SelectedItem = value;
				_SelectedSystem = value;

                // Clearing the selection leaves the previous farm and type in place; otherwise
                // reading FarmItems and SystemTypeItems here loads them on first use, and a GUID
                // with no match sets that choice to null.
                if (value != null)
                {
                    SelectedFarm = FarmItems.Where(item => item.GUID == value.FarmGUID).FirstOrDefault();
                    SelectedSystemType = SystemTypeItems.Where(item => item.GUID == value.SystemTypeGUID).FirstOrDefault();
                }

                // App configs follow every selection change; a null selection empties them.
                LoadAppConfigs();

				NotifyPropertyChanged("SelectedSystem");
			}
		}

		public void LoadSystems()
		{
            Guid _guid = Guid.Empty;

            // The GUID is kept so the same system can be picked from the new objects: with G
            // selected and a reload that returns G, SelectedSystem becomes the new instance; if G
            // is gone, the selection stays null.
            if (SelectedSystem != null)
            {
                _guid = SelectedSystem.GUID;
            }

            SelectedSystem = null;
            _SystemItems.Clear();
            foreach (MBSv6System item in MBSv6System.GetAllItems(PrincipalGUID.Value, Matchcode))
			{
                _SystemItems.Add(item);
			}

            if (_guid != Guid.Empty)
            {
                SelectedSystem = SystemItems.Where(item => item.GUID == _guid).FirstOrDefault();
            }

            // Announces the finished load to other workers with the item count and the current
            // form's GUID.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", ItemCount, v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form.GUID, null, 0, "");
		}
		#endregion

        #region AppConfigs

        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get
            {
                // An empty list is refilled on each read, so a system with no app configs is
                // queried again every time this is read.
                if (_AppConfigItems.Count == 0)
                {
                    LoadAppConfigs();
                }
                return _AppConfigItems;
            }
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

            if (SelectedSystem != null)
            {
                foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItems(SelectedSystem.GUID, SelectedSystem.MandantGUID, null))
                {
                    _AppConfigItems.Add(item);
                }
            }
        }

        #endregion

        #region Farms

        public ObservableCollection<MBSv6Farm> FarmItems
        {
            get
            {
                // Farms load lazily on first read, not in the constructor; an empty result is
                // queried again on the next read.
                if (_FarmItems.Count == 0)
                {
                    LoadFarms();
                }
                return _FarmItems;
            }
            set
            {
                _FarmItems = value;
                NotifyPropertyChanged("FarmItems");
            }
        }

        public MBSv6Farm SelectedFarm
        {
            get { return _SelectedFarm; }
            set
            {
                _SelectedFarm = value;
                NotifyPropertyChanged("SelectedFarm");
            }
        }

        public void LoadFarms()
        {
            _FarmItems.Clear();
            foreach (MBSv6Farm item in MBSv6Farm.GetAllItems(PrincipalGUID.Value, null))
            {
                _FarmItems.Add(item);
            }
        }

        #endregion

        #region SystemTypes

        public ObservableCollection<MBSv6SystemType> SystemTypeItems
        {
            get
            {
                // System types load lazily in the same way as farms.
                if (_SystemTypeItems.Count == 0)
                {
                    LoadSystemTypes();
                }
                return _SystemTypeItems;
            }
            set
            {
                _SystemTypeItems = value;
                NotifyPropertyChanged("SystemTypeItems");
            }
        }

        public MBSv6SystemType SelectedSystemType
        {
            get { return _SelectedSystemType; }
            set
            {
                _SelectedSystemType = value;
                NotifyPropertyChanged("SelectedSystemType");
            }
        }

        public void LoadSystemTypes()
        {
            _SystemTypeItems.Clear();
            foreach (MBSv6SystemType item in MBSv6SystemType.GetAllItems(PrincipalGUID.Value))
            {
                _SystemTypeItems.Add(item);
            }
        }

        #endregion

        private void RegisterCommands()
        {
            // Clearing first keeps a single Add binding, so repeated adds don't run OnAdd several
            // times.
            container.CommandBindings.Clear();
            CommandBinding command = new CommandBinding(SeriesCommands.Add);
            command.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(command);
        }

        void OnAdd(Object sender, ExecutedRoutedEventArgs e)
        {
            // The panel's context is the separate instance made in OnItemAdding; its
            // SelectedSystem holds the user's input.
            MBSv6SystemContext context = container.DataContext as MBSv6SystemContext;

            if (context != null)
            {
                MBSv6System system = context.SelectedSystem;
                // An empty title skips creation but the panel below still closes; any other empty
                // field, or a missing farm or type, returns early and leaves the panel open.
                if (!string.IsNullOrEmpty(system.Title))
                {
                    if (string.IsNullOrEmpty(system.ContentDBServer)) return;
                    if (string.IsNullOrEmpty(system.ContentDBName)) return;
                    if (string.IsNullOrEmpty(system.SearchDBServer)) return;
                    if (string.IsNullOrEmpty(system.SearchDBName)) return;
                    if (string.IsNullOrEmpty(system.ExtensibleDBServer)) return;
                    if (string.IsNullOrEmpty(system.ExtensibleDBName)) return;
                    if (string.IsNullOrEmpty(system.StorageDBServer)) return;
                    if (string.IsNullOrEmpty(system.StorageDBName)) return;
                    if (context.SelectedFarm == null) return;
                    if (context.SelectedSystemType == null) return;

                    // The item is created under this context's principal, and LoadSystems
                    // refreshes this page's list, not the panel context's.
                    MBSv6System.CreateItem(system.Title, system.Description, PrincipalGUID.Value, context.SelectedFarm.GUID, context.SelectedSystemType.GUID, system.ContentDBServer, system.ContentDBName, system.SearchDBServer, system.SearchDBName, system.ExtensibleDBServer, system.ExtensibleDBName, system.StorageDBServer, system.StorageDBName);
                    LoadSystems();
                }
            }

            ISeriesMasterPage master = ((SeriesApplication)System.Windows.Application.Current).GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                // Clearing Action closes the edit panel.
                master.Action = null;
            }
        }
        #endregion

        /// <summary>
        /// Base cleanup runs first; removing handlers that are already gone is a no-op, so Dispose
        /// may run more than once, for example again from the finalizer.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }
}
