/*
 * Keeps a paged, optionally filtered list of columns for one principal, and the forms that use
 * whichever column is selected. All loading goes through LoadColumns. It runs at construction,
 * when PageSize, CurrentPage or Matchcode changes, and after a delete or add; it keeps the
 * selection by GUID and recomputes the counts. Global add, update, delete and paging events are
 * answered only while the current form is titled "Columns". Adding opens an editor bound to a
 * second, detached context holding a blank column, and that editor's Add command writes the column
 * and closes the editor.
 */
using System;
using System.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.Microsoft.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using System.Windows;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Lists one page of columns for a principal and the forms using the selected column. It reacts
    /// to the global add, update and delete events and to the list's paging arrows while its form
    /// is shown.
    /// </summary>
    public class MBSv6ColumnContext : MBSv6ContextBase
    {
        /// <summary>
        /// SelectedColumn and SelectedForm both write the base SelectedItem, so it holds whichever
        /// of the two was set last.
        /// </summary>
        private MBSv6Column _SelectedColumn = null;
        private MBSv6Form _SelectedForm = null;

        /// <summary>
        /// One editor host per context; OnItemAdding fills its data context and bindings each time
        /// New is handled, and OnAdd reads that data context back.
        /// </summary>
        private SeriesEditContainer container = SeriesBuilderEdit.BuildEditHost(typeof(IMBSv6Column), "Edit");

        public MBSv6ColumnContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            // Attached before the first load so that later changes to the paging and filter
            // properties reload the list through OnCurrentPropertyChanged.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnCurrentPropertyChanged);

            LoadColumns();

            // Handlers are attached after the first load. The one built for the editor is
            // detached again at once.
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.NextPaging += new SeriesPagingWorker(OnPaging);
            SeriesGlobalContext.ME.PrePaging += new SeriesPagingWorker(OnPaging);
        }

        /// <summary>
        /// Removing with a freshly built delegate works because delegates compare equal by target
        /// and method; Dispose does the same detaching.
        /// </summary>
        ~MBSv6ColumnContext()
        {
            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.NextPaging -= new SeriesPagingWorker(OnPaging);
            SeriesGlobalContext.ME.PrePaging -= new SeriesPagingWorker(OnPaging);
        }

        #region COMMAND WORKER

        /// <summary>
        /// Only the "New" command on the "Columns" form opens the editor. On any other form this
        /// context disposes itself, which detaches all its handlers.
        /// </summary>
        private void OnItemAdding(Object sender, SeriesItemWorkerArgs e)
        {
            // If a handler earlier in the event's list already answered the command, this one does
            // nothing.
            if (e.Handled) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Columns") 
            {
                if (e.Command == "New")
                {
                    // Rebinds the container's Add command to this context's OnAdd, dropping any
                    // binding left from an earlier New.
                    RegisterCommands();

                    MBSv6ColumnContext contentItemContext = new MBSv6ColumnContext(PrincipalGUID.Value, UserGUID.Value);
                    // The panel's context only holds the new item; left on the workers it would answer
                    // them once this page is shown again.
                    contentItemContext.Dispose();
                    // The blank column is what the editor works on; OnAdd reads it back through
                    // the container's data context.
                    contentItemContext.SelectedColumn = new MBSv6Column();

                    container.EditType = "Add";
                    container.DataContext = contentItemContext;
                    container.InterfaceType = typeof(IMBSv6Column);

                    ISeriesMasterPage masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    // Without a master page the event stays unhandled and no editor is shown.
                    if (masterPage != null)
                    {
                        e.Handled = true;
                        masterPage.Action = container;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }

        private void OnItemUpdating(Object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Columns") 
            {
                // Unlike delete, no command name is checked here; any update while a column is
                // selected writes that column as it stands.
                if (SelectedColumn != null)
                {
                    MBSv6Column.UpdateItem(SelectedColumn);
                    e.Handled = true;
                }
            }
            else
            {
                Dispose();
            }
        }

        private void OnItemDeleting(Object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled) return;

            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Columns") 
            {
                if (e.Command == "Delete")
                {
                    if (SelectedColumn != null)
                    {
                        MBSv6Column.DeleteItem(SelectedColumn.GUID, PrincipalGUID.Value);
                        // The reload keeps the selection by GUID, so if the deleted column is no
                        // longer returned, the selection and its forms list end up empty.
                        LoadColumns();

                        e.Handled = true;
                    }
                }
            }
            else
            {
                Dispose();
            }
        }

        /// <summary>
        /// The paging arrows of the list: the next page (after the last one the first), the
        /// previous one down to the first; the new CurrentPage reloads the list.
        /// </summary>
        private void OnPaging(Object sender, SeriesPagingWorkerArgs e)
        {
            if (e.Handled) return;

            // Unlike the other handlers there is no Dispose on another form; the context stays
            // attached and simply leaves the event unanswered.
            if (MBSv6AppHostServicesInstance.ME.Form != null && MBSv6AppHostServicesInstance.ME.Form.Title == "Columns")
            {
                if (e.Command == "NextPage")
                {
                    // With PageCount 3, page 2 goes to 3 and page 3 wraps to 1.
                    CurrentPage = CurrentPage < PageCount ? CurrentPage + 1 : 1;
                    e.Handled = true;
                }

                if (e.Command == "PrePage")
                {
                    // Page 1 stays at 1 rather than wrapping to the last page.
                    CurrentPage = CurrentPage > 1 ? CurrentPage - 1 : 1;
                    e.Handled = true;
                }
            }
        }

        private void OnCurrentPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each of these three properties changes which rows GetAllItems returns, so each
            // triggers a reload.
            if (e.PropertyName == "PageSize")
            {
                LoadColumns();
            }

            if (e.PropertyName == "CurrentPage")
            {
                LoadColumns();
            }

            if (e.PropertyName == "Matchcode")
            {
                LoadColumns();
            }
        }

        #endregion

        #region PROPERTIES

        private ObservableCollection<MBSv6Column> _ColumnItems = new ObservableCollection<MBSv6Column>();

        public ObservableCollection<MBSv6Column> ColumnItems
        {
            get { return _ColumnItems; }
            // A replaced collection is announced, but LoadColumns fills and clears whatever
            // collection the field holds.
            set { _ColumnItems = value; NotifyPropertyChanged("ColumnItems"); }
        }

        public MBSv6Column SelectedColumn
        {
            get { return _SelectedColumn; }
            set { 
                // The field must be set before LoadForms, which reads SelectedColumn to fetch the
                // forms; a null column empties FormItems.
                SelectedItem = value;
                _SelectedColumn = value;

                LoadForms();

                NotifyPropertyChanged("SelectedColumn"); }
        }
        
        public void LoadColumns()
        {
            // Guid.Empty marks that nothing was selected before the reload.
            Guid _guid = Guid.Empty;
            if (SelectedColumn != null)
            {
                _guid = SelectedColumn.GUID;
            }

            // Clearing first also empties FormItems; the reloaded rows are matched to the old
            // selection only by GUID.
            SelectedColumn = null;

            _ColumnItems.Clear();

            foreach (MBSv6Column item in MBSv6Column.GetAllItems(PrincipalGUID.Value, Matchcode, PageSize, CurrentPage))
            {
                _ColumnItems.Add(item);
            }

            if (_guid != Guid.Empty)
            {
                // FirstOrDefault gives null when the column is not on the new page, leaving
                // nothing selected.
                SelectedColumn = ColumnItems.Where(item => item.GUID == _guid).FirstOrDefault();
            }

            // This is the unfiltered total for the principal. For example, 25 items with PageSize
            // 10 give 25 / 10 + 1 = 3 pages. PageSize must not be zero, or the integer division
            // throws.
            this.ItemCount = MBSv6Column.GetAllItemsSize(PrincipalGUID.Value);
            this.PageCount = this.ItemCount / this.PageSize + 1;

            if (!string.IsNullOrEmpty(Matchcode)) {
                // With a filter, the count is only the rows on the loaded page, at most PageSize,
                // and PageCount is recomputed from that.
                this.ItemCount = _ColumnItems.Count;
                this.PageCount = this.ItemCount / this.PageSize + 1;
            }


            // Announces the reload to other listeners, passing the item count and the current
            // form's GUID.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ListLoaded, this, "#ContentItemListLoaded", this.ItemCount, MBSv6AppHostServicesInstance.ME.Form.GUID, null, 0, "");
        }
        # endregion

        #region PROPERTIES

        private ObservableCollection<MBSv6Form> _FormItems = new ObservableCollection<MBSv6Form>();

        public ObservableCollection<MBSv6Form> FormItems
        {
            get { return _FormItems; }
            set { _FormItems = value; NotifyPropertyChanged("FormItems"); }
        }

        public MBSv6Form SelectedForm
        {
            get { return _SelectedForm; }
            set
            {
                // Selecting a form changes neither the selected column nor the forms list.
                SelectedItem = value;
                _SelectedForm = value;
                NotifyPropertyChanged("SelectedForm");
            }
        }

        public void LoadForms()
        {
            // Cleared before the check so that a null column leaves an empty list.
            _FormItems.Clear();
            if (SelectedColumn != null) { 
                // Forms are looked up by the column's GUID together with its MandantGUID.
                foreach (MBSv6Form item in MBSv6Form.GetAllItemsByColumn(SelectedColumn.GUID, SelectedColumn.MandantGUID))
                {
                    _FormItems.Add(item);
                }
            }
        }

        # endregion

        private void RegisterCommands()
        {
            // Without clearing, each handled New would stack another Executed handler on the
            // container.
            container.CommandBindings.Clear();

            CommandBinding cmbAdd = new CommandBinding(SeriesCommands.Add);
            cmbAdd.Executed += new ExecutedRoutedEventHandler(OnAdd);
            container.CommandBindings.Add(cmbAdd);
        }

        private void OnAdd(Object sender, ExecutedRoutedEventArgs e)
        {
            // This is the detached context set in OnItemAdding; its blank column carries the
            // entered title and description.
            MBSv6ColumnContext context = container.DataContext as MBSv6ColumnContext;
            if (context != null)
            {
                MBSv6Column column = context.SelectedColumn;
                // Without a title nothing is created, but the editor still closes below.
                if (!string.IsNullOrEmpty(column.Title))
                {
                    MBSv6Column.CreateItem(column.Title, column.Description, PrincipalGUID.Value, "SelectedItem", "Items", "SelectedItem");
                    // Reloads this context's list, not the editor's detached one.
                    LoadColumns();
                }
            }

            ISeriesMasterPage masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                // Clearing the action closes the editor whether or not a column was created.
                masterPage.Action = null;
            }

        }

        #region OBJECT COMMANDS

        public override void Dispose()
        {
            // Base disposal runs first, then the handlers come off; when called from within a
            // handler, this stops the context from answering later events.
            base.Dispose();

            SeriesGlobalContext.ME.ItemAdding -= new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating -= new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting -= new SeriesItemWorker(OnItemDeleting);
            SeriesGlobalContext.ME.NextPaging -= new SeriesPagingWorker(OnPaging);
            SeriesGlobalContext.ME.PrePaging -= new SeriesPagingWorker(OnPaging);
        }

        #endregion
    }
}
