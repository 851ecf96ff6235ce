/*
 * A download options control that exposes OpenFolder, OpenFile, FileName and FilePath as
 * dependency properties. It reads the user's choices straight from named template parts: a
 * SeriesFolderSelector "fileTree", a text box "filename", and check boxes "chkFolder" and
 * "chkFile". While it is subscribed to SeriesGlobalContext.ME.RunButtonClick, a "DownloadFileNow"
 * command starts an ItemDownloading worker with this control and its FileName. The Get methods
 * read the template parts, not the dependency properties, and each one needs the template applied
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.General.Infrastructure;

using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesFileDownload : SeriesControlBase
    {

        #region fields
        /// <summary>
        /// Both flags default to false; the check boxes themselves are read by GetOpenFolder and
        /// GetOpenFile.
        /// </summary>
        public static readonly DependencyProperty OpenFolderProperty = DependencyProperty.Register("OpenFolder",
                                                                                                    typeof(Boolean),
                                                                                                    typeof(SeriesFileDownload), new UIPropertyMetadata(false));

        public static readonly DependencyProperty OpenFileProperty = DependencyProperty.Register("OpenFile",
                                                                                                 typeof(Boolean),
                                                                                                 typeof(SeriesFileDownload), new UIPropertyMetadata(false));

        /// <summary>
        /// Empty by default; its current value is what OnDownload hands to the worker.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName",
                                                                                                 typeof(String),
                                                                                                 typeof(SeriesFileDownload), new UIPropertyMetadata(string.Empty));

        public static readonly DependencyProperty FilePathProperty = DependencyProperty.Register("FilePath",
                                                                                                 typeof(String),
                                                                                                 typeof(SeriesFileDownload), new UIPropertyMetadata(string.Empty));

        #endregion

        #region ctrs
        public Boolean OpenFolder
        {
            get { return (Boolean)GetValue(OpenFolderProperty); }
            set { SetValue(OpenFolderProperty, value); }
        }

        public Boolean OpenFile
        {
            get { return (Boolean)GetValue(OpenFileProperty); }
            set { SetValue(OpenFileProperty, value); }
        }

        public String FileName
        {
            get { return (String)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        public String FilePath
        {
            get { return (String)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        public SeriesFileDownload()
        {
            // Subscribes to a global button event until the view is closed (unloaded), so only the
            // view shown reacts to "DownloadFileNow"; the handler does not check the sender.
            SeriesGlobalContext.ME.RunButtonClick += this.OnDownload;
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunButtonClick -= this.OnDownload;
        }

        static SeriesFileDownload()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFileDownload), new FrameworkPropertyMetadata(typeof(SeriesFileDownload)));
        }

        ~SeriesFileDownload()
        {
            SeriesGlobalContext.ME.RunButtonClick -= this.OnDownload;
        }
        #endregion

        /// <summary>
        /// Any other command is ignored. The worker receives the type ItemDownloading, this
        /// control, the key "FileDownload", and FileName as it is at the moment of the click.
        /// </summary>
        private void OnDownload(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Command == "DownloadFileNow")
                SeriesGlobalContext.ME.RunWorker(WorkerType.ItemDownloading, this, "FileDownload", this.FileName);
        }

        #region method
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Joins the selected folder and the typed name with a backslash, with no checks. Example:
        /// "C:\Temp" and "a.pdf" give "C:\Temp\a.pdf"; a drive root "C:\" gives "C:\\a.pdf"; if
        /// neither part is found the result is "\". A folder path still null concatenates as empty,
        /// giving "\a.pdf", and a cleared tree selection puts the selector's prompt text in the
        /// folder part.
        /// </summary>
        public String GetFullFileName()
        {
            //get folder tree 
            String folderpath = string.Empty;
            SeriesFolderSelector ser = base.Template.FindName("fileTree", this) as SeriesFolderSelector;

            if (ser != null)
            {
                folderpath = ser.SelectedFolderPath;
            }

            string fn = string.Empty;

            //Filename
            SeriesTextBox seriesTB = base.Template.FindName("filename", this) as SeriesTextBox;
            if (seriesTB != null)
            {
                fn = seriesTB.Text;
            }
            return folderpath + "\\" + fn;
        }

        /// <summary>
        /// Returns empty when the template has no "fileTree" part; otherwise returns the selector's
        /// SelectedFolderPath, which is null until a folder is selected or the value is set.
        /// </summary>
        public string GetFolderPath()
        {
            String folderpath = string.Empty;
            SeriesFolderSelector ser = base.Template.FindName("fileTree", this) as SeriesFolderSelector;

            if (ser != null)
            {
                folderpath = ser.SelectedFolderPath;
            }

            return folderpath;
        }

        /// <summary>
        /// True only for a checked "chkFolder" box; an unchecked box, an indeterminate (null) box
        /// or a missing part all give false.
        /// </summary>
        public bool GetOpenFolder()
        {
            //Checkbox Folder
            SeriesCheckBox seriesFolderChkBox = base.Template.FindName("chkFolder", this) as SeriesCheckBox;
            if (seriesFolderChkBox != null)
            {
                return seriesFolderChkBox.IsChecked.GetValueOrDefault() && seriesFolderChkBox.IsChecked.HasValue;
            }
            return false;
        }

        /// <summary>
        /// The same rule, applied to the "chkFile" box.
        /// </summary>
        public bool GetOpenFile()
        {
            //checkbox File    
            SeriesCheckBox seriesFileChkBox = base.Template.FindName("chkFile", this) as SeriesCheckBox;
            if (seriesFileChkBox != null)
            {
               
                return seriesFileChkBox.IsChecked.GetValueOrDefault() && seriesFileChkBox.IsChecked.HasValue;
            }
            return false;
        }
        #endregion
}
}
