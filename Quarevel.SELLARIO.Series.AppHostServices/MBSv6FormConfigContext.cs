/*
 * Backs the configuration page of a form in the current app. It keeps one selected form together
 * with its page layout, list type, columns, related forms, groups and users, and it lets the user
 * add forms, mark the form as a favourite and save layout choices. The constructor sets up only
 * when the host has a current form: it hooks the global item events, loads the choice lists and,
 * when exactly one app package belongs to that form, selects the form and reads its favourite.
 * Setting SelectedForm reloads every related list. Save writes the chosen titles and column
 * template visibility back to that package.
 */
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.ComponentModel;
    using System.Windows.Input;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.v6.Security.Services;
    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.v6.AppHost.Services;
    using Quarevel.SELLARIO.Series.Controls.Edit;


    /// <summary>
    /// Represents the data context of the <code>MBSv6FormConfigContext</code> class 
    /// </summary>
    public class MBSv6FormConfigContext : MBSv6ContextBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MBSv6FormConfigContext" /> class.
        /// </summary>
        /// <param name="principalGUID">The principal GUID.</param>
        /// <param name="userGUID">The user GUID.</param>
        public MBSv6FormConfigContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // One edit host for IMBSv6Form is built here and reused by every "New" command;
            // OnItemAdding swaps its DataContext and RegisterCommands rebinds its commands.
            container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Form), "Edit");

            _AddMode = string.Empty;

            // Starts empty and is filled by reference in the constructor; the package, column and
            // related-form queries all receive it, so without a current form in the host they get
            // an empty list.
            guids = new List<Guid>();

            #region Constructors ... ObservableCollection

            this._ColumnItems = new ObservableCollection<MBSv6Column>();
            this._ConfigureColumnItems = new ObservableCollection<MBSv6Column>();
            this._GroupItems = new ObservableCollection<SELLARIOGroup>();
            this._UserItems = new ObservableCollection<SELLARIOUser>();
            this._RelatedFormItems = new ObservableCollection<MBSv6Form>();
            this._FormItems = new ObservableCollection<MBSv6Form>();
            this._FormTypeItems = new ObservableCollection<string>(Enum.GetNames(typeof(SeriesFormType)));
            this._ListTypes = new ObservableCollection<SELLARIOBaseObject>();
            this._PageLayouts = new ObservableCollection<SELLARIOBaseObject>();

            #endregion

            this.IsLiveModus = false;
            this._favGUID = null;
            this._IsFormAsFavorite = false;

            // Without a current form in the host nothing is subscribed or loaded, the collections
            // stay empty and IsLiveModus stays false.
            if (MBSv6AppHostServicesInstance.ME.Form != null)
            {
                SeriesInstance.SE.PropertyChanged += OnCommandTaskRun;

                this.PropertyChanged += OnCurrentPropertyChanged;

                // The task bar of the form page "Form"; the handlers dispose this context when
                // another form is shown.
                SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
                SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
                SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);

                // Passed by ref so the call can fill or replace the list for the current app
                // config and mandant.
                MBSv6AppHostServicesInstance.ME.GetPolymorphyAppConfigs(MBSv6AppHostServicesInstance.ME.AppConfig.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, ref this.guids);

                // Page layouts and list types must be loaded before SelectedForm is set, because
                // its setter picks the selected entries from these two collections by title. The
                // forms of the principal are the list of the form page "Form", whose own form has
                // no package.
                LoadPageLayouts();

                LoadListTypes();

                LoadForms();

                // Looks up the app packages that join the principal, module and current form; only
                // a single match is treated as this configuration's package.
                var formPackages = MBSv6AppPackage.GetItemByForm(principalGUID, guids, MBSv6AppHostServicesInstance.ME.Modul.GUID, MBSv6AppHostServicesInstance.ME.Form.GUID);
                
                // A null result ends setup early: no form is selected and live mode stays off, so
                // the Favorite box never writes.
                if (formPackages == null)
                {
                    return;
                }

                // With zero or several packages formPackage stays null; SelectedForm is then not
                // set here and Save writes nothing to a package.
                if (formPackages.Count == 1)
                {
                    formPackage = formPackages.FirstOrDefault();

                    this.SelectedForm = MBSv6AppHostServicesInstance.ME.Form;

                    // The form's stored favourite gives the Favorite box its state and _favGUID,
                    // set before live mode so that nothing is written.
                    MBSv6Favorite fav = MBSv6Favorite.GetAllItems(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, this.SelectedForm.Type).FirstOrDefault(item => item.ReferenceGUID == this.SelectedForm.GUID);
                    if (fav != null)
                    {
                        this._favGUID = fav.GUID;
                        this.IsFormAsFavorite = true;
                    }

                    // Its form loaded, the Favorite box of the options panel writes the favourite.
                    this.IsLiveModus = true;
                }
            }            
        }

        /// <summary>
        /// The edit panel handed to the master page when a new form is added.
        /// </summary>
        private SeriesEditContainer container;

        private string _AddMode;
        private List<Guid> guids;
        /// <summary>
        /// The one package found by the constructor, or null; the SelectedForm setter reads its
        /// layout and list type titles and Save writes them back.
        /// </summary>
        private MBSv6AppPackage formPackage;

        #region Add new Form

        private MBSv6Form _SelectedForm;

        private SELLARIOBaseObject _SelectedListType;

        private SELLARIOBaseObject _SelectedPageLayout;

        #endregion

        #region Add new Form

        #region Column

        private ObservableCollection<MBSv6Column> _ColumnItems;
        #endregion

        #region Group

        private ObservableCollection<SELLARIOGroup> _GroupItems;

        #endregion
        #region Users

        private ObservableCollection<SELLARIOUser> _UserItems;

        #endregion
        #region RelatedForms

        private ObservableCollection<MBSv6Form> _RelatedFormItems;

        #endregion

        #region Object
        private ObservableCollection<SELLARIOBaseObject> _ListTypes;
        private ObservableCollection<SELLARIOBaseObject> _PageLayouts;
        #endregion

        #endregion

        #region ConfigureColumn

        private ObservableCollection<MBSv6Column> _ConfigureColumnItems;

        #endregion

        /// <summary>
        /// False during construction, so IsFormAsFavorite only notifies while the stored state is
        /// read; it becomes true only after a form with exactly one package has been loaded.
        /// </summary>
        public bool IsLiveModus;

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="MBSv6FormConfigContext" /> is reclaimed by garbage collection.
        /// </summary>
        ~MBSv6FormConfigContext()
        {
            // Only the two PropertyChanged handlers are detached here; the three item events of
            // SeriesGlobalContext are detached in Dispose.
            SeriesInstance.SE.PropertyChanged -= OnCommandTaskRun;

            this.PropertyChanged -= OnCurrentPropertyChanged;
        }

        #region Methods ... overrided

        /// <summary>
        /// On the event of adding item
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            // An event already handled by an earlier subscriber is left alone, so only one handler
            // acts on each command.
            if (e.Handled)
                return;

            // The handlers act only while the host shows the form page titled "Form"; any other
            // page disposes this context, which unhooks it from the global events.
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Form")
            {
                // Other commands on that page pass through unhandled.
                if (e.Command == "New")
                {
                    RegisterCommands();

                    // The new form is edited in a separate MBSv6FormContext holding an empty
                    // MBSv6Form; OnAdd later reads the title, description, type, layout and list
                    // type from it.
                    var c = new MBSv6FormContext(this.PrincipalGUID.Value, this.UserGUID.Value, "Form", true)
                    {
                        SelectedForm = new MBSv6Form()
                    };

                    container.EditType = "Add";

                    _AddMode = "Add";

                    container.DataContext = c;

                    container.InterfaceType = typeof(IMBSv6Form);

                    var masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    // Handled is set only when a master page exists to show the edit panel;
                    // otherwise the event stays open for other subscribers.
                    if (masterPage != null)
                    {
                        e.Handled = true;

                        masterPage.Action = container;
                    }                        
                }
            }
            else
            {
                this.Dispose();
            }           
        }

		/// <summary>
        /// On the event of updating item
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
                return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Form")
            {
                // A missing page layout or list type ends the method before anything is stored and
                // leaves the event unhandled, so both must be chosen before an update is saved.
                if (this.SelectedPageLayout == null)
                    return;

                // The form stores titles, not objects; for example a selected layout titled
                // "Columns" becomes PageLayoutValue "Columns".
                this.SelectedForm.PageLayoutValue = this.SelectedPageLayout.Title;

                if (this.SelectedListType == null)
                    return;

                this.SelectedForm.ListTypeValue = this.SelectedListType.Title;

                if (this.SelectedForm != null)
                {
                    // Persists the form with both titles copied in and marks the update as
                    // handled.
                    MBSv6Form.UpdateItem(this.SelectedForm);

                    e.Handled = true;
                }
            }
            else
            {
                this.Dispose();
            }           
        }

		/// <summary>
        /// On the event of deleting item
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
                return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Form")
            {
                // For "Delete" with a form selected, this method only marks the event as handled;
                // it removes nothing itself.
                if (e.Command == "Delete")
                {
                    if (this.SelectedForm != null)
                    {
                        e.Handled = true;
                    }
                }
            }
            else
            {
                this.Dispose();
            }           
        }

        private void OnCommandTaskRun(object sender, PropertyChangedEventArgs e)
        {
            // Command bindings are rebuilt when the shared instance reports a property named
            // "Assign Column".
            if (e.PropertyName == "Assign Column")
            {
                this.RegisterCommands();
            }
        }


        /// <summary>
        /// On the Event of Changing SelectedItem
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the event arguments</param>
        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        #endregion Methods

        #region Form

        public MBSv6Form SelectedForm
        {
            get
            {
                return this._SelectedForm;
            }

            set
            {
                // The base class receives the same object as its SelectedItem before the local
                // field is set.
                base.SelectedItem = value;

                this._SelectedForm = value;

                if (value != null)
                {
                    // A layout is looked up only when the form itself has a PageLayoutValue; if
                    // that is empty, the previous selection is kept even when the package has a
                    // value. Example: form value "A" and package value "B" select the entry titled
                    // "B".
                    if (!string.IsNullOrEmpty(value.PageLayoutValue))
                    {
                        // The form's package of this configuration holds its page layout; a form
                        // chosen on the form page "Form" has none and shows its own.
                        this.SelectedPageLayout = this.PageLayoutItems.Where(item => item.Title == (formPackage != null ? formPackage.PageLayoutValue : value.PageLayoutValue)).FirstOrDefault();
                    }

                    if (!string.IsNullOrEmpty(value.ListTypeValue))
                    {
                        // As with the page layout. If no list type has that title,
                        // FirstOrDefault yields null and clears the selection.
                        this.SelectedListType = this.ListTypeItems.Where(item => item.Title == (formPackage != null ? formPackage.ListTypeValue : value.ListTypeValue)).FirstOrDefault();
                    }
                }

                // All four related lists are reloaded for the new form; with a null form each of
                // them is simply cleared.
                this.LoadRelatedColumns();
                this.LoadRelatedRelatedForms();
                this.LoadRelatedGroups();
                this.LoadRelatedUsers();

                // SelectedFormType is notified too, because its getter reads through SelectedForm.
                this.NotifyPropertyChanged("SelectedForm");
                this.NotifyPropertyChanged("SelectedFormType");
            }
        }

        #region Forms

        private ObservableCollection<MBSv6Form> _FormItems;

        public ObservableCollection<MBSv6Form> FormItems
        {
            get
            {
                return _FormItems;
            }

            set
            {
                _FormItems = value;

                NotifyPropertyChanged("FormItems");
            }
        }

        /// <summary>
        /// All forms of the principal whose name or description contains the matchcode.
        /// </summary>
        public void LoadForms()
        {
            // The existing collection is cleared rather than replaced, so bindings to FormItems
            // stay attached; Matchcode comes from the base class.
            _FormItems.Clear();

            foreach (MBSv6Form aForm in MBSv6Form.GetAllItems(this.PrincipalGUID.Value, Matchcode))
            {
                _FormItems.Add(aForm);
            }
        }

        private ObservableCollection<string> _FormTypeItems;

        public ObservableCollection<string> FormTypeItems
        {
            get
            {
                return _FormTypeItems;
            }

            set
            {
                _FormTypeItems = value;

                NotifyPropertyChanged("FormTypeItems");
            }
        }

        /// <summary>
        /// The type of the selected form.
        /// </summary>
        public string SelectedFormType
        {
            get
            {
                // With no form there is no type, so a bound selector shows nothing.
                return this.SelectedForm != null ? this.SelectedForm.Type : null;
            }

            set
            {
                // With no form the value is dropped, but the change notification is still raised.
                if (this.SelectedForm != null)
                {
                    this.SelectedForm.Type = value;
                }

                NotifyPropertyChanged("SelectedFormType");
            }
        }

        #endregion

        #region Column

        public ObservableCollection<MBSv6Column> ColumnItems
        {
            get
            {
                return _ColumnItems;
            }

            set
            {
                _ColumnItems = value;

                NotifyPropertyChanged("ColumnItems");
            }
        }

        /// <summary>
        /// Load related Items
        /// </summary>
        public void LoadRelatedColumns()
        {
            _ColumnItems.Clear();

            if (this.SelectedForm != null)
            {
                // The result of this call is not read; the list is copied from the host's
                // GlobalColumnsObjectCollectionByTable as it stands after the call.
                MBSv6Column.GetAllItemsByForm(this.SelectedForm, guids);

                foreach (MBSv6Column afcol in MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable)
                {
                    _ColumnItems.Add(afcol);
                }
            }
        }

        private MBSv6Column _RelatedColumn;

        /// <summary>
        /// The column chosen in the "Columns" list of the form page; SeriesFormOrder moves it.
        /// </summary>
        public MBSv6Column RelatedColumn
        {
            get
            {
                return _RelatedColumn;
            }

            set
            {
                _RelatedColumn = value;

                NotifyPropertyChanged("RelatedColumn");
            }
        }

        #endregion

        #region ConfigureColumn

        public ObservableCollection<MBSv6Column> ConfigureColumnItems
        {
            get
            {
                // The getter rebuilds the list from ColumnItems on every read, so it follows the
                // current columns, and any collection set through the setter is cleared and
                // refilled on the next read.
                this._ConfigureColumnItems.Clear();

                // Ordered by title and limited to six control types: text, multiline text,
                // integer, numeric, date-time and date. Example: columns "B" (Text), "A" (Date)
                // and "C" of another type yield "A", "B".
                foreach (MBSv6Column item in ColumnItems.OrderBy(item => item.Title))
                {
                    if (item.ControlType == TextControlTypeENUM.Text
                        || item.ControlType == TextControlTypeENUM.MultilineText
                        || item.ControlType == TextControlTypeENUM.Integer
                        || item.ControlType == TextControlTypeENUM.Numeric
                        || item.ControlType == TextControlTypeENUM.DateTime
                        || item.ControlType == TextControlTypeENUM.Date
                        )
                    {
                        this._ConfigureColumnItems.Add(item);
                    }
                }

                return _ConfigureColumnItems;
            }

            set
            {
                _ConfigureColumnItems = value;

                NotifyPropertyChanged("ConfigureColumnItems");
            }
        }
        #endregion

        #region Group

        public ObservableCollection<SELLARIOGroup> GroupItems
        {
            get
            {
                return _GroupItems;
            }

            set
            {
                _GroupItems = value;

                NotifyPropertyChanged("GroupItems");
            }
        }

        /// <summary>
        /// Load related Items
        /// </summary>
        public void LoadRelatedGroups()
        {
            _GroupItems.Clear();

            if (this.SelectedForm != null)
            {
                // Groups linked to the selected form within this principal, queried with the
                // context's user id.
                foreach (SELLARIOGroup agroups in SELLARIOGroup.GetAllGroupsByRelatedForm(this.PrincipalGUID.Value, this.SelectedForm.GUID, this.UserGUID))
                {
                    _GroupItems.Add(agroups);
                }
            }
        }
        #endregion

        #region Users

        public ObservableCollection<SELLARIOUser> UserItems
        {
            get
            {
                return _UserItems;
            }

            set
            {
                _UserItems = value;

                NotifyPropertyChanged("UserItems");
            }
        }

        /// <summary>
        /// Load related Items
        /// </summary>
        public void LoadRelatedUsers()
        {
            _UserItems.Clear();

            if (this.SelectedForm != null)
            {
                // Users that reference the selected form within the current mandant.
                foreach (SELLARIOUser aUser in SELLARIOUser.GetAllUsersByReference(this.SelectedForm.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID))
                {
                    _UserItems.Add(aUser);
                }
            }
        }


        #endregion

        #region RelatedFormItem

        public ObservableCollection<MBSv6Form> RelatedFormItems
        {
            get
            {
                return _RelatedFormItems;
            }

            set
            {
                _RelatedFormItems = value;

                NotifyPropertyChanged("RelatedFormItems");
            }
        }

        /// <summary>
        /// Load related Related Form Item
        /// </summary>
        public void LoadRelatedRelatedForms()
        {
            _RelatedFormItems.Clear();

            if (this.SelectedForm != null)
            {
                // Related forms are queried with the same app config list as the columns.
                foreach (MBSv6Form aRelForm in MBSv6Form.GetAllRelatedForms(this.SelectedForm, guids))
                {
                    _RelatedFormItems.Add(aRelForm);
                }
            }
        }

        #endregion

        #endregion

        public ObservableCollection<SELLARIOBaseObject> ListTypeItems
        {
            get
            {
                return this._ListTypes;
            }

            set
            {
                this._ListTypes = value;
            }
        }

        public SELLARIOBaseObject SelectedListType
        {
            get
            {
                return this._SelectedListType;
            }

            set
            {
                this._SelectedListType = value;

                NotifyPropertyChanged("SelectedListType");
            }
        }

        public void LoadListTypes()
        { 
            // selectedListType holds the current selection so it can be looked up again by title
            // after the list is rebuilt. The bare object placeholder fails the cast below, so no
            // selection is restored in that case.
            var selectedListType = new object();

            if (this._SelectedListType != null)
            {
                selectedListType = this._SelectedListType;
            }

            // Every rebuild creates new SELLARIOBaseObject instances, so the old selection is no
            // longer a member of the list and has to be found again by title.
            this._ListTypes.Clear();

            // One entry for each SeriesListType name that also appears in
            // SeriesHelper.AllowedListTypes, in enum order.
            foreach (string aTitle in Enum.GetNames(typeof(SeriesListType)))
            {
                if (SeriesHelper.AllowedListTypes.Contains(aTitle))
                {
                    if (SeriesHelper.AllowedListTypes.Contains(aTitle))
                    {
                        var newListType = new SELLARIOBaseObject();
                        {
                            newListType.Title = aTitle;
                        }

                        this._ListTypes.Add(newListType);
                    }
                }
            }

            var listType = selectedListType as SELLARIOBaseObject;

            if (listType != null)
            {
                // If that title is no longer allowed, FirstOrDefault yields null and the selection
                // is cleared.
                this.SelectedListType = this.ListTypeItems.Where(item => item.Title == listType.Title).FirstOrDefault();
            }
        }

        public ObservableCollection<SELLARIOBaseObject> PageLayoutItems
        {
            get
            {
                return this._PageLayouts;
            }

            set
            {
                this._PageLayouts = value;
            }
        }

        public SELLARIOBaseObject SelectedPageLayout
        {
            get
            {
                return this._SelectedPageLayout;
            }

            set
            {
                this._SelectedPageLayout = value;

                NotifyPropertyChanged("SelectedPageLayout");
            }
        }

        public void LoadPageLayouts()
        {
            // Built like the list types, but the current SelectedPageLayout is not looked up again
            // after the rebuild.
            this._PageLayouts.Clear();

            foreach (string aTitle in Enum.GetNames(typeof(SeriesPageLayoutType)))
            {
                if (SeriesHelper.AllowedPageLayouts.Contains(aTitle))
                {
                    if (SeriesHelper.AllowedPageLayouts.Contains(aTitle))
                    {
                        var newPageLayout = new SELLARIOBaseObject();
                        {
                            newPageLayout.Title = aTitle;
                        }

                        this._PageLayouts.Add(newPageLayout);
                    }
                }
            }
        }

        private bool _IsFormAsFavorite;

        /// <summary>
        /// Id of the stored favourite for the selected form. The constructor reads it, and it is
        /// also set when a favourite is created; it is used to delete the favourite when the box is
        /// cleared.
        /// </summary>
        internal Guid? _favGUID;

        public bool IsFormAsFavorite
        {
            get
            {
                return this._IsFormAsFavorite;
            }

            set
            {
                this._IsFormAsFavorite = value;

                NotifyPropertyChanged("IsFormAsFavorite");

                // Outside live mode only the displayed state changes, which lets the constructor
                // show a stored favourite without creating it again.
                if (!IsLiveModus)
                    return;

                // Checking the box creates a favourite from the form's title, type and id for the
                // current user and mandant; the returned id is kept only if an item came back.
                if (value)
                {
                    MBSv6Favorite afav = MBSv6Favorite.CreateItem(
                        this.SelectedForm.Title, this.SelectedForm.Type,
                        this.SelectedForm.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

                    if (afav != null)
                    {
                        this._favGUID = afav.GUID;
                    }
                }
                else
                {
                    // Unchecking the box deletes only a favourite whose id is known; without one,
                    // nothing is removed.
                    if (this._favGUID.HasValue)
                    {
                        MBSv6Favorite.DeleteItem(this._favGUID.Value, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                    }
                }
            }
        }

        #region Helpers ...

        /// <summary>
        /// Helper for registering the commands
        /// </summary>
        private void RegisterCommands()
        {
            // Cleared first so that a repeated "New" does not bind OnAdd twice on the container.
            container.CommandBindings.Clear();

            CommandBinding addBinding = new CommandBinding(SeriesCommands.Add);
            addBinding.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(addBinding);
        }

        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            // The new form lives in the edit panel's MBSv6FormContext, not in this instance.
            var c = container.DataContext as MBSv6FormContext;
            // A form without a title is not created, but the panel is still closed below.
            if (c != null && c.SelectedForm != null && !string.IsNullOrEmpty(c.SelectedForm.Title))
            {
                // Without a choice the form gets the page layout and list type of SeriesCreateForm.
                string pageLayout = c.SelectedPageLayout != null ? c.SelectedPageLayout.Title : "Columns";
                string listType = c.SelectedListType != null ? c.SelectedListType.Title : "ListView";

                MBSv6Form.CreateItem(c.SelectedForm.Title, c.SelectedForm.Description, c.SelectedFormType, this.PrincipalGUID.Value, pageLayout, listType, "");
                LoadForms();
            }

            // The edit panel is closed on every Add, whether or not a form was created.
            var masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                masterPage.Action = null;
            }
        }

        #endregion

        /// <summary>
        /// Saves this instance.
        /// </summary>
        public override void Save()
        {
            // The base save runs first; the package part below runs only when a form is selected
            // and the constructor found a package.
            base.Save();

            if (this.SelectedForm != null)
            {
                if (formPackage != null)
                {
                    if (this.SelectedPageLayout != null)
                    {
                        formPackage.PageLayoutValue = this.SelectedPageLayout.Title;
                    }

                    if (this.SelectedListType != null)
                    {
                        formPackage.ListTypeValue = this.SelectedListType.Title;
                    }

                    // Reading ConfigureColumnItems rebuilds it here, so the visibility flags come
                    // from the current ColumnItems objects of the six allowed types.
                    foreach (MBSv6Column item in ConfigureColumnItems)
                    {
                        MBSv6Column.UpdateItemTemplate(formPackage.FormGUID, item.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, item.IsItemTemplateVisible);
                    }

                    // The package is stored once, after the titles are copied and the column
                    // templates are updated.
                    MBSv6AppPackage.UpdateItem(formPackage);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();

            SeriesInstance.SE.PropertyChanged -= OnCommandTaskRun;

            this.PropertyChanged -= OnCurrentPropertyChanged;

            // Removing a newly created delegate works because delegates with the same target and
            // method compare equal, so the handlers added in the constructor are found.
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
        }
    }
}
