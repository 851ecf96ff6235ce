using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Base of the contexts of the security console's management pages. It answers the page task
    /// bar's New, Save and Delete (item workers "New", "Save", "Delete") and the header's "Assign
    /// User" / "Assign Permission" while the host shows the form it was built for; Dispose detaches
    /// it from the workers. The program disposes it when the page is replaced.
    /// </summary>
    public abstract class SeriesSecurityBaseContext : SeriesBaseContext
    {
        private readonly string _FormTitle;

        protected SeriesSecurityBaseContext(Guid principalGUID, Guid userGUID, string formTitle)
            : base(principalGUID, userGUID)
        {
            _FormTitle = formTitle;
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
            SeriesInstance.SE.PropertyChanged += new PropertyChangedEventHandler(OnAssignNotified);
        }

        /// <summary>
        /// Only the context of the form shown acts, and only on a worker no one has handled yet.
        /// </summary>
        private bool IsForThisPage(SeriesItemWorkerArgs e, string command)
        {
            return !e.Handled && e.Command == command && IsShown;
        }

        private bool IsShown
        {
            get
            {
                return MBSv6AppHostServicesInstance.ME.Form != null
                    && MBSv6AppHostServicesInstance.ME.Form.Title == _FormTitle;
            }
        }

        /// <summary>
        /// The header's assign commands (018 OnAssignUser, OnAssignPermission) announce themselves
        /// on SeriesInstance.SE.
        /// </summary>
        private void OnAssignNotified(object sender, PropertyChangedEventArgs e)
        {
            if ((e.PropertyName == "Assign User" || e.PropertyName == "Assign Permission") && IsShown)
            {
                AssignItem();
            }
        }

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (IsForThisPage(e, "New"))
            {
                e.Handled = NewItem();
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (IsForThisPage(e, "Save"))
            {
                e.Handled = SaveItem();
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (IsForThisPage(e, "Delete"))
            {
                e.Handled = DeleteItem();
            }
        }

        /// <summary>
        /// Creates an item and selects it; true when done. Principals and users carry a licence
        /// key and are created through registration instead (StartRegistration).
        /// </summary>
        protected virtual bool NewItem()
        {
            return false;
        }

        /// <summary>
        /// Starts the log-on program's registration screen (AppType RegisterUser or
        /// RegisterPrincipal), as the log-on host does; false when the program is not there.
        /// </summary>
        protected static bool StartRegistration(string appType)
        {
            if (!File.Exists("Quarevel.SELLARIO.Series.LogOn.exe"))
            {
                return false;
            }
            Process.Start(new ProcessStartInfo("Quarevel.SELLARIO.Series.LogOn.exe", "AppType=" + appType + " SeriesType=Zune"));
            return true;
        }

        protected abstract bool SaveItem();

        protected abstract bool DeleteItem();

        /// <summary>
        /// Relates the item chosen in the page's list of all items to the selected one (a user to a
        /// group, a permission to a level); true when done. Pages without such a list assign
        /// nothing.
        /// </summary>
        public virtual bool AssignItem()
        {
            return false;
        }

        /// <summary>
        /// Removes the item selected in the related list from the selected one; true when done.
        /// </summary>
        public virtual bool RemoveItem()
        {
            return false;
        }

        /// <summary>
        /// Refills a list in place, so bindings keep the same collection; null empties it.
        /// </summary>
        protected static void Fill<T>(ObservableCollection<T> target, IEnumerable<T> items)
        {
            target.Clear();
            if (items != null)
            {
                foreach (T item in items)
                {
                    target.Add(item);
                }
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesInstance.SE.PropertyChanged -= new PropertyChangedEventHandler(OnAssignNotified);
        }
    }
}
