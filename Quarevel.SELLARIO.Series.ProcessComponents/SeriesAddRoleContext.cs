/*
 * Backs a form that adds a role: SelectedItem starts as a new MBSv6Role, and ProcessItems lists
 * every process GetAllItems returns for the principal so the user can pick ChosenProcess. A
 * process id given to the constructor is stored before the first load, so it preselects that
 * process.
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
    public class SeriesAddRoleContext  :
        SeriesBaseContext
    {
        public SeriesAddRoleContext(Guid principalGUID, Guid userGUID, Guid? processGUID) :
              base(principalGUID, userGUID)
        {
            _processGUID = processGUID;

            SelectedItem = new MBSv6Role();

            LoadProcesss();
        }//        public SeriesAddRoleContext(Guid principalGUID, Guid userGUID, Guid? processGUID) :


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
            set { _ChosenProcess = value; NotifyPropertyChanged("ChosenProcess"); }
        }//        public MBSv6BusinessProcess ChosenProcess

        /// <summary>
        /// A previous choice is matched by GUID in the refilled list; the plain Object placeholder
        /// fails the cast, so nothing is restored when there was none.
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


            // Runs after the restore and on every reload, so a constructor-given process replaces
            // the user's choice each time; if that id is not in the list, ChosenProcess becomes
            // null.
            if (_processGUID.HasValue)
            {
                ChosenProcess = ProcessItems.Where(item => item.GUID == _processGUID.Value).FirstOrDefault();
            }//            if (_processGUID.HasValue)
        }//        public void LoadProcesss()
    }//    public class SeriesAddRoleContext
}//namespace Quarevel.SELLARIO.Series.ProcessComponents
