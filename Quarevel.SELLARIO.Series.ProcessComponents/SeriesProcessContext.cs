using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// View model of the process pages: the process tree, the roles, steps, connections and forms
    /// of the selected process, and the running and finished instances of the user. It answers the
    /// process menu events (NewProcess, UpdateProcess, DeleteProcess, NewRole, SaveRole, NewStep,
    /// SaveStep), BusinessProcessOverview and BusinessProcessEdit, which open the overview and the
    /// step editor of the selected process, BusinessProcessDesigner (the application's designer
    /// page) and NewProcessInstance (the form that starts an instance). A command that finds
    /// nothing to act on stays unhandled.
    /// Assigning SelectedProcess, even to itself, reloads roles, steps and connections before
    /// "SelectedProcess" is raised, which is how the designers redraw.
    /// </summary>
    public class SeriesProcessContext : SeriesBaseContext
    {
        private Guid appConfigGUID;

        /// <summary>
        /// One add dialog serves processes, roles and steps; _AddType tells Add_CMD which one is
        /// open.
        /// </summary>
        private SeriesEditContainer container = new SeriesEditContainer();
        private string _AddType = string.Empty;

        /// <summary>
        /// The viewer of the instance page built by BuildCurrentProcessInstanceView.
        /// </summary>
        private SeriesProcessInstanceViewer instanceViewer;

        public SeriesProcessContext(Guid principalGUID, Guid userGUID, Guid appConfig) : base(principalGUID, userGUID)
        {
            appConfigGUID = appConfig;
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
            LoadProcesss();
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled) return;

            if (e.Command == "NewProcess")
            {
                Guid? parentGUID = null;
                if (SelectedProcess != null) parentGUID = SelectedProcess.GUID;
                _AddType = "Process";
                OpenAddDialog(typeof(IMBSv6AddBusinessProcess), new SeriesAddProcessContext(PrincipalGUID.Value, UserGUID.Value, parentGUID, appConfigGUID), "Create new Process");
                e.Handled = true;
            }
            if (e.Command == "UpdateProcess")
            {
                if (SelectedProcess != null)
                {
                    // The parent and the business structure chosen in the edit form are copied
                    // onto the process only now, as the business context does for its parent.
                    SelectedProcess.ParentGUID = null;
                    if (SelectedParentProcess != null) SelectedProcess.ParentGUID = SelectedParentProcess.GUID;
                    SelectedProcess.BusinessHierarchyGUID = null;
                    if (SelectedBusinessHierarchy != null) SelectedProcess.BusinessHierarchyGUID = SelectedBusinessHierarchy.GUID;
                    MBSv6BusinessProcess.UpdateItem(SelectedProcess);
                    LoadProcesss();
                    e.Handled = true;
                }
            }
            if (e.Command == "DeleteProcess")
            {
                if (SelectedProcess != null)
                {
                    MBSv6BusinessProcess.DeleteItem(SelectedProcess.GUID, SelectedProcess.MandantGUID);
                    SelectedProcess = null;
                    LoadProcesss();
                    e.Handled = true;
                }
            }
            if (e.Command == "BusinessProcessOverview")
            {
                if (SelectedProcess != null)
                {
                    DisplayProcessOverview();
                    e.Handled = true;
                }
            }
            if (e.Command == "BusinessProcessEdit")
            {
                if (SelectedProcess != null)
                {
                    DisplayProcessEdit();
                    e.Handled = true;
                }
            }
            if (e.Command == "BusinessProcessDesigner")
            {
                // The designer page of the application brings its own context into the frame.
                ISeriesProcessApp processApp = SeriesHelper.GetSeriesProcessApp();
                if (processApp != null)
                {
                    processApp.BuildProcess();
                    e.Handled = true;
                }
            }
            if (e.Command == "NewProcessInstance")
            {
                DisplayCreateProcessInstance();
                e.Handled = true;
            }
            if (e.Command == "NewRole")
            {
                Guid? processGUID = null;
                if (SelectedProcess != null) processGUID = SelectedProcess.GUID;
                _AddType = "Role";
                OpenAddDialog(typeof(IMBSv6AddRole), new SeriesAddRoleContext(PrincipalGUID.Value, UserGUID.Value, processGUID), "Create new Role");
                e.Handled = true;
            }
            if (e.Command == "SaveRole")
            {
                MBSv6Role role = SelectedRole as MBSv6Role;
                if (role != null)
                {
                    MBSv6Role.UpdateItem(role);
                    LoadRoles();
                    e.Handled = true;
                }
            }
            if (e.Command == "NewStep")
            {
                Guid? processGUID = null;
                if (SelectedProcess != null) processGUID = SelectedProcess.GUID;
                _AddType = "Step";
                OpenAddDialog(typeof(IMBSv6AddStep), new SeriesAddStepContext(PrincipalGUID.Value, UserGUID.Value, processGUID), "Create new Step");
                e.Handled = true;
            }
            if (e.Command == "SaveStep")
            {
                MBSv6ProcessItem step = SelectedStep as MBSv6ProcessItem;
                if (step != null)
                {
                    MBSv6ProcessItem.UpdateItem(step);
                    SelectedProcess = SelectedProcess;
                    e.Handled = true;
                }
            }
        }

        private void OpenAddDialog(Type interfaceType, SeriesBaseContext context, string title)
        {
            container.CommandBindings.Clear();
            CommandBinding addCommand = new CommandBinding(SeriesCommands.Add);
            addCommand.Executed += new ExecutedRoutedEventHandler(Add_CMD);
            container.CommandBindings.Add(addCommand);

            container.InterfaceType = interfaceType;
            container.EditType = "Add";
            container.DataContext = context;
            container.Title = title;
            container.IsManualMode = true;
            SeriesHelper.SetAction(container);
        }

        /// <summary>
        /// Creates what the add dialog holds. A process needs a title; a role needs a title and a
        /// chosen process; a step needs a title and a chosen process and is created as an activity
        /// of the chosen role. A new role shows in the designer's role list (RoleItems); a new step
        /// is drawn at once: SelectedProcess is assigned again, which redraws the designer.
        /// </summary>
        private void Add_CMD(object sender, ExecutedRoutedEventArgs e)
        {
            if (_AddType == "Process")
            {
                SeriesAddProcessContext context = container.DataContext as SeriesAddProcessContext;
                if (context != null)
                {
                    MBSv6BusinessProcess item = context.SelectedItem as MBSv6BusinessProcess;
                    if (item != null && !String.IsNullOrEmpty(item.Title))
                    {
                        Guid? parentGUID = null;
                        if (context.ChosenProcess != null) parentGUID = context.ChosenProcess.GUID;
                        MBSv6BusinessProcess.CreateItem(item.Title, item.Description, parentGUID, PrincipalGUID.Value, appConfigGUID);
                    }
                }
                LoadProcesss();
            }
            if (_AddType == "Role")
            {
                SeriesAddRoleContext context = container.DataContext as SeriesAddRoleContext;
                if (context != null)
                {
                    MBSv6Role item = context.SelectedItem as MBSv6Role;
                    if (item != null && !String.IsNullOrEmpty(item.Title) && context.ChosenProcess != null)
                    {
                        MBSv6Role.CreateItem(item.Title, item.Description, context.ChosenProcess.GUID, PrincipalGUID.Value);
                    }
                }
                LoadRoles();
            }
            if (_AddType == "Step")
            {
                SeriesAddStepContext context = container.DataContext as SeriesAddStepContext;
                if (context != null)
                {
                    MBSv6ProcessItem item = context.SelectedItem as MBSv6ProcessItem;
                    if (item != null && !String.IsNullOrEmpty(item.Title) && context.ChosenProcess != null)
                    {
                        Guid? roleGUID = null;
                        if (context.ChosenRole != null) roleGUID = context.ChosenRole.GUID;
                        MBSv6ProcessItem.CreateItem(item.Title, item.Description, context.ChosenProcess.GUID, roleGUID, PrincipalGUID.Value, null, SeriesWorkflowItemType.Activity.ToString());
                    }
                }
                SelectedProcess = SelectedProcess;
            }
            _AddType = string.Empty;
            SeriesHelper.SetAction(null);
        }

        #region Processes

        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems = new ObservableCollection<MBSv6BusinessProcess>();
        public ObservableCollection<MBSv6BusinessProcess> ProcessItems
        {
            get { return _ProcessItems; }
            set { _ProcessItems = value; NotifyPropertyChanged("ProcessItems"); }
        }

        private MBSv6BusinessProcess _SelectedProcess;
        public MBSv6BusinessProcess SelectedProcess
        {
            get { return _SelectedProcess; }
            set
            {
                _SelectedProcess = value;
                SelectedParentProcess = null;
                SelectedBusinessHierarchy = null;
                if (value != null)
                {
                    if (value.ParentGUID.HasValue) SelectedParentProcess = ParentProcessItems.Where(item => item.GUID == value.ParentGUID.Value).FirstOrDefault();
                    if (value.BusinessHierarchyGUID.HasValue) SelectedBusinessHierarchy = BusinessHierarchyItems.Where(item => item.GUID == value.BusinessHierarchyGUID.Value).FirstOrDefault();
                }
                LoadRoles();
                LoadSteps();
                LoadConnections();
                NotifyPropertyChanged("SelectedProcess");
            }
        }

        /// <summary>
        /// Reloads the top-level processes (the tree takes the children from each item) and
        /// reselects the previous process by GUID.
        /// </summary>
        public void LoadProcesss()
        {
            Guid selected = Guid.Empty;
            if (SelectedProcess != null) selected = SelectedProcess.GUID;

            _ProcessItems.Clear();
            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllMainItems(PrincipalGUID.Value, ""))
            {
                _ProcessItems.Add(item);
            }
            _ParentProcessItems.Clear();
            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllItems(PrincipalGUID.Value, ""))
            {
                _ParentProcessItems.Add(item);
            }
            if (selected != Guid.Empty)
            {
                SelectedProcess = MBSv6BusinessProcess.GetItem(selected, PrincipalGUID.Value);
            }
        }

        /// <summary>
        /// The choices of the edit form (IMBSv6BusinessProcess): every process as parent, and the
        /// business structures.
        /// </summary>
        private ObservableCollection<MBSv6BusinessProcess> _ParentProcessItems = new ObservableCollection<MBSv6BusinessProcess>();
        public ObservableCollection<MBSv6BusinessProcess> ParentProcessItems
        {
            get { return _ParentProcessItems; }
            set { _ParentProcessItems = value; NotifyPropertyChanged("ParentProcessItems"); }
        }

        private MBSv6BusinessProcess _SelectedParentProcess;
        public MBSv6BusinessProcess SelectedParentProcess
        {
            get { return _SelectedParentProcess; }
            set { _SelectedParentProcess = value; NotifyPropertyChanged("SelectedParentProcess"); }
        }

        private ObservableCollection<MBSv6BusinessHierarchy> _BusinessHierarchyItems;
        public ObservableCollection<MBSv6BusinessHierarchy> BusinessHierarchyItems
        {
            get
            {
                if (_BusinessHierarchyItems == null)
                {
                    _BusinessHierarchyItems = new ObservableCollection<MBSv6BusinessHierarchy>(MBSv6BusinessHierarchy.GetAllItems(PrincipalGUID.Value, ""));
                }
                return _BusinessHierarchyItems;
            }
            set { _BusinessHierarchyItems = value; NotifyPropertyChanged("BusinessHierarchyItems"); }
        }

        private MBSv6BusinessHierarchy _SelectedBusinessHierarchy;
        public MBSv6BusinessHierarchy SelectedBusinessHierarchy
        {
            get { return _SelectedBusinessHierarchy; }
            set { _SelectedBusinessHierarchy = value; NotifyPropertyChanged("SelectedBusinessHierarchy"); }
        }

        #endregion

        #region Roles, steps, connections and forms of the selected process

        private ObservableCollection<IMBSBaseObject> _RoleItems = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> RoleItems
        {
            get { return _RoleItems; }
            set { _RoleItems = value; NotifyPropertyChanged("RoleItems"); }
        }

        private IMBSBaseObject _SelectedRole;
        public IMBSBaseObject SelectedRole
        {
            get { return _SelectedRole; }
            set { _SelectedRole = value; NotifyPropertyChanged("SelectedRole"); }
        }

        public void LoadRoles()
        {
            _RoleItems.Clear();
            if (SelectedProcess == null) return;
            foreach (MBSv6Role role in MBSv6Role.GetAllItems(PrincipalGUID.Value, SelectedProcess.GUID, ""))
            {
                _RoleItems.Add(role);
            }
        }

        private IMBSBaseObject _SelectedStep;
        public IMBSBaseObject SelectedStep
        {
            get { return _SelectedStep; }
            set { _SelectedStep = value; NotifyPropertyChanged("SelectedStep"); }
        }

        /// <summary>
        /// The steps are the context's Items, so the related "Steps" list of the process page shows
        /// them.
        /// </summary>
        public void LoadSteps()
        {
            Items.Clear();
            if (SelectedProcess == null) return;
            foreach (MBSv6ProcessItem step in MBSv6ProcessItem.GetAllItems(PrincipalGUID.Value, SelectedProcess.GUID, null, null))
            {
                Items.Add(step);
            }
        }

        private ObservableCollection<IMBSBaseObject> _ConnectionItems = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> ConnectionItems
        {
            get { return _ConnectionItems; }
            set { _ConnectionItems = value; NotifyPropertyChanged("ConnectionItems"); }
        }

        public void LoadConnections()
        {
            _ConnectionItems.Clear();
            if (SelectedProcess == null) return;
            foreach (MBSv6Connection conn in MBSv6Connection.GetAllItems(PrincipalGUID.Value, SelectedProcess.GUID))
            {
                _ConnectionItems.Add(conn);
            }
        }

        private ObservableCollection<IMBSBaseObject> _FormItems = new ObservableCollection<IMBSBaseObject>();
        public ObservableCollection<IMBSBaseObject> FormItems
        {
            get { return _FormItems; }
            set { _FormItems = value; NotifyPropertyChanged("FormItems"); }
        }

        /// <summary>
        /// Loads the forms linked to the top-level steps of the open process, once each, from the
        /// shared step list that the step views fill before they call this.
        /// </summary>
        public void LoadForms()
        {
            _FormItems.Clear();
            var formGUIDs = MBSv6ProcessInstance.ME.ProcessSteps
                .Where(step => step.ParentStepGUID == null && step.FormGUID.HasValue)
                .Select(step => step.FormGUID.Value).Distinct();
            foreach (Guid formGUID in formGUIDs)
            {
                MBSv6Form form = MBSv6Form.GetItem(formGUID, PrincipalGUID.Value);
                if (form != null)
                {
                    _FormItems.Add(form);
                }
            }
        }

        #endregion

        #region Process instances

        private ObservableCollection<MBSv6BusinessProcessInstance> _ProcessInstanceItems = new ObservableCollection<MBSv6BusinessProcessInstance>();
        public ObservableCollection<MBSv6BusinessProcessInstance> ProcessInstanceItems
        {
            get { return _ProcessInstanceItems; }
            set { _ProcessInstanceItems = value; NotifyPropertyChanged("ProcessInstanceItems"); }
        }

        private ObservableCollection<MBSv6BusinessProcessInstance> _FinishInstanceItems = new ObservableCollection<MBSv6BusinessProcessInstance>();
        public ObservableCollection<MBSv6BusinessProcessInstance> FinishInstanceItems
        {
            get { return _FinishInstanceItems; }
            set { _FinishInstanceItems = value; NotifyPropertyChanged("FinishInstanceItems"); }
        }

        /// <summary>
        /// Selecting an instance opens its process in the instance viewer.
        /// </summary>
        private MBSv6BusinessProcessInstance _SelectedProcessInstance;
        public MBSv6BusinessProcessInstance SelectedProcessInstance
        {
            get { return _SelectedProcessInstance; }
            set
            {
                _SelectedProcessInstance = value;
                if (value != null)
                {
                    SelectedProcess = MBSv6BusinessProcess.GetItem(value.ProcessGUID, PrincipalGUID.Value);
                    if (instanceViewer != null)
                    {
                        instanceViewer.InstanceGUID = value.GUID;
                        instanceViewer.Process = SelectedProcess;
                        if (instanceViewer.Panel != null) instanceViewer.LoadProcess();
                    }
                }
                NotifyPropertyChanged("SelectedProcessInstance");
            }
        }

        /// <summary>
        /// Instances of the user that are not done.
        /// </summary>
        public void LoadProcessInstances()
        {
            _ProcessInstanceItems.Clear();
            foreach (MBSv6BusinessProcessInstance item in MBSv6BusinessProcessInstance.GetAllItems(PrincipalGUID.Value, UserGUID.Value).Where(item => item.IsDone != true))
            {
                _ProcessInstanceItems.Add(item);
            }
        }

        /// <summary>
        /// Instances of the user that are done.
        /// </summary>
        public void LoadProcessFinishInstances()
        {
            _FinishInstanceItems.Clear();
            foreach (MBSv6BusinessProcessInstance item in MBSv6BusinessProcessInstance.GetAllItems(PrincipalGUID.Value, UserGUID.Value).Where(item => item.IsDone == true))
            {
                _FinishInstanceItems.Add(item);
            }
        }

        /// <summary>
        /// Records a step of an instance as done. Once every top-level step of its process is done
        /// the instance is finished and the instance lists reload. False when nothing was recorded.
        /// </summary>
        public bool FinishStep(Guid instanceGUID, MBSv6ProcessItem step)
        {
            if (MBSv6BusinessProcessInstanceStep.FinishStep(instanceGUID, step.GUID) == null) return false;

            var doneSteps = MBSv6BusinessProcessInstanceStep.GetAllItems(instanceGUID);
            if (MBSv6ProcessItem.GetAllItems(PrincipalGUID.Value, step.ProcessGUID, null, null)
                .Where(item => item.ParentStepGUID == null)
                .All(item => doneSteps.Any(fup => fup.StepGUID == item.GUID)))
            {
                MBSv6BusinessProcessInstance.FininshInstance(instanceGUID);
                LoadProcessInstances();
                LoadProcessFinishInstances();
            }
            return true;
        }

        /// <summary>
        /// Shows the running instances of the user with the viewer of the selected one. The context
        /// must already be the frame's context.
        /// </summary>
        public void BuildCurrentProcessInstanceView()
        {
            LoadProcessInstances();
            LoadProcessFinishInstances();

            ISeriesMasterPage masterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (masterPage == null) return;

            SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
            layout.PageType = SeriesPageType.Process;
            SeriesListContainer list = SeriesBuilderList.BuildListHost(SeriesListType.ListView, "ProcessInstanceItems", "SelectedProcessInstance", "Process Instances");
            list.ListDataTemplate = MBSv6BusinessProcessInstance.GetDataTemplate();
            layout.List = list;
            instanceViewer = new SeriesProcessInstanceViewer();
            layout.Edit = instanceViewer;
            layout.Menu = new SeriesButton() { Title = "new Process Instance", SeriesButtonCommand = "NewProcessInstance" };
            masterPage.Content = layout;
        }

        #endregion

        #region Pages

        public static void DisplayProcessOverview()
        {
            ISeriesMasterPage masterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Process;
                layout.List = new SeriesBusinessProcessOverview();
                masterPage.Content = layout;
            }
        }

        /// <summary>
        /// The form that starts an instance lies in the center; its context clears the center and
        /// reloads the instance lists of the frame's context once the instance is stored.
        /// </summary>
        public static void DisplayCreateProcessInstance()
        {
            SeriesHelper.SetCenter(new SeriesCreateProcessInstance());
        }

        public static void DisplayProcessEdit()
        {
            ISeriesMasterPage masterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                SeriesPageLayoutBase layout = new SeriesPageLayoutBase();
                layout.PageType = SeriesPageType.Process;
                layout.List = new SeriesActivityDesigner();
                masterPage.Content = layout;
                SeriesInstance.SE.BackwardNavigation = "BusinessProcessOverview";
            }
        }

        #endregion

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
        }
    }
}
