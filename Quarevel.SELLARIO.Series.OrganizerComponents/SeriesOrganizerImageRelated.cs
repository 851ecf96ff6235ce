/*
 * Shows the image selected in the organizer context and accepts dropped image files.
 * OnApplyTemplate finds the "img" part and, only when it exists, takes the frame's
 * SeriesGlobalOrganizerContext and listens to it. Each SelectedImage change then loads that file's
 * stored bytes into the image or clears it. Independently, the "DropBorder" part receives dropped
 * files, which are uploaded with the "Image" filter under the current mandant and user. Each
 * upload is followed by a refresh, and the list-filtering worker runs once at the end.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerImageRelated : SeriesControlBase
    {
        private Border DropBorder;
        private Image img;
        private Border brd;
        /// <summary>
        /// The organizer context from the frame. It is null when the template has no image part,
        /// when no frame is found, or when the frame holds a context of another type.
        /// </summary>
        private SeriesGlobalOrganizerContext ctx;

        public SeriesOrganizerImageRelated()
        {

        }

        static SeriesOrganizerImageRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerImageRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerImageRelated)));
        }

        private void OnPropertyChanged(object sender,
                                PropertyChangedEventArgs e)
        {
            // Only SelectedImage changes matter. Other properties of the shared context are
            // ignored.
            if (e.PropertyName == "SelectedImage")
            {
                // Any failure while fetching or decoding is swallowed, so the image keeps its
                // previous source.
                try
                {
                    if (ctx != null)
                    {
                        if (ctx.SelectedImage != null)
                        {
                            // Fetches the stored file together with its byte content, using the
                            // selected image's GUID and mandant GUID.
                            SELLARIOFile file = SELLARIOFile.GetItemWithFileArray(ctx.SelectedImage.GUID, ctx.SelectedImage.MandantGUID);

                            if (file != null)
                            {
                                img.Source = SeriesImageBase.LoadImageAsBitmap(file.ByteArray);
                            }
                            else
                            {
                                // When no stored file is found, the image is cleared rather than
                                // left showing the previous picture.
                                img.Source = null;
                            }
                        }
                        else
                        {
                            // Clearing the selection also clears the image.
                            img.Source = null;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private void OnFileDrop(object sender, DragEventArgs e)
        {
            // Skips drops another handler already marked handled.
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
                        // Only existing file paths are uploaded. Dropped folders fail this check.
                        if (System.IO.File.Exists(fileTemp))
                        {
                            // A failing upload of one file is swallowed so the remaining files are
                            // still processed.
                            try
                            {
                                System.IO.FileInfo fif = new System.IO.FileInfo(fileTemp);

                                SELLARIOFile sellarioFile = new SELLARIOFile();
                                sellarioFile.GUID = Guid.NewGuid();
                                sellarioFile.MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                                sellarioFile.Title = fif.Name;
                                sellarioFile.Description = "";
                                sellarioFile.OriginalFullFileName = fileTemp;
                                sellarioFile.FileName = new System.IO.FileInfo(fileTemp).Name;
                                sellarioFile.Filter = "Image";

                                SELLARIOFile.UploadFile(sellarioFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, "Image", "", GlobalSecurityConfiguration.Instance.CurrentUser.GUID);

                                // One refresh per uploaded file, so two dropped images give two
                                // refreshes.
                                SeriesGlobalContext.ME.RunRefreshDirectly(this, "#SeriesFileUploaded", "", null, null, 0);
                            }
                            catch
                            {
                            }
                        }
                    }


                    // Runs once after the loop, with "Image" as the filter, whether or not any
                    // upload succeeded.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ListFiltering, this, "Image", null, Guid.Empty, null, 0, "");

                    e.Handled = true;
                }

            }
            catch (Exception excep)
            {
                // Other failures surface as a new exception that carries only the stack trace
                // text.
                throw new Exception(excep.StackTrace);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            brd = Template.FindName("brd", this) as Border;
            img = Template.FindName("img", this) as Image;

            // The context is subscribed only when the image part exists, so a template without
            // "img" never reacts to selection changes.
            if (img != null)
            {
                // Without a master page no frame is looked up.
                ISeriesMasterPage masterpage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

                ISeriesFrame f = masterpage != null ? masterpage.GetFrame() : null;
                if (f != null)
                {
                    ctx = f.GetContext() as SeriesGlobalOrganizerContext;

                    if (ctx != null)
                    {
                        ctx.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                    }
                }
            }

            DropBorder = Template.FindName("DropBorder", this) as Border;

            if (DropBorder != null)
            {
                DropBorder.Drop += new DragEventHandler(OnFileDrop);
            }
        }
    }
}
