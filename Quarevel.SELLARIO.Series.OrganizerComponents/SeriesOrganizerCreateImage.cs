/*
 * Accepts files dragged onto the template part named DropBorder and passes the first one found on
 * disk, as a new SELLARIOFile, to the SeriesAddFileContext handed in at construction.
 * OnApplyTemplate must run before drops take effect, since it wires the Drop handler and assigns
 * the context as DataContext. OnFileDrop reads the file list, fills the record from FileInfo and
 * the current Mandant, and sets AddedFile.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.v6.Storage.Services;
    using Quarevel.SELLARIO.v6.Security.Services;

    /// <summary>
    /// Registers a single dropped file as an "Image" for the current tenant by handing a new
    /// SELLARIOFile to the shared add-file context.
    /// </summary>
    public class SeriesOrganizerCreateImage : SeriesControlBase
    {
        // DependencyProperties: DropBorder
        public static readonly DependencyProperty DropBorderProperty = DependencyProperty.Register(
            "DropBorder", typeof(Border), typeof(SeriesOrganizerCreateImage), new UIPropertyMetadata(null));

        // Properties: DropBorder
        public Border DropBorder { get { return (Border)GetValue(DropBorderProperty); } set { SetValue(DropBorderProperty, value); } }

        /// <summary>
        /// Written into SELLARIOFile.Filter; this is the only value that differs between the
        /// document, audio, image and video variants.
        /// </summary>
        private string _ContentType = "Image";

        private SeriesAddFileContext _ctx;
        public SeriesOrganizerCreateImage(SeriesAddFileContext ctx)
            : base()
        {
            _ctx = ctx;
            this.Loaded += OnLoaded;

        }

        static SeriesOrganizerCreateImage()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerCreateImage), new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateImage)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {

        }

        private void OnFileDrop(object sender, DragEventArgs e)
        {
            try
            {
                // Drags of non-file data, such as selected text, fail this check and are ignored.
                if (e.Data.GetDataPresent(DataFormats.FileDrop))
                {
                    string[] droppedFilePaths = e.Data.GetData(DataFormats.FileDrop) as string[];

                    foreach (string path in droppedFilePaths)
                    {
                        // For a drop of missing.png and photo.jpg where only photo.jpg exists, the
                        // first path is skipped and photo.jpg is recorded.
                        if (System.IO.File.Exists(path))
                        {
                            try
                            {
                                // FileInfo only parses the path here, so Name and Extension come
                                // from the path text, e.g. "photo.jpg" and ".jpg".
                                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                                SELLARIOFile mfile = new SELLARIOFile();
                                mfile.GUID = System.Guid.NewGuid();
                                mfile.MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
                                mfile.Title = fi.Name;
                                mfile.Description = "";
                                mfile.OriginalFullFileName = path;
                                mfile.FileName = new System.IO.FileInfo(path).Name;
                                mfile.FileExtension = new System.IO.FileInfo(path).Extension;
                                mfile.Filter = this._ContentType;
                                // Assigning AddedFile is how the result leaves this control; the
                                // handler returns nothing and keeps no copy.
                                this._ctx.AddedFile = mfile;
                                break;
                            }
                            catch
                            {
                            }

                        }

                    }

                }

            }
            catch (Exception x)
            {
                // Errors outside the per-file block, such as reading the drop data, surface as a
                // new Exception whose message is only the stack trace text.
                throw new Exception(x.StackTrace);
            }

        }


        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            this.DropBorder = this.Template.FindName("DropBorder", this) as Border;
            if (this.DropBorder != null)
            {
                // Subscribed only when the part exists; without it the control still gets its
                // DataContext but never sees a drop.
                this.DropBorder.Drop += OnFileDrop;
            }

            if (this._ctx != null) this.DataContext = this._ctx;

        }
    }
}
