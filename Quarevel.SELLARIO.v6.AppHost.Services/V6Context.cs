/*
 * Two list-and-edit contexts, one for system types with their systems and one for versions with
 * their app configurations. Each loads its main list when built and refills a child list whenever
 * the selection changes. Each hooks the global add, update and delete workers but acts only while
 * the open form has the matching title, and marks the event handled so later listeners skip it. An
 * add request fills a shared edit container with a second, detached context holding a blank item.
 * The container's Add command then stores that item, reloads the list and closes the panel.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Holds the system-type list, the selected type and the systems of that type, and answers the
    /// item workers while the "System" form is open.
    /// </summary>
    public class MBSv6SystemTypeContext : MBSv6ContextBase
    {
        /// <summary>
        /// Set only through SelectedSystemType, so the systems list is refilled on every change.
        /// </summary>
        private MBSv6SystemType _SelectedSystemType;
        private MBSv6System _SelectedSystem;

        /// <summary>
        /// One edit host per context, reused for every add; RegisterCommands rebinds it each time
        /// it is shown.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6SystemType), "Edit");

        private ObservableCollection<MBSv6SystemType> _SystemTypeItems = new ObservableCollection<MBSv6SystemType>();
        private ObservableCollection<MBSv6System> _SystemItems = new ObservableCollection<MBSv6System>();

        /// <summary>
        /// The list is loaded before subscribing, so no worker reaches a context whose list is
        /// still empty.
        /// </summary>
        public MBSv6SystemTypeContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            LoadSystemTypes();
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// Removing with a fresh delegate matches the subscribed one, because delegates compare
        /// equal by target and method.
        /// </summary>
        ~MBSv6SystemTypeContext()
        {
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// Shows the add panel for a "New" command on the "System" form; any add request raised
        /// while another form is open makes this context detach itself instead.
        /// </summary>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            // A context that already took the request leaves it alone, so one add never opens two
            // panels.
            if (e.Handled == true) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System")
            {
                if (e.Command == "New")
                {
                    RegisterCommands();

                    // The temporary context loads its own list and subscribes in its constructor;
                    // disposing it right away leaves only this page context listening.
                    MBSv6SystemTypeContext c = new MBSv6SystemTypeContext((Guid)this.PrincipalGUID, (Guid)this.UserGUID);
                    // The panel's context only holds the new item; left on the workers it would answer
                    // them once this page is shown again.
                    c.Dispose();
                    // Setting the blank item also runs LoadSystems on it and makes it the base
                    // SelectedItem, which the edit panel binds to.
                    c.SelectedSystemType = new MBSv6SystemType();

                    container.EditType = "Add";
                    container.DataContext = c;
                    container.InterfaceType = typeof(IMBSv6SystemType);

                    // Without a master page the request stays unhandled and no panel appears,
                    // though the command binding is already in place.
                    ISeriesMasterPage mp = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    if (mp != null)
                    {
                        e.Handled = true;
                        mp.Action = container;
                    }
                }
            }
            else
            {
                // Detaching here drops this context from the workers once its page is no longer
                // the open form.
                Dispose();
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled == true) return;

            // As adding and deleting, an update is taken only while the "System" form is open, so
            // the screen that is open saves its own item.
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System" && this.SelectedSystemType != null)
            {
                // The selected item is written as it stands, already changed through bindings; the
                // list is not reloaded afterwards.
                MBSv6SystemType.UpdateItem(this.SelectedSystemType);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Deletes the selected type on a "Delete" command; with no selection the request stays
        /// unhandled for other listeners.
        /// </summary>
        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled == true) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "System")
            {
                if (e.Command == "Delete")
                {
                    if (this.SelectedSystemType != null)
                    {
                        MBSv6SystemType.DeleteItem(this.SelectedSystemType.GUID, (Guid)this.PrincipalGUID);
                        // Reloading after the delete clears the selection, because its GUID no
                        // longer matches any reloaded item.
                        LoadSystemTypes();
                        e.Handled = true;
                    }
                }
            }
            else
            {
                // As in OnItemAdding, another open form makes this context detach itself.
                Dispose();
            }
        }

        public ObservableCollection<MBSv6SystemType> SystemTypeItems
        {
            get
            {
                return this._SystemTypeItems;
            }
            set
            {
                this._SystemTypeItems = value;
                this.NotifyPropertyChanged("SystemTypeItems");
            }
        }

        /// <summary>
        /// Order matters: the field is set before LoadSystems reads it, and the change is announced
        /// only after the systems list is refilled.
        /// </summary>
        public MBSv6SystemType SelectedSystemType
        {
            get
            {
                return this._SelectedSystemType;
            }
            set
            {
                this.SelectedItem = value;

                this._SelectedSystemType = value;
                LoadSystems();

                this.NotifyPropertyChanged("SelectedSystemType");
            }
        }

        /// <summary>
        /// Reloads the list but keeps the selection by GUID. For example, if GUID A was selected
        /// and A is still returned, A's new instance is selected again; if A is gone,
        /// FirstOrDefault leaves the selection null.
        /// </summary>
        public void LoadSystemTypes()
        {
            Guid _guid = Guid.Empty;
            if (this.SelectedSystemType != null)
            {
                _guid = SelectedSystemType.GUID;
            }
            // Clearing the selection first also empties the systems list through the setter,
            // before the list is cleared.
            this.SelectedSystemType = null;

            this._SystemTypeItems.Clear();
            foreach (MBSv6SystemType s in MBSv6SystemType.GetAllItems((Guid)this.PrincipalGUID))
            {
                this._SystemTypeItems.Add(s);
            }

            // Guid.Empty marks that nothing was selected, so no lookup is made.
            if(_guid!=Guid.Empty)
            {
                this.SelectedSystemType = (from item in this.SystemTypeItems where item.GUID == _guid select item).FirstOrDefault();
            }
            // Announces the new count to the form whose GUID is given, which expects a form to be
            // open.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", this.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID);
        }

        public ObservableCollection<MBSv6System> SystemItems
        {
            get
            {
                return this._SystemItems;
            }
            set
            {
                this._SystemItems = value;
                this.NotifyPropertyChanged("SystemItems");
            }
        }

        public MBSv6System SelectedSystem
        {
            get
            {
                return this._SelectedSystem;
            }
            set
            {
                this._SelectedSystem = value;
                this.NotifyPropertyChanged("SelectedSystem");
            }
        }

        /// <summary>
        /// Refills the collection in place, so bindings to SystemItems see the change without a
        /// property notification.
        /// </summary>
        public void LoadSystems()
        {
            this._SystemItems.Clear();

            if (this.SelectedSystemType != null)
            {
                foreach (MBSv6System s in MBSv6System.GetAllItems(SelectedSystemType))
                {
                    this._SystemItems.Add(s);
                }
            }
        }

        /// <summary>
        /// Clearing first keeps a single Add binding on the container, however many times "New" is
        /// raised.
        /// </summary>
        private void RegisterCommands()
        {
            container.CommandBindings.Clear();

            CommandBinding addBinding = new CommandBinding(SeriesCommands.Add);
            addBinding.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(addBinding);
        }

        /// <summary>
        /// Runs for the container's Add command: it reads the item from the panel's context, but
        /// creates and reloads through this page context.
        /// </summary>
        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            MBSv6SystemTypeContext ctx = container.DataContext as MBSv6SystemTypeContext;
            if (ctx != null)
            {
                // The panel's context holds the blank item set in OnItemAdding, now filled in by
                // the edit form.
                MBSv6SystemType item = ctx.SelectedSystemType;
                // An empty title creates nothing, but the panel is still closed below.
                if (!String.IsNullOrEmpty(item.Title))
                {
                    // Only the title and description are passed; the new item gets this context's
                    // principal.
                    MBSv6SystemType.CreateItem(item.Title, item.Description, (Guid)this.PrincipalGUID);
                    LoadSystemTypes();
                }
            }

            ISeriesMasterPage mp = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (mp != null)
            {
                // Clearing the action closes the edit panel, whether or not an item was created.
                mp.Action = null;
            }
        }

        /// <summary>
        /// The base is disposed first; then the three handlers are removed so the static workers
        /// stop calling this context.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }

    /// <summary>
    /// Dispose detaches it from the item workers; the program disposes it when its page is
    /// replaced.
    /// </summary>
    public class MBSv6VersionContext : MBSv6ContextBase
    {
        private MBSv6Version _SelectedVersion;
        private MBSv6AppConfig _SelectedAppConfig;

        /// <summary>
        /// Serves the version add panel as the system-type container serves its own; bindings are
        /// replaced by RegisterCommands.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Version), "Edit");

        private ObservableCollection<MBSv6Version> _VersionItems = new ObservableCollection<MBSv6Version>();
        private ObservableCollection<MBSv6AppConfig> _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();

        /// <summary>
        /// As with the system-type context, the list is loaded before the workers are hooked.
        /// </summary>
        public MBSv6VersionContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {

            LoadVersions();
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        /// <summary>
        /// Unlike the system-type context, any add request while the "Version" form is open opens
        /// the panel, whatever its command, and this context never detaches itself on another form.
        /// </summary>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled == true) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Version")
            {
                RegisterCommands();

                MBSv6VersionContext c = new MBSv6VersionContext((Guid)this.PrincipalGUID, (Guid)this.UserGUID);
                // The panel's context only holds the new item; left on the workers it would answer
                // them once this page is shown again.
                c.Dispose();
                // The blank version also loads its app configurations through the setter, and
                // becomes the base SelectedItem the panel binds to.
                c.SelectedVersion = new MBSv6Version();

                container.EditType = "Add";
                container.DataContext = c;
                container.InterfaceType = typeof(IMBSv6Version);

                ISeriesMasterPage mp = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                if (mp != null)
                {
                    e.Handled = true;
                    mp.Action = container;
                }
            }
        }

        /// <summary>
        /// Saves the selected version and then reloads, so the list shows the stored values;
        /// nothing happens without a selection.
        /// </summary>
        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled == true) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Version")
            {
                if (this.SelectedVersion != null)
                {
                    MBSv6Version.UpdateItem(this.SelectedVersion);
                    LoadVersions();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Any delete request on the "Version" form removes the selected version; no command name
        /// is checked.
        /// </summary>
        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled == true) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Version")
            {
                if (this.SelectedVersion != null)
                {
                    MBSv6Version.DeleteItem(this.SelectedVersion.GUID, (Guid)this.PrincipalGUID);
                    // After the reload the deleted version no longer matches, so the selection
                    // becomes null and its configurations are cleared.
                    LoadVersions();
                    e.Handled = true;
                }
            }
        }

        public ObservableCollection<MBSv6Version> VersionItems
        {
            get
            {
                return this._VersionItems;
            }
            set
            {
                this._VersionItems = value;
                this.NotifyPropertyChanged("VersionItems");
            }
        }

        /// <summary>
        /// As with SelectedSystemType, the field is set before LoadAppConfigs reads it, and the
        /// notification follows the refill.
        /// </summary>
        public MBSv6Version SelectedVersion
        {
            get
            {
                return this._SelectedVersion;
            }
            set
            {
                this.SelectedItem = value;

                this._SelectedVersion = value;
                LoadAppConfigs();

                this.NotifyPropertyChanged("SelectedVersion");
            }
        }

        /// <summary>
        /// Keeps the selection across a reload, matching by GUID rather than by instance.
        /// </summary>
        public void LoadVersions()
        {
            // A plain object stands for no selection; the later cast to MBSv6Version yields null,
            // so the lookup is skipped.
            Object oItem = new object();
            if (this.SelectedVersion != null)
            {
                oItem = SelectedVersion;
            }

            // The selection is not cleared first, so the configurations list keeps the old entries
            // until the selection is set again.
            this._VersionItems.Clear();
            foreach (MBSv6Version v in MBSv6Version.GetAllItems((Guid)this.PrincipalGUID))
            {
                this._VersionItems.Add(v);
            }

            MBSv6Version version = oItem as MBSv6Version;
            if (version != null)
            {
                // If the remembered GUID is no longer in the list, FirstOrDefault sets the
                // selection to null.
                this.SelectedVersion = (from item in this.VersionItems where item.GUID == version.GUID select item).FirstOrDefault();
            }
            // Sends the new count to the open form, which must be present at this point.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", this.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID);
        }

        public ObservableCollection<MBSv6AppConfig> AppConfigItems
        {
            get
            {
                return this._AppConfigItems;
            }
            set
            {
                this._AppConfigItems = value;
                this.NotifyPropertyChanged("AppConfigItems");
            }
        }

        public MBSv6AppConfig SelectedAppConfig
        {
            get
            {
                return this._SelectedAppConfig;
            }
            set
            {
                this._SelectedAppConfig = value;
                this.NotifyPropertyChanged("SelectedAppConfig");
            }
        }

        /// <summary>
        /// Refills the collection in place; with no selected version it is left empty.
        /// </summary>
        public void LoadAppConfigs()
        {
            this._AppConfigItems.Clear();

            if (this.SelectedVersion != null)
            {
                // Configurations are fetched by the version's GUID together with its MandantGUID.
                foreach (MBSv6AppConfig a in MBSv6AppConfig.GetAllItemsByVersion(this.SelectedVersion.GUID, this.SelectedVersion.MandantGUID))
                {
                    this._AppConfigItems.Add(a);
                }
            }
        }

        private void RegisterCommands()
        {
            container.CommandBindings.Clear();

            CommandBinding addBinding = new CommandBinding(SeriesCommands.Add);
            addBinding.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(addBinding);
        }

        /// <summary>
        /// Creates the version typed in the panel, reloads this page's list and closes the panel;
        /// an empty title only closes it.
        /// </summary>
        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            MBSv6VersionContext ctx = container.DataContext as MBSv6VersionContext;
            if (ctx != null)
            {
                MBSv6Version item = ctx.SelectedVersion;
                if (!String.IsNullOrEmpty(item.Title))
                {
                    // Only title and description are passed; the principal comes from this page
                    // context, not from the item.
                    MBSv6Version.CreateItem(item.Title, item.Description, (Guid)this.PrincipalGUID);
                    LoadVersions();
                }
            }

            ISeriesMasterPage mp = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (mp != null)
            {
                mp.Action = null;
            }
        }

        /// <summary>
        /// The base is disposed first; then the handlers are removed, so a disposed panel context
        /// never answers the workers.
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
