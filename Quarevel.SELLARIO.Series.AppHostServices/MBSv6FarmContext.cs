/*
 * Drives a farm list page and its add panel: the context loads the principal's farms filtered by
 * Matchcode, keeps the selection across reloads and loads the systems of the selected farm. It
 * listens to the global ItemAdding, ItemUpdating and ItemDeleting workers and acts only while the
 * host form's title is "Farm". When any other form is showing, it disposes itself, which detaches
 * it from those workers. On "New" it puts a second context, already detached and holding a blank
 * farm, into the edit container. The container's Add command then creates the farm and reloads
 * this context's list.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Edit;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    public class MBSv6FarmContext : v6.AppHost.Services.MBSv6ContextBase
    {
        /// <summary>
        /// Each instance subscribes to the global workers, so every live context is called for each
        /// add, update and delete until Dispose removes it.
        /// </summary>
        public MBSv6FarmContext(System.Guid principalGUID, System.Guid userGUID) : base(principalGUID, userGUID)
        {
            LoadFarms();

            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// Removes the same handlers as Dispose; delegates built anew compare equal to the
        /// subscribed ones because they share target and method.
        /// </summary>
        ~MBSv6FarmContext()
        {
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// One edit container per context, built with the instance; every add request reuses it,
        /// replacing its bindings and data context.
        /// </summary>
        SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(v6.AppHost.Services.IMBSv6Farm), "Edit");

        /// <summary>
        /// Takes the request only when no earlier handler has, the "Farm" form is showing and the
        /// command is "New"; other commands on the Farm form are left unhandled.
        /// </summary>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form != null && v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form.Title == "Farm")
            {
                if (e.Command == "New")
                {
                    // Clearing and re-adding the binding keeps a single OnAdd handler on the
                    // container however often "New" is issued.
                    RegisterCommands();
                    MBSv6FarmContext context = new MBSv6FarmContext(PrincipalGUID.Value, UserGUID.Value);
                    // The panel's context only holds the new item; left on the workers it would answer
                    // them once this page is shown again.
                    context.Dispose();
                    // Setting the blank farm also sets the base SelectedItem and reloads
                    // SystemItems for it.
                    context.SelectedFarm = new v6.AppHost.Services.MBSv6Farm();

                    container.EditType = "Add";
                    container.DataContext = context;
                    container.InterfaceType = typeof(v6.AppHost.Services.IMBSv6Farm);

                    // Handled is set only when a master page exists to show the panel, so without
                    // one other handlers may still take the request.
                    ISeriesMasterPage master = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    if (master != null)
                    {
                        e.Handled = true;
                        master.Action = container;
                    }
                }
            }
            else
            {
                // Any add raised while another form is showing detaches this context, and this
                // instance never subscribes again.
                Dispose();
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;
            if (v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form != null && v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form.Title == "Farm")
            {
                if (SelectedFarm != null)
                {
                    // Saves the selected farm; unlike delete, no command check is made and the
                    // list is not reloaded.
                    v6.AppHost.Services.MBSv6Farm.UpdateItem(SelectedFarm);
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
            if (v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form != null && v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form.Title == "Farm")
            {
                if (e.Command == "Delete")
                {
                    if (SelectedFarm != null)
                    {
                        // Deletes by GUID under this principal and then reloads; the reload looks
                        // for the deleted GUID, finds none, and so clears SelectedFarm and
                        // SystemItems.
                        v6.AppHost.Services.MBSv6Farm.DeleteItem(SelectedFarm.GUID, PrincipalGUID.Value);
                        LoadFarms();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }



        #region Farms

        ObservableCollection<v6.AppHost.Services.MBSv6Farm> _FarmItems = new ObservableCollection<v6.AppHost.Services.MBSv6Farm>();

        public ObservableCollection<v6.AppHost.Services.MBSv6Farm> FarmItems
        {
            get { return _FarmItems; }
            // Replacing the collection changes the instance LoadFarms fills, since LoadFarms
            // always works on the field.
            set { _FarmItems = value; NotifyPropertyChanged("FarmItems"); }
        }

        v6.AppHost.Services.MBSv6Farm _SelectedFarm;

        public v6.AppHost.Services.MBSv6Farm SelectedFarm
        {
            get { return _SelectedFarm; }
            // _SelectedFarm must be stored before LoadSystems, which reads SelectedFarm to decide
            // what to load.
            set { base.SelectedItem = value; _SelectedFarm = value; LoadSystems(); NotifyPropertyChanged("SelectedFarm"); }
        }

        private string _Matchcode = string.Empty;
        public string Matchcode
        {
            get { return _Matchcode; }
            set
            {
                // Keeps the old value for the comparison: assigning "ab" and then "ab" again
                // reloads and notifies once.
                var item = _Matchcode;
                _Matchcode = value;
                if (item != value)
                {
                    LoadFarms();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }


        /// <summary>
        /// Rebuilds FarmItems in place, so bound views keep the same collection. It then restores
        /// the selection by GUID, because the reloaded items are new objects.
        /// </summary>
        public void LoadFarms()
        {
            // A plain object stands for "nothing selected": the as-cast below turns it into null,
            // so no reselection is tried.
            object selectedFarm = new object();
            if (SelectedFarm != null)
            {
                selectedFarm = SelectedFarm;
            }

            _FarmItems.Clear();

            foreach (v6.AppHost.Services.MBSv6Farm item in v6.AppHost.Services.MBSv6Farm.GetAllItems(PrincipalGUID.Value, Matchcode))
            {
                _FarmItems.Add(item);
            }

            v6.AppHost.Services.MBSv6Farm _Farm = selectedFarm as v6.AppHost.Services.MBSv6Farm;
            if (_Farm != null)
            {
                // If the GUID is no longer in the filtered list, FirstOrDefault yields null and
                // the selection is cleared; a Matchcode that excludes the selected farm therefore
                // deselects it.
                SelectedFarm = FarmItems.Where(item => item.GUID == _Farm.GUID).FirstOrDefault();
            }

            // Reports the finished load with the base ItemCount and the current form's GUID.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded",
                base.ItemCount, v6.AppHost.Services.MBSv6AppHostServicesInstance.ME.Form.GUID);
        }
        #endregion

        #region Systems
        ObservableCollection<v6.AppHost.Services.MBSv6System> _SystemItems = new ObservableCollection<v6.AppHost.Services.MBSv6System>();

        public ObservableCollection<v6.AppHost.Services.MBSv6System> SystemItems
        {
            get
            {
                // An empty list is reloaded on read; with no farm selected, LoadSystems just
                // clears it again, so each read repeats the load.
                if (_SystemItems.Count == 0)
                {
                    LoadSystems();
                }
                return _SystemItems;
            }
            set { _SystemItems = value; NotifyPropertyChanged("SystemItems"); }
        }

        v6.AppHost.Services.MBSv6System _SelectedSystem;

        public v6.AppHost.Services.MBSv6System SelectedSystem
        {
            get { return _SelectedSystem; }
            set { _SelectedSystem = value; NotifyPropertyChanged("SelectedSystem"); }
        }
        #endregion

        #region Systems
        public void LoadSystems()
        {
            // Clearing first means a null farm always leaves SystemItems empty.
            _SystemItems.Clear();
            if (SelectedFarm != null)
            {
                foreach (v6.AppHost.Services.MBSv6System item in v6.AppHost.Services.MBSv6System.GetAllItems(SelectedFarm))
                {
                    _SystemItems.Add(item);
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
        /// Runs on the container's Add command. The item comes from the panel's context in
        /// DataContext, while creation and reload use this context's principal and list.
        /// </summary>
        void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            MBSv6FarmContext context = container.DataContext as MBSv6FarmContext;

            if (context != null)
            {
                v6.AppHost.Services.MBSv6Farm item = context.SelectedFarm;
                // An empty title skips creation but still closes the panel. A missing server or
                // database name returns before the panel is closed, so the panel stays open.
                if (!String.IsNullOrEmpty(item.Title))
                {
                    if (String.IsNullOrEmpty(item.FarmDBServer)) return;
                    if (String.IsNullOrEmpty(item.FarmDBName)) return;
                    if (String.IsNullOrEmpty(item.SecurityDBServer)) return;
                    if (String.IsNullOrEmpty(item.SecurityDBName)) return;

                    v6.AppHost.Services.MBSv6Farm.CreateItem(item.Title, item.Description, PrincipalGUID.Value,
                        item.FarmDBServer, item.FarmDBName, item.SecurityDBServer, item.SecurityDBName);
                    LoadFarms();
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
            // Base cleanup runs first; the four removals undo the constructor's subscriptions.
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }
}
