/*
 * Shows deleted content items in one full list and in two columns filled alternately, and handles
 * the commands "#restoreTrashItem", "#deleteTrashItem" and "#refreshItemsLoad" that arrive on
 * SeriesGlobalContext.ME.RunButtonClick. Selections in either column are mapped by GUID onto the
 * full list, and the commands act only on that full-list selection. Restore moves the item back,
 * calls MBSv6DynamicSearch.CreateItem for it and, if its content type has a form, adds a security
 * reference for each group and level pair. Each finished command reloads all lists; the control
 * loads them on Loaded and disposes itself and its context on Unloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;
using System.Windows.Controls;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Content.Components;
using Quarevel.SELLARIO.v6.Search.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Globalization.Services;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment
{
    public class SeriesTrash : SeriesControlBase
    {
        /// <summary>
        /// Created in the constructor and reused; Dispose also removes the Loaded handler, so after
        /// one Unloaded this control does not reload items again.
        /// </summary>
        SeriesTrashContext ctx;

        public SeriesTrash()
        {
            ctx = new SeriesTrashContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnload);
        }

        static SeriesTrash()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesTrash), new FrameworkPropertyMetadata(typeof(SeriesTrash)));
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // LoadTrashItems waits for its fetch, so the lists are filled when this handler
            // returns.
            ctx.LoadTrashItems();
        }

        void OnUnload(object sender, RoutedEventArgs e)
        {
            Dispose();
        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if ((ctx != null) && (Template != null))
            {
                DataContext = ctx;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            if (ctx != null)
            {
                ctx.Dispose();
            }

            this.Loaded -= new RoutedEventHandler(OnLoaded);
            this.Unloaded -= new RoutedEventHandler(OnUnload);
        }
    }

    public class SeriesTrashContext : SeriesBaseContext
    {

        public SeriesTrashContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // The subscription lasts until Dispose or the finalizer removes it.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
        }

        ~SeriesTrashContext()
        {
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
        }

        void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Each branch below marks the args handled only when it acted, so with no selection a
            // restore or delete stays open to other subscribers.
            if (e.Handled) return;

            if (e.Command == "#restoreTrashItem")
            {
                if (SelectedTrashItem != null)
                {
                    // Restore uses the current mandant, while delete below uses the item's own
                    // MandantGUID.
                    Guid mandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                    Guid userGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                    // The item is moved back first; the search entry and security references are
                    // created only after that call returns.
                    MBSv6DynamicContent.MoveBackToTable(SelectedTrashItem.GUID, mandantGUID);
                    Guid contentGUID = MBSv6DynamicSearch.CreateItem(SelectedTrashItem.GUID, SelectedTrashItem.Title, SelectedTrashItem.Description, SelectedTrashItem.ContentTypeGUID, MBSv6AppHostServicesInstance.ME.AppConfig.GUID, mandantGUID, userGUID);
                    MBSv6Form form = MBSv6Form.GetItem(SelectedTrashItem.ContentTypeGUID, mandantGUID);

                    if (form != null)
                    {
                        // security references for every group and level of the form
                        List<Guid> groupGUIDS = SELLARIOGroup.GetAllGroupsByRelatedForm(mandantGUID, form.GUID, null).Select(grp => grp.GUID).ToList();
                        List<Guid> levelGUIDS = SELLARIOLevel.GetAllLevelsByForm(mandantGUID, form.GUID).Select(lev => lev.GUID).ToList();

                        // One reference per group and level pair: 3 groups and 2 levels give 6
                        // calls; an empty group or level list gives none.
                        foreach (Guid groupGUID in groupGUIDS)
                        {
                            foreach (Guid levelGUID in levelGUIDS)
                            {
                                SELLARIOSecurityReference.CreateSecurityReference(groupGUID, SelectedTrashItem.GUID, levelGUID);
                            }
                        }
                    }

                    // Rebuilds all three lists from the store and marks the click consumed.
                    LoadTrashItems();
                    e.Handled = true;
                }
            }

            if (e.Command == "#deleteTrashItem")
            {
                if (SelectedTrashItem!= null)
                {
                    MBSv6DynamicContent.DeleteItem(SelectedTrashItem.GUID, SelectedTrashItem.MandantGUID);
                    LoadTrashItems();
                    e.Handled = true;
                }
            }

            // Reloads even when nothing is selected, so this command is always marked handled.
            if (e.Command == "#refreshItemsLoad")
            {
                LoadTrashItems();
                e.Handled = true;
            }

        }

        #region trash item properties

        /// <summary>
        /// Full list that the restore and delete commands select from; TrashItems1 and TrashItems2
        /// hold the same item objects split into two columns.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> _TrashItems =
            new System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent>();

        private MBSv6DynamicContent _SelectedTrashItem;
        public MBSv6DynamicContent SelectedTrashItem
        {
            get
            {
                return _SelectedTrashItem;
            }

            set
            {
                _SelectedTrashItem = value;
                NotifyPropertyChanged("SelectedTrashItem");
            }
        }

        #endregion

        #region trash1 item properties

        private System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> _TrashItems1 =
            new System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent>();

        private MBSv6DynamicContent _SelectedTrashItem1;
        public MBSv6DynamicContent SelectedTrashItem1
        {
            get
            {
                return _SelectedTrashItem1;
            }

            set
            {
                _SelectedTrashItem1 = value;
                // When the value comes from a column, which holds the same objects as TrashItems,
                // the GUID lookup returns that same item; a null or unmatched value clears
                // SelectedTrashItem.
                SelectedTrashItem = value == null ? null : TrashItems.Where(item => item.GUID == value.GUID).FirstOrDefault();
                NotifyPropertyChanged("SelectedTrashItem1");
            }
        }

        #endregion

        #region trash2 item properties

        private System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> _TrashItems2 =
            new System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent>();

        private MBSv6DynamicContent _SelectedTrashItem2;
        public MBSv6DynamicContent SelectedTrashItem2
        {
            get
            {
                return _SelectedTrashItem2;
            }

            set
            {
                _SelectedTrashItem2 = value;
                // Same mapping as the first column, so whichever column was clicked last sets the
                // item the commands act on.
                SelectedTrashItem = value == null ? null : TrashItems.Where(item => item.GUID == value.GUID).FirstOrDefault();
                NotifyPropertyChanged("SelectedTrashItem2");
            }
        }
        #endregion

        #region trash items properties

        public System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> TrashItems
        {
            get { return _TrashItems; }
            set { _TrashItems = value; NotifyPropertyChanged("TrashItems"); }
        }


        public System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> TrashItems1
        {
            get { return _TrashItems1; }
            set { _TrashItems1 = value; NotifyPropertyChanged("TrashItems1"); }
        }


        public System.Collections.ObjectModel.ObservableCollection<MBSv6DynamicContent> TrashItems2
        {
            get { return _TrashItems2; }
            set { _TrashItems2 = value; NotifyPropertyChanged("TrashItems2"); }
        }

        #endregion

        public void LoadTrashItems()
        {
            bool isSecureForm = MBSv6AppHostServicesInstance.ME.AppConfig.IsItemSecurityActive;

            // All three lists are cleared before fetching, so bindings briefly see them empty.
            TrashItems.Clear();
            TrashItems1.Clear();
            TrashItems2.Clear();

            // StartNew queues the fetch as a task, but Result blocks the caller until it ends, and
            // an exception thrown inside comes back wrapped in an AggregateException. The item
            // security flag from the host configuration is passed as the last argument.
            System.Threading.Tasks.Task<List<MBSv6DynamicContent>> itemsTask = System.Threading.Tasks.Task<List<MBSv6DynamicContent>>.Factory.StartNew(() =>
            MBSv6DynamicContent.GetAllItems4Trash(UserGUID.Value, MBSv6ContentContext.ReadPermission, Matchcode, PrincipalGUID.Value,
                SeriesHelper.GetApplication()._hierarchicalAppConfigGUIDS, 100, 1, isSecureForm)
            );

            List<MBSv6DynamicContent> loadedItems = itemsTask.Result;

            // create the list
            foreach (MBSv6DynamicContent ti in loadedItems)
            {
                TrashItems.Add(ti);
            }

            // split alternately into two columns
            int itemCount = loadedItems.Count;
            // Even indices go to TrashItems1 and odd ones to TrashItems2; the last pass, with i
            // equal to itemCount, adds nothing because of the bounds checks. With 5 items, indices
            // 0, 2 and 4 fill the first column and 1 and 3 the second; with none, the loop runs
            // once and adds nothing.
            for (int i = 0; i <= itemCount; i++)
            {
                if (i % 2 == 0)
                {
                    if (i < itemCount)
                    {
                        TrashItems1.Add(loadedItems[i]);
                    }
                }

                if (i % 2 == 1)
                {
                    if (i < itemCount)
                    {
                        TrashItems2.Add(loadedItems[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Detaches from RunButtonClick so SeriesGlobalContext.ME stops calling this context after
        /// disposal.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
        }
    }

}
