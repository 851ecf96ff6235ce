/*
 * Keeps the list of files attached to one record and answers application-wide events from the
 * shared global context. Selecting an item loads that record's files. Commands and button keys
 * that carry this context's Title can add a file by showing a drop-upload view, delete the
 * selected file and reload, or save the selected file to disk. The constructor subscribes four
 * handlers, and Dispose and the finalizer remove them. Title also works as the routing key:
 * "NewRelated_" + Title, "DeleteRelated_" + Title and the button Key must match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.ComponentModel;

using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SELLARIODocumentContext : SeriesBaseContext  
    {
        // fields
        private string _Title = string.Empty;
        private string _Type = string.Empty;
        /// <summary>
        /// Record whose files were last loaded. OnItemSelected and LoadDocuments set it, and the
        /// delete handler reads it to reload the list.
        /// </summary>
        Guid? _itemGUID = null;

        private ObservableCollection<SELLARIOFile> _DocumentItems = new ObservableCollection<SELLARIOFile>();
        /// <summary>
        /// Add-file view created anew for each matching NewRelated command.
        /// </summary>
        private SELLARIODocHubAddFileByDrop container = null;
        private SELLARIOFile _SelectedDocument;
        /// <summary>
        /// Also the key that command strings and button keys are matched against. Changing it
        /// changes which events this context answers, and the setter raises no change notification.
        /// </summary>
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        /// <summary>
        /// Passed as the type filter to GetAllItemsByReference and to the add-file view.
        /// </summary>
        public string ItemType
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public SELLARIODocumentContext(Guid principalGUID, Guid userGUID, string title = "", string type = "")
            : base(principalGUID, userGUID)
        {
            this.Title = title;
            this.ItemType = type;
            
            // The event delegates on the shared global context hold references to this instance
            // until Dispose removes them.
            SeriesGlobalContext.ME.RelatedItemAdding += OnManualRelatedItemAdding;  
            SeriesGlobalContext.ME.RelatedItemDeleting += OnManualRelatedItemDeleting;
            SeriesGlobalContext.ME.ItemSelected += OnItemSelected;
            SeriesGlobalContext.ME.RunButtonClick += OnRelatedDownload;
        }

        ~SELLARIODocumentContext()
        {
            SeriesGlobalContext.ME.RelatedItemAdding -= OnManualRelatedItemAdding;
            SeriesGlobalContext.ME.RelatedItemDeleting -= OnManualRelatedItemDeleting;
            SeriesGlobalContext.ME.ItemSelected -= OnItemSelected;
            SeriesGlobalContext.ME.RunButtonClick -= OnRelatedDownload;
        }

        /// <summary>
        /// The setter swaps the collection and notifies. LoadDocuments clears and refills the
        /// existing field instead, so bound views follow through the collection's own
        /// notifications.
        /// </summary>
        public ObservableCollection<SELLARIOFile> DocumentItems
        {
            get { return _DocumentItems; }
            set 
            {
                _DocumentItems = value;
                NotifyPropertyChanged("DocumentItems"); 
            }
        }

        /// <summary>
        /// Target of download and delete. LoadDocuments reassigns it to the matching instance after
        /// a reload.
        /// </summary>
        public SELLARIOFile SelectedDocument
        {
            get { return _SelectedDocument; }
            set
            {
                _SelectedDocument = value;
                NotifyPropertyChanged("SelectedDocument");
            }
        }
        private void OnSELLARIOContextChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FileUploaded")
            {
                
            } 
        }

        private void OnItemSelected(object sender, SeriesItemWorkerArgs e)
        {
            // An empty GUID is ignored, so the previous list and _itemGUID stay as they are.
            if (e.GUID != Guid.Empty)
            {
                _itemGUID = e.GUID;
                this.LoadDocuments(e.GUID);
            }
        }

        private void OnRelatedDownload(object sender, SeriesButtonWorkerArgs e)
        {
            // Only SeriesButtonBase senders are handled. A null Key becomes an empty string, which
            // matches only an empty Title. For example, Title "Contracts" needs a button Key of
            // "Contracts".
            Quarevel.SELLARIO.Series.Controls.Base.SeriesButtonBase control = sender as Quarevel.SELLARIO.Series.Controls.Base.SeriesButtonBase;
            if (control == null)
                return;
            string strKey = string.Empty;
            if (control.Key != null)
            {
                strKey = control.Key.ToString();
            }
            if (strKey != this.Title)
                return;
            if (e.Command == "DownloadRelated")
            {
                if (this.SelectedDocument != null)
                {
                    //Save openfilegialog
                    Microsoft.Win32.SaveFileDialog openFileDialog = new Microsoft.Win32.SaveFileDialog();
                    // For example, FileType "PDF" with FileExtension ".pdf" gives the filter "PDF
                    // (*.pdf)|*.pdf;".
                    openFileDialog.Filter = SelectedDocument.FileType + " (*" + SelectedDocument.FileExtension + ")|*" + SelectedDocument.FileExtension + ";";
                    openFileDialog.FileName = this.SelectedDocument.Title;
                    bool? result = openFileDialog.ShowDialog();
                    byte[] byteArray;
                    // ShowDialog returns bool?, so false and null both count as cancel.
                    if (result == true)
                    {
                        //Download
                        byteArray = SELLARIOFile.GetItemWithFileArray(this.SelectedDocument.GUID, this.SelectedDocument.MandantGUID).ByteArray;
                        General.Infrastructure.SELLARIOFileIO.WriteByteArray2HD(openFileDialog.FileName, byteArray);
                        MessageBox.Show("Download Finished!");
                    }                 
                }
            }
        }
       
        private void OnManualRelatedItemAdding(object sender, Quarevel.SELLARIO.Series.Infrastructure.SeriesRelatedItemWorkerArgs e)
        {
            // If another subscriber has already taken the command, this one skips it. Setting
            // Handled below tells later subscribers in the same way.
            if (e.Handled)
                return;
            if (e.Command == "NewRelated_" + this.Title)
            {
                container = new SELLARIODocHubAddFileByDrop(this.PrincipalGUID.Value, this.UserGUID.Value, false, this.ItemType);
                e.Handled = true;
                SeriesApplication app = ((SeriesApplication)System.Windows.Application.Current);
                // If the master page is not an ISeriesMasterPage, the view is still created but
                // never shown.
                ISeriesMasterPage page = app.GetMasterPage() as ISeriesMasterPage;
                if (page != null)
                {
                    page.Center = container;
                }
            }
        }

        private void OnManualRelatedItemDeleting(object sender, Quarevel.SELLARIO.Series.Infrastructure.SeriesRelatedItemWorkerArgs e)
        {
            // Unlike the add handler, this one does not check or set Handled.
            if (e.Command == "DeleteRelated_" + this.Title)
            {            
                if (this.SelectedDocument != null)
                {
                    //Delete Document
                    SELLARIOFile.DeleteItem(this.SelectedDocument.GUID, this.SelectedDocument.MandantGUID);
                    // _itemGUID is the record of the last LoadDocuments.
                    LoadDocuments(_itemGUID.Value);
                }
            }
        }

        public void LoadDocuments(Guid relatedItemGUID)
        {
            // A GUID that fails Check4GUID leaves the list, the selection and _itemGUID unchanged.
            if (!Series.Infrastructure.SeriesDateTimeHelper.Check4GUID(relatedItemGUID))
                return;
            // Remembered for the reload after a delete, also when the list was loaded directly
            // rather than through OnItemSelected.
            _itemGUID = relatedItemGUID;
            
            object currentSelected;
            // The placeholder object is not a SELLARIOFile, so the cast below yields null when
            // nothing was selected.
            currentSelected = new object();
            if (this.SelectedDocument != null)
            {
                currentSelected = this.SelectedDocument;
            }

            //Load Documents for Related Item
            this._DocumentItems.Clear();
            // The query runs on a thread-pool task, and t.Result blocks the calling thread until
            // it finishes. Any exception from the query surfaces there as an AggregateException.
            var t = Task<List<SELLARIOFile>>.Factory.StartNew(() =>
            {
                return Quarevel.SELLARIO.v6.Storage.Services.SELLARIOFile.GetAllItemsByReference(relatedItemGUID, this.PrincipalGUID.Value, 
                    this.ItemType, 10, 1).ToList<SELLARIOFile>();
            });

            foreach (SELLARIOFile obj in t.Result)
            {
                // Items are added on the calling thread, after the task has completed.
                this._DocumentItems.Add(obj);
            }

            // Reloaded items are new instances, so the earlier selection is matched by GUID. For
            // example, if file A is selected and A is still present, the new A instance becomes
            // selected. If A was just deleted, FirstOrDefault returns null and the selection
            // clears.
            SELLARIOFile _doc = currentSelected as SELLARIOFile;
            if (_doc != null)
                this.SelectedDocument = this.DocumentItems.Where(item => item.GUID == _doc.GUID).FirstOrDefault<SELLARIOFile>();

        }

        private void RegisterCommands()
        {
            container.CommandBindings.Clear();
            CommandBinding addCommand = new CommandBinding(SeriesCommands.Add);
            addCommand.Executed += OnAdd;
            container.CommandBindings.Add(addCommand); 
        }

        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            
        }

        public override void Dispose()
        {
            // The base class is disposed first, and then the same four handlers the constructor
            // added are detached.
            base.Dispose();
            SeriesGlobalContext.ME.RelatedItemAdding -= OnManualRelatedItemAdding;
            SeriesGlobalContext.ME.RelatedItemDeleting -= OnManualRelatedItemDeleting;
            SeriesGlobalContext.ME.ItemSelected -= OnItemSelected;
            SeriesGlobalContext.ME.RunButtonClick -= OnRelatedDownload;
        }
    }
}
