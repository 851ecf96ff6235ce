/*
 * Backs a form that adds a process step: the user picks ChosenProcess from all processes and
 * ChosenRole from that process's roles, and SelectedItem starts as a new MBSv6ProcessItem. Setting
 * ChosenProcess reloads RoleItems before its change notice goes out, so the role list follows the
 * process. A constructor-given process id is stored before the first load and preselects that
 * process on every reload.
 */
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
    public class SeriesAddStepContext  :
        SeriesBaseContext
    {
        public SeriesAddStepContext (Guid principalGUID, Guid userGUID, Guid? parentGUID):
            base(principalGUID,userGUID)
        {
            _processGUID = parentGUID;

            SelectedItem = new MBSv6ProcessItem();

            LoadProcesss();
        }//        public SeriesAddStepContext (Guid principalGUID, Guid userGUID, Guid? parentGUID):

        private Guid? _processGUID = null;


        private ObservableCollection<MBSv6BusinessProcess> _ProcessItems = new ObservableCollection<MBSv6BusinessProcess>();

        public ObservableCollection<MBSv6BusinessProcess> ProcessItems
        {
            get { return _ProcessItems; }
            set { _ProcessItems = value; NotifyPropertyChanged("ProcessItems"); }
        }//        public ObservableCollection<MBSv6BusinessProcess> ProcessItems

        private MBSv6BusinessProcess _ChosenProcess;

        public MBSv6BusinessProcess ChosenProcess
        {
            get { return _ChosenProcess; }
            // LoadRoles runs on every assignment, even of the same process or of null; a null
            // process leaves RoleItems empty.
            set { _ChosenProcess = value; LoadRoles(); NotifyPropertyChanged("ChosenProcess"); }
        }//        public MBSv6BusinessProcess ChosenProcess

        /// <summary>
        /// ChosenProcess may be set twice here, once restoring the previous choice and once from
        /// _processGUID, and each assignment reloads the roles. Example: a previous choice A and a
        /// constructor id B give ChosenProcess = A, then B, with roles fetched for both.
        /// </summary>
        public void LoadProcesss()
        {
            object selected = new Object();

            if (ChosenProcess != null)
            {
                selected = ChosenProcess;
            }//            if (ChosenProcess != null)


            _ProcessItems.Clear();

            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllItems(this.PrincipalGUID.Value, ""))
            {
                _ProcessItems.Add(item);
            }//            foreach (MBSv6BusinessProcess item in MBSv6BusinessProcess.GetAllItems())


            MBSv6BusinessProcess _Process = selected as MBSv6BusinessProcess;
            if (_Process != null)
            {
                ChosenProcess = ProcessItems.Where(item => item.GUID == _Process.GUID).FirstOrDefault();
            }//            if (_Process != null)


            if (_processGUID.HasValue)
            {
                ChosenProcess = ProcessItems.Where(item => item.GUID == _processGUID).FirstOrDefault();
            }//            if (_processGUID.HasValue)
        }//        public void LoadProcesss()

        private ObservableCollection<MBSv6Role> _RoleItems = new ObservableCollection<MBSv6Role>();

        public ObservableCollection<MBSv6Role> RoleItems
        {
            get { return _RoleItems; }
            set { _RoleItems = value; NotifyPropertyChanged("RoleItems"); }
        }//        public ObservableCollection<MBSv6Role> RoleItems

        private MBSv6Role _ChosenRole;

        public MBSv6Role ChosenRole
        {
            get { return _ChosenRole; }
            set { _ChosenRole = value; NotifyPropertyChanged("ChosenRole"); }
        }//        public MBSv6Role ChosenRole

        /// <summary>
        /// Keeps ChosenRole by GUID across the reload. If the new role list has no role with the
        /// previous GUID, ChosenRole becomes null. With no prior role, the Object placeholder fails
        /// the cast and nothing is restored.
        /// </summary>
        public void LoadRoles()
        {
            object selected = new Object();

            if (ChosenRole != null)
            {
                selected = ChosenRole;
            }//            if (ChosenRole != null)


            _RoleItems.Clear();

            if (ChosenProcess != null)
            {
                foreach (MBSv6Role item in MBSv6Role.GetAllItems(this.PrincipalGUID.Value, ChosenProcess.GUID, ""))
                {
                    _RoleItems.Add(item);
                }//            foreach (MBSv6Role item in MBSv6Role.GetAllItems())
            }//            if (ChosenProcess != null)


            MBSv6Role _Role = selected as MBSv6Role;
            if (_Role != null)
            {
                ChosenRole = RoleItems.Where(item => item.GUID == _Role.GUID).FirstOrDefault();
            }//            if (_Role != null)
        }//        public void LoadRoles()
    }//    public class SeriesAddStepContext
}//namespace Quarevel.SELLARIO.Series.ProcessComponents
