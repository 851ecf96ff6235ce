/*
 * Lets the user drop files onto the template part "DropBorder" to upload them as documents.
 * OnApplyTemplate finds that border and hooks its Drop event. OnFileDrop uploads each dropped path
 * that is an existing file under the current mandant and user with the "Document" filter, and
 * signals a refresh after each upload. It then runs a list-filtering worker for "Document" once
 * and marks the event handled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;

using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerDocumentMetadata : SeriesControlBase
    {
        private Border DropBorder;

        public SeriesOrganizerDocumentMetadata()
        {
        }

        static SeriesOrganizerDocumentMetadata()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerDocumentMetadata),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerDocumentMetadata)));
        }

        private void OnFileDrop(object sender, DragEventArgs e)
        {
            // A drop that another handler already marked handled is skipped, so its files are not
            // uploaded a second time.
            if (e.Handled == true)
            {
                return;
            }

            try
            {
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] StringArrayData = (string[])e.Data.GetData(DataFormats.FileDrop);

                    foreach (string fileTemp in StringArrayData)
                    {
                        // Paths that are not existing files, such as dropped folders, are skipped.
                        if (File.Exists(fileTemp))
                        {
                            // A failure for one file is swallowed, so the rest of the dropped
                            // files are still uploaded.
                            try
                            {
                                FileInfo fif = new FileInfo(fileTemp);

                                SELLARIOFile sellarioFile = new SELLARIOFile();
                                sellarioFile.GUID = Guid.NewGuid();
                                sellarioFile.MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                                sellarioFile.Title = fif.Name;
                                sellarioFile.Description = "";
                                sellarioFile.OriginalFullFileName = fileTemp;
                                sellarioFile.FileName = new FileInfo(fileTemp).Name;
                                sellarioFile.Filter = "Document";

                                SELLARIOFile.UploadFile(sellarioFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, "Document", "", GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

                                // Runs after each upload that did not throw, so three dropped
                                // files raise three refreshes.
                                SeriesGlobalContext.ME.RunRefreshDirectly(this, "#SeriesFileUploaded", "", null, null, 0);
                            }
                            catch
                            {
                            }
                        }
                    }


                    // Runs once after the loop, even when no file was uploaded.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ListFiltering, this, "Document", null, Guid.Empty, null, 0, "");

                    e.Handled = true;
                }
                
            }
            catch (Exception excep)
            {
                // Any other failure, such as a failing cast of the drop data, is rethrown as a new
                // exception whose message is the original stack trace text.
                throw new Exception(excep.StackTrace);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            DropBorder = Template.FindName("DropBorder", this) as Border;

            if (DropBorder != null)
            {
                DropBorder.Drop += new DragEventHandler(OnFileDrop);
            }
        }
    }
}
