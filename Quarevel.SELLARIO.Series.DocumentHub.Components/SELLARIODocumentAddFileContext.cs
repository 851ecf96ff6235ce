/*
 * Collects files to attach to one reference and uploads them when the global run-button event
 * carries the "AddRelatedDocumentItems" command. The constructor attaches OnDocumentsAdd to that
 * global event, and Dispose or the finalizer detaches it, so an instance reacts to every click
 * until then. On the command, every item in DocumentItems is uploaded with its
 * OriginalFullFileName and Filter against ReferenceGUID. The list and the action and center areas
 * are then cleared, and once all uploads finish an ItemAdded worker with "FilesUploaded" is run.
 * LoadDocuments fills the same list from storage and keeps the selection.
 */
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using System;
using System.Linq;
using System.Windows;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SELLARIODocumentAddFileContext : SeriesBaseContext
    {

        /// <summary>
        /// Every upload is attached to this target; it stays Guid.Empty unless the constructor or
        /// the setter assigns it.
        /// </summary>
        private Guid _ReferenceGUID = Guid.Empty;
        public Guid ReferenceGUID
        {
            get { return _ReferenceGUID; }
            set { _ReferenceGUID = value; }
        }

        private ObservableCollection<SELLARIOFile> _DocumentItems = new ObservableCollection<SELLARIOFile>();
        public ObservableCollection<SELLARIOFile> DocumentItems
        {
            get { return _DocumentItems; }
            set
            {
                _DocumentItems = value;
                NotifyPropertyChanged("DocumentItems");
            }
        }

        private SELLARIOFile _SelectedDocument;
        public SELLARIOFile SelectedDocument
        {
            get { return _SelectedDocument; }
            set
            {
                _SelectedDocument = value;
                NotifyPropertyChanged("SelectedDocument");
            }
        }

        public SELLARIODocumentAddFileContext(Guid principalGUID, Guid userGUID, Guid referenceGUID) : base(principalGUID, userGUID)
        {
            this.ReferenceGUID = referenceGUID;
            SeriesGlobalContext.ME.RunButtonClick += OnDocumentsAdd;
        }

        ~SELLARIODocumentAddFileContext()
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnDocumentsAdd;
        }

        private async void OnDocumentsAdd(object sender, SeriesButtonWorkerArgs e)
        {
            // Another handler already took this click, so it is left alone.
            if (e.Handled)
                return;

            if (e.Command == "AddRelatedDocumentItems")
            {
                // Each upload is started without awaiting it, so the uploads run concurrently and
                // are awaited together further down.
                var uploads = new List<Task>();
                foreach (var documentItem in DocumentItems)
                {
                    uploads.Add(SELLARIOFile.UploadFileAsync(documentItem.OriginalFullFileName, this.PrincipalGUID.Value, this.ReferenceGUID, documentItem.Filter, "", this.UserGUID.Value));
                    e.Handled = true;
                }

                // Clearing the list and the screen is tied to Handled, so with an empty list none
                // of this runs. The screen is cleared at once, so a panel opened while the files
                // upload stays; only FilesUploaded waits for the uploads.
                if (e.Handled)
                {
                    DocumentItems.Clear();
                    SeriesHelper.ClearAction();
                    SeriesHelper.ClearCenter();
                    await Task.WhenAll(uploads);
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded, this, "FilesUploaded", ReferenceGUID, ReferenceGUID);
                }
                else if (DocumentItems.Count == 0)
                {
                    e.Handled = true;

                    // The areas are cleared only when the application's master page is an
                    // ISeriesMasterPage; otherwise the click is still marked handled and the
                    // screen is left as it is.
                    ISeriesMasterPage masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
                    if (masterPage != null)
                    {
                        SeriesHelper.ClearAction();
                        SeriesHelper.ClearCenter();
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the list contents with the results of GetAllItemsByReference and reselects the
        /// previous document by GUID. If that document is no longer in the results,
        /// SelectedDocument becomes null; with no prior selection it is not touched.
        /// </summary>
        public void LoadDocuments()
        {
            // good practice for current selection
            object selectedObject = new Object();
            if (this.SelectedDocument != null)
            {
                selectedObject = this.SelectedDocument;
            }

            // Works on the backing field, so the same collection instance stays bound and no
            // DocumentItems notification is raised, while the collection's own change events still
            // fire.
            _DocumentItems.Clear();

            foreach (var item in SELLARIOFile.GetAllItemsByReference(Guid.Empty, PrincipalGUID.Value, "", 10))
            {
                _DocumentItems.Add(item);
            }

            // good practice for current selection
            var selectedItem = selectedObject as SELLARIOFile;
            if (selectedItem != null)
            {
                SelectedDocument = DocumentItems.Where(item => item.GUID == selectedItem.GUID).FirstOrDefault();
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnDocumentsAdd;
        }
    }
}
