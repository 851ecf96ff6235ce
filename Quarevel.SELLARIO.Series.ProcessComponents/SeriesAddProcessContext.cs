/*
 * Backs a form that adds business processes. The constructor fills ProcessItems from
 * GetAllMainItems, may preselect a parent, and subscribes to the global RunButtonClick and
 * TreeViewItemSelected events. Tree selections set ChosenProcess, and the two create commands
 * store NewProcess under that parent, then start a fresh NewProcess. The static _current keeps at
 * most one instance subscribed: each constructor detaches its predecessor, and the close command
 * detaches the instance itself.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesAddProcessContext :
      SeriesBaseContext
    {
        public SeriesAddProcessContext (Guid principalGUID, Guid userGUID, Guid? parentGUID, Guid appConfig):
            base(principalGUID,userGUID)
        {
            appConfigGUID = appConfig;

            // Must run before LoadProcesss so the base context has a selected item while the list
            // is being filled. The add form binds SelectedItem, the create commands read
            // NewProcess, so both name the same process.
            SelectedItem = NewProcess;

            LoadProcesss();

            // parentGUID is matched only against the loaded items; an id not among them leaves
            // ChosenProcess null, so the process would be created without a parent.
            if (parentGUID.HasValue)
            {
                ChosenProcess = ProcessItems.Where(item => item.GUID == parentGUID.Value).FirstOrDefault();
            }



            // Detaching the previous instance first stops an older form from also reacting to the
            // same commands, since OnClick does not check e.Handled.
            if (_current != null)
            {
                _current.DetachHandlers();
            }
            _current = this;

            SeriesGlobalContext.ME.RunButtonClick += OnClick;
            SeriesGlobalContext.ME.TreeViewItemSelected += OnTreeViewItemSelected;
        }

        ~SeriesAddProcessContext()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
            SeriesGlobalContext.ME.TreeViewItemSelected -= OnTreeViewItemSelected;
        }

        /// <summary>
        /// Removing a handler that is not attached has no effect, so this may run more than once;
        /// _current is cleared only if it still points here, so a newer instance's registration is
        /// kept.
        /// </summary>
        private void DetachHandlers()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
            SeriesGlobalContext.ME.TreeViewItemSelected -= OnTreeViewItemSelected;
            if (_current == this)
            {
                _current = null;
            }
        }

        /// <summary>
        /// Neither command does anything when NewProcess.Title is null or empty, and e.Handled then
        /// stays false. The parent is the GUID of ChosenProcess, or none when nothing is chosen.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Command == "CreateProcessAndNew")
            {
                if (string.IsNullOrEmpty(NewProcess.Title) == false)
                {
                    Guid? parentGUID = null;

                    if (ChosenProcess != null)
                    {
                        parentGUID = ChosenProcess.GUID;
                    }

                    MBSv6BusinessProcess.CreateItem(NewProcess.Title, NewProcess.Description, parentGUID, this.PrincipalGUID.Value, appConfigGUID);

                    // Going through the setter also points SelectedItem at the fresh object, so
                    // the form shows an empty entry for the next process.
                    NewProcess = new MBSv6BusinessProcess();

                    e.Handled = true;
                }
            }

            if (e.Command == "CreateProcessAndClose")
            {
                if (string.IsNullOrEmpty(NewProcess.Title) == false)
                {
                    Guid? parentGUID = null;

                    if (ChosenProcess != null)
                    {
                        parentGUID = ChosenProcess.GUID;
                    }

                    MBSv6BusinessProcess.CreateItem(NewProcess.Title, NewProcess.Description, parentGUID, this.PrincipalGUID.Value, appConfigGUID);

                    NewProcess = new MBSv6BusinessProcess();

                    // Clears the center and action areas to close the form, then unsubscribes so
                    // this context no longer reacts to commands.
                    SeriesHelper.SetCenter(null);

                    SeriesHelper.SetAction(null);

                    DetachHandlers();

                    e.Handled = true;
                }
            }
        }//        private void OnClick

        /// <summary>
        /// Only a DataObject that is an MBSv6BusinessProcess changes the choice; other selections
        /// leave ChosenProcess as it was. The chosen process need not be one of ProcessItems.
        /// </summary>
        private void OnTreeViewItemSelected(object sender, SeriesItemWorkerArgs e)
        {

            if (e.Command == "ChosenProcess")
            {
                if (e.DataObject != null)
                {
                    MBSv6BusinessProcess process = e.DataObject as MBSv6BusinessProcess;
                    if (process != null)
                    {
                        ChosenProcess = process;
                    }
                }
            }
        }//        private void OnTreeViewItemSelected

        /// <summary>
        /// The instance currently subscribed to the global events, or null once it has detached
        /// itself.
        /// </summary>
        private static SeriesAddProcessContext _current;

        private Guid appConfigGUID;

        private MBSv6BusinessProcess _ChosenProcess;

        public MBSv6BusinessProcess ChosenProcess
        {
            get { return _ChosenProcess; }
            set { _ChosenProcess = value;  NotifyPropertyChanged("ChosenProcess"); }
        }//        public MBSv6BusinessProcess ChosenProcess

        private MBSv6BusinessProcess _NewProcess = new MBSv6BusinessProcess();

        public MBSv6BusinessProcess NewProcess
        {
            get { return _NewProcess; }
            set { _NewProcess = value; SelectedItem = value; NotifyPropertyChanged("NewProcess"); }
        }//        public MBSv6BusinessProcess NewProcess

        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems = new ObservableCollection<MBSv6BusinessProcess>();

        public ObservableCollection<MBSv6BusinessProcess> ProcessItems
        {
            get { return _ProcessItems; }
            set { _ProcessItems = value; NotifyPropertyChanged("ProcessItems"); }
        }//        public ObservableCollection<MBSv6BusinessProcess> ProcessItems


        /// <summary>
        /// Clears and refills the existing collection rather than replacing it, so bindings keep
        /// the same object and no ProcessItems notification is raised.
        /// </summary>
        public void LoadProcesss()
        {
            _ProcessItems.Clear();

            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllMainItems(PrincipalGUID.Value, ""))
            {
                _ProcessItems.Add(item);
            }//            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllMainItems())
        }//        public void LoadProcesss()
    }//    public class SeriesAddProcessContext
}//namespace Quarevel.SELLARIO.Series.ProcessComponents
