/*
 * Backs a page that lists stored custom control templates of one type (by default "Master Page"),
 * filtered by a match code, and answers the global add, update and delete workers for that page.
 * The constructor loads the list and subscribes three handlers to SeriesGlobalContext.ME. Each
 * handler acts only while the host's current form title equals TemplateType and this instance is
 * the page layout context; otherwise it unsubscribes. "New" opens a shared edit container bound to
 * a second, unsubscribed context, and its Add command reads a XAML file and stores it as a
 * template. Delete first clears references from app configs and packages, then removes the
 * template and reloads.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    public class SELLARIOCustomTemplateContext : SeriesBaseContext
    {
        #region Fields
            /// <summary>
            /// Replaced by the constructor argument; it is both the filter passed to
            /// SeriesCustomTemplate.GetAllItems and the value compared with the current form title
            /// in every handler.
            /// </summary>
            private string _TemplateType = "Master Page";
            /// <summary>
            /// Passed as the third filter to GetAllItems; starts empty, so the constructor's first
            /// load uses an empty match code.
            /// </summary>
            private string _Matchcode = string.Empty;
            /// <summary>
            /// The same instance is cleared and refilled by LoadTemplates, so views bound to it see
            /// the changes without a TemplateItems notification.
            /// </summary>
            private ObservableCollection<SeriesCustomTemplate> _TemplateItems = new ObservableCollection<SeriesCustomTemplate>();
            private SeriesCustomTemplate _SelectedTemplate;
        #endregion

        #region Public Properties
            public string TemplateType
            {
                get { return _TemplateType; }
                set
                {
                    _TemplateType = value;
                }
            }

            /// <summary>
            /// A changed value reloads the list before notifying, so listeners see the filtered
            /// items already in place; assigning the current value does nothing.
            /// </summary>
            public string Matchcode
            {
                get { return _Matchcode; }
                set 
                { 
                    string _old = _Matchcode;
                    _Matchcode = value;
                    if (_old != value)
                    {
                        this.LoadTemplates();
                        this.NotifyPropertyChanged("Matchcode");
                    }
                    
                }
            }

            public ObservableCollection<SeriesCustomTemplate> TemplateItems
            {
                get
                {
                    return this._TemplateItems;
                }
                // LoadTemplates works on the field, so after a replacement it fills the new
                // collection.
                set
                {
                    this._TemplateItems = value;
                    this.NotifyPropertyChanged("TemplateItems");
                }
            }

            public SeriesCustomTemplate SelectedTemplate
            {
                get
                {
                    return this._SelectedTemplate;
                }
                set
                {
                    // Also writes the base class's SelectedItem, so both selections always hold
                    // the same object.
                    this.SelectedItem = value;
                    this._SelectedTemplate = value;
                    this.NotifyPropertyChanged("SelectedTemplate");
                }
            }
        #endregion

        #region Construction and Destruction
            /// <summary>
            /// An instance field initializer, so every context, including the short-lived editor
            /// context, builds its own edit host for IMBSv6Farm before its constructor body runs.
            /// </summary>
            SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Farm), "Edit");

            public SELLARIOCustomTemplateContext(System.Guid principalGUID, System.Guid userGUID, string templateType) : base(principalGUID, userGUID)
            {
                _TemplateType = templateType;
                // Runs before the handlers are subscribed, so the ListLoaded worker fired here
                // cannot reach this instance's own handlers.
                this.LoadTemplates();
                SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
                SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
                SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
            }

            ~SELLARIOCustomTemplateContext()
            {
                // A new delegate for the same method and target compares equal to the one added in
                // the constructor, so this removes that subscription.
                SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
                SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
                SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            }
        #endregion

        #region Series Methods
            private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
            {
                if (e.Handled)
                    return;

                // All three conditions must hold: a form is open, its title equals TemplateType,
                // and this instance is the page's layout context.
                if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == TemplateType && SeriesHelper.GetPageLayoutContext() == this)
                {
                    if (e.Command == "New")
                    {
                        // Clearing and rebinding on each "New" keeps a single OnAdd handler on the
                        // container; without the clear, repeated "New" commands would stack
                        // handlers and create the template once per handler.
                        this.RegisterCommands();
                        SELLARIOCustomTemplateContext cont = new SELLARIOCustomTemplateContext(this.PrincipalGUID.Value, this.UserGUID.Value, this.TemplateType);
                        // The editor's context only holds the new template; left on the workers it
                        // would answer Save and Delete once this form is opened again.
                        cont.Dispose();
                        // A blank template gives the editor fields to fill; OnAdd later reads
                        // Title, Description, Key and FilePath from it.
                        cont.SelectedTemplate = new SeriesCustomTemplate();
                        this.container.EditType = "Add";
                        this.container.DataContext = cont;
                        this.container.InterfaceType = typeof(ISeriesCustomTemplate);
                        // Outside Manual hosting (the client runs in DB mode) the container builds
                        // the interface's fields only when IsManualMode is set.
                        this.container.IsManualMode = true;
                        // The container is handed to SeriesHelper.SetAction; OnAdd ends by calling
                        // SeriesHelper.ClearAction.
                        SeriesHelper.SetAction(this.container);
                        e.Handled = true;
                    }
                }
                else
                {
                    // Any event arriving while another form or page is shown unsubscribes this
                    // context for good, so it will not react again even if its form returns.
                    this.Dispose();
                }
            }

            private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
            {
                if (e.Handled)
                    return;

                // The command is not checked here, so any update worker arriving while this page
                // is current saves the selected template.
                if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == TemplateType && SeriesHelper.GetPageLayoutContext() == this)
                {
                    // With no selection the event stays unhandled, so later handlers can still act
                    // on it.
                    if (SelectedTemplate != null)
                    {
                        SeriesCustomTemplate.UpdateItem(SelectedTemplate);
                        e.Handled = true;
                    }
                }
                else
                {
                    this.Dispose();
                }
            }

            private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
            {
                if (e.Handled)
                    return;

                if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == TemplateType && SeriesHelper.GetPageLayoutContext() == this)
                {
                    if (e.Command == "Delete")
                    {
                        if (SelectedTemplate != null)
                        {
                            // App configs that use the template as their custom master page are
                            // reset to null and saved before the template row is removed.
                            var items = MBSv6AppConfig.GetAllItems(this.PrincipalGUID.Value).Where(item => item.CustomMasterPageGUID == SelectedTemplate.GUID).ToList();
                            for (int i = 0; i < items.Count; i++)
                            {
                                items[i].CustomMasterPageGUID = null;
                                MBSv6AppConfig.UpdateItem(items[i]);
                            }

                            // The configs are fetched again, and each config's packages that point
                            // at the template as their custom page layout are cleared through
                            // UpdateCustomPageLayout.
                            foreach (MBSv6AppConfig config in MBSv6AppConfig.GetAllItems(this.PrincipalGUID.Value))
                            {
                                var packages = MBSv6AppPackage.GetAllItems(config).Where(item => item.CustomPageLayoutGUID == SelectedTemplate.GUID).ToList();
                                for (int i = 0; i < packages.Count; i++)
                                {
                                    packages[i].CustomPageLayoutGUID = null;
                                    MBSv6AppPackage.UpdateCustomPageLayout(packages[i]);
                                }
                            }
 
                            SeriesCustomTemplate.DeleteItem(SelectedTemplate.GUID, this.PrincipalGUID.Value);
                            // The deleted GUID is no longer in the reloaded list, so LoadTemplates
                            // sets SelectedTemplate to null.
                            this.LoadTemplates();
                            e.Handled= true;
                        }
                    }
                }
                else
                {
                    this.Dispose();
                }
            }
        #endregion

        #region Public Methods
            public void LoadTemplates()
            {
                // A plain object serves as the "nothing selected" marker; the later "as
                // SeriesCustomTemplate" test yields null for it.
                object _selected = new object();
                if (SelectedTemplate != null)
                {
                    _selected = SelectedTemplate;
                }

                _TemplateItems.Clear();
                foreach (SeriesCustomTemplate item in SeriesCustomTemplate.GetAllItems(this.PrincipalGUID.Value, TemplateType, this.Matchcode))
                {
                    _TemplateItems.Add(item);
                }

                if (_selected as SeriesCustomTemplate != null)
                {
                    SeriesCustomTemplate _farm = _selected as SeriesCustomTemplate;
                    // Selection is restored by GUID, not by reference, because the reloaded items
                    // are new objects; if the GUID has gone, FirstOrDefault clears the selection.
                    SelectedTemplate = TemplateItems.Where(item => item.GUID == _farm.GUID).FirstOrDefault();
                }

                // Announces the reload to the global worker with ItemCount and the current form's
                // GUID.
                SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID, null, 0, string.Empty);
            }
        #endregion

        #region Helpers & Commands
            private void RegisterCommands()
            {
                this.container.CommandBindings.Clear();

                CommandBinding bindingAdd = new CommandBinding(SeriesCommands.Add);
                bindingAdd.Executed += new ExecutedRoutedEventHandler(OnAdd);
                this.container.CommandBindings.Add(bindingAdd);
            }

            private void OnAdd(object sender, ExecutedRoutedEventArgs e)
            {
                // The editor's context, not this one, holds the template the user filled in.
                SELLARIOCustomTemplateContext cont = this.container.DataContext as SELLARIOCustomTemplateContext;
                
                if (cont != null)
                {
                    SeriesCustomTemplate _farm = cont.SelectedTemplate;

                    //Copy from file to database
                    if (!string.IsNullOrEmpty(_farm.Title))
                    {
                        if (!string.IsNullOrEmpty(_farm.FilePath))
                        {
                            if (System.IO.File.Exists(_farm.FilePath))
                            {
                                if (!string.IsNullOrEmpty(_farm.Key))
                                {
                                    try
                                    {
                                        string _content = System.IO.File.ReadAllText(_farm.FilePath);

                                        if (!string.IsNullOrEmpty(_content))
                                        {
                                            // Parsing is only a check; the whole file text, not
                                            // the single template, is stored by CreateItem.
                                            ResourceDictionary _dict = XamlReader.Parse(_content) as ResourceDictionary;
                                            if (_dict != null)
                                            {
                                                // The ResourceDictionary indexer returns null for a
                                                // missing key, so a wrong key falls through the next
                                                // test instead of throwing.
                                                ControlTemplate _template = _dict[_farm.Key] as ControlTemplate;
                                                if (_template != null)
                                                {
                                                    SeriesCustomTemplate.CreateItem(_farm.Title, _farm.Description, _farm.Key, this.PrincipalGUID.Value, this.TemplateType, _content, SeriesKeyHelper.GenerateInternalKey());
                                                    // Reloads this page's list, not the editor
                                                    // context's, so the new template appears on the
                                                    // page.
                                                    this.LoadTemplates();
                                                }
                                            }
                                        }
                                    }
                                    catch (System.Exception _e)
                                    {
                                        // Read and XAML parse failures are reported in a message
                                        // box; the action is still cleared below.
                                        MessageBox.Show(_e.Message, "Fehler beim laden des Control Templates.");
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs on every path, closing the editor whether or not a template was stored.
                SeriesHelper.ClearAction();
            }

            public override void Dispose()
            {
                base.Dispose();
                // Removing a handler that is no longer subscribed has no effect, so the handlers
                // can call Dispose more than once.
                SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
                SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
                SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            }
         #endregion
    }
}
