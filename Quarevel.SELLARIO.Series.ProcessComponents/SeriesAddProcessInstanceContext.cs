/*
 * Backs a form that starts a new process instance: the user picks ChosenProcess from ProcessItems
 * and enters Title and Description. The constructor loads all processes and subscribes to the
 * global RunButtonClick event. The #CreateNewProcessInstanceNow command creates the instance under
 * the chosen process for the current principal and user. It then reloads the running and finished
 * instance lists of the SeriesProcessContext shown in the master page frame and clears the center
 * area. Dispose and the finalizer both unsubscribe.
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
    public class SeriesAddProcessInstanceContext :
        SeriesBaseContext
    {
        public SeriesAddProcessInstanceContext (Guid principalGUID, Guid userGUID):
               base(principalGUID, userGUID)
        {
            SelectedItem = new MBSv6ProcessItem();

            LoadProcesss();

            SeriesGlobalContext.ME.RunButtonClick += OnClick;
        }//        public SeriesAddProcessInstanceContext (Guid principalGUID, Guid userGUID):

        ~SeriesAddProcessInstanceContext()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
        }//        ~SeriesAddProcessInstanceContext()


        /// <summary>
        /// Returns at once when another handler has already handled the click. A missing process or
        /// an empty Title stops the command quietly and leaves e.Handled false.
        /// </summary>
        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled == true) return;

            if (e.Command == "#CreateNewProcessInstanceNow")
            {
                if (ChosenProcess == null) return;

                if (Title == string.Empty) return;



                MBSv6BusinessProcessInstance.CreateItem(Title, Description, ChosenProcess.GUID, base.PrincipalGUID.Value, base.UserGUID.Value);



                // e.Handled is set before the view refresh, so the click counts as handled even
                // when no frame or SeriesProcessContext is found and the lists and center area
                // stay as they were.
                e.Handled = true;

                SeriesApplication application = SeriesHelper.GetApplication();

                ISeriesMasterPage seriesin = application.GetMasterPage() as ISeriesMasterPage;

                if (seriesin != null)
                {
                    ISeriesFrame frame = seriesin.GetFrame();

                    if (frame != null)
                    {
                        SeriesProcessContext ctx = frame.GetContext() as SeriesProcessContext;
                        if (ctx != null)
                        {
                            ctx.LoadProcessInstances();
                            ctx.LoadProcessFinishInstances();
                            SeriesHelper.SetCenter(null);
                        }//                        if (ctx!=null)
                    }//                    if (frame != null)
                }//                if (seriesin!=null)
            }//            if (e.Command == "#CreateNewProcessInstanceNow")
        }//        private void OnClick(object sender, SeriesButtonWorkerArgs e)


        private string _Title = string.Empty;

        public string Title
        {
            get { return _Title; }
            set { _Title = value;  NotifyPropertyChanged("Title"); }
        }

        private string _Description = string.Empty;

        public string Description
        {
            get { return _Description; }
            set { _Description = value; NotifyPropertyChanged("Description"); }
        }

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
        /// Keeps the current choice across the reload by matching GUIDs rather than references. The
        /// plain Object placeholder fails the later cast, so nothing is restored when there was no
        /// prior choice. If the chosen process is no longer returned, ChosenProcess becomes null.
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
        }//        public void LoadProcesss()

        /// <summary>
        /// Base disposal runs first; removing the handler here still leaves a later removal by the
        /// finalizer harmless.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnClick;
        }//        public override void Dispose()
    }//    public class SeriesAddProcessInstanceContext
}//namespace Quarevel.SELLARIO.Series.ProcessComponents
