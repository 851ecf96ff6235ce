/*
 * A file picker that, on Loaded, binds OK and Close commands to empty handlers and fills the
 * static MainItems with one entry per fixed drive. It then subscribes to the tree and list parts
 * that OnApplyTemplate fetched. Choosing a folder in the tree lists that folder's files, or an
 * error message, in the list; choosing a file writes its full path into SelectedFolderPath.
 * Because MainItems is static, every instance shares one drive list and each Loaded clears and
 * refills it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.List;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesFileSelector : SeriesControlBase
    {
        #region fields
        /// <summary>
        /// Holds the full path of the chosen file, or the prompt text "please select a file." when
        /// the tree has no folder item selected.
        /// </summary>
        public string SelectedFolderPath
        {
            get { return (string)base.GetValue(SelectedFolderPathProperty); }
            set { base.SetValue(SelectedFolderPathProperty, value); }
        }

        /// <summary>
        /// One collection per type, shared by all SeriesFileSelector instances and separate from
        /// SeriesFolderSelector.MainItems.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<SELLARIOHierarchicalFolderInfo> MainItems = new System.Collections.ObjectModel.ObservableCollection<SELLARIOHierarchicalFolderInfo>();
        public static readonly DependencyProperty SelectedFolderPathProperty = DependencyProperty.Register("SelectedFolderPath", typeof(string), typeof(SeriesFileSelector));
        /// <summary>
        /// Assigned in the static constructor together with InternalFileListViewProperty.
        /// </summary>
        public static readonly DependencyProperty InternalFolderTreeViewProperty;
        public static readonly DependencyProperty InternalFileListViewProperty;

        /// <summary>
        /// Set by OnApplyTemplate; InitializeComponents subscribes to its SelectedItemChanged
        /// event.
        /// </summary>
        public SeriesTreeView InternalFolderTreeView
        {
            get { return (SeriesTreeView)base.GetValue(InternalFolderTreeViewProperty); }
            set { base.SetValue(InternalFolderTreeViewProperty, value); }
        }

        public SeriesListView InternalFileListView
        {
            get { return (SeriesListView)base.GetValue(InternalFileListViewProperty); }
            set { base.SetValue(InternalFileListViewProperty, value); }
        }
        #endregion


        #region ctor
        public SeriesFileSelector()
        {
            this.Loaded += OnLoaded;
        }

        static SeriesFileSelector()
        {
            InternalFolderTreeViewProperty = DependencyProperty.Register("InternalFolderTreeView", typeof(SeriesTreeView), typeof(SeriesFileSelector));
            InternalFileListViewProperty = DependencyProperty.Register("InternalFileListView", typeof(SeriesListView), typeof(SeriesFileSelector));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFileSelector), new FrameworkPropertyMetadata(typeof(SeriesFileSelector)));
        }
        #endregion

        #region events
        /// <summary>
        /// Initialization waits for Loaded, after OnApplyTemplate has fetched the template parts,
        /// because it subscribes to them.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }
        #endregion


        #region methoden
        private void InitializeComponents()
        {
            this.RegisterCommands();

            // lade das Tree-File-System
            this.LoadFileSystem();

            InternalFolderTreeView.SelectedItemChanged += this.OnSelectedItemChanged;
            InternalFileListView.SelectionChanged += this.OnSelectedFileChanged;
        }

        /// <summary>
        /// Only drives of type Fixed become entries; removable, network and optical drives are
        /// skipped. Path and FullPath both get the drive name, e.g. "C:\".
        /// </summary>
        private void LoadFileSystem()
        {
            MainItems.Clear();

            SELLARIOHierarchicalFolderInfo o;

            foreach (DriveInfo d in DriveInfo.GetDrives())
            {
                switch (d.DriveType)
                {
                    case DriveType.Fixed:
                        o = new SELLARIOHierarchicalFolderInfo();
                        o.Path = d.ToString();
                        o.FullPath = d.ToString();
                        MainItems.Add(o);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Lists only the files directly in the folder, not those in subfolders. Example: selecting
        /// "C:\" shows the top-level files of C:, while an unreadable folder shows one string
        /// holding the exception message.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            SELLARIOHierarchicalFolderInfo o = (sender as Controls.List.SeriesTreeView).SelectedItem as SELLARIOHierarchicalFolderInfo;

            if (o != null)
            {
                DirectoryInfo di = new DirectoryInfo(o.FullPath);

                try
                {
                    // GetFiles throws for folders that cannot be read, for instance when access is
                    // denied; the catch turns that into the message list.
                    FileInfo[] fileNames = di.GetFiles();
                    InternalFileListView.ItemsSource = fileNames;
                }
                catch (Exception ex)
                {
                    // The list then holds a string, which OnSelectedFileChanged ignores because it
                    // only accepts FileInfo items.
                    System.Collections.Generic.List<string> s = new List<string>();
                    s.Add( ex.Message );
                    InternalFileListView.ItemsSource = s;
                }
            }
            else
            {
                SelectedFolderPath = "please select a file.";
                InternalFileListView.ItemsSource = null;
            }
        }

        /// <summary>
        /// Only FileInfo selections update the path; selecting the message string or clearing the
        /// selection leaves the previous value.
        /// </summary>
        private void OnSelectedFileChanged(object sender, SelectionChangedEventArgs e)
        {

            if (InternalFileListView.SelectedItem != null)
            {
                FileInfo o = InternalFileListView.SelectedItem as FileInfo;

                if (o != null)
                {
                    SelectedFolderPath = o.FullName;
                }
            }
            
        }


        /// <summary>
        /// Clearing first leaves exactly these two bindings after each Loaded instead of adding
        /// duplicates.
        /// </summary>
        private void RegisterCommands()
        {
            this.CommandBindings.Clear();

            CommandBinding cb = new CommandBinding(SELLARIOCommandHelper.OK);
            cb.Executed += this.OnClickOK;
            base.CommandBindings.Add(cb);

            cb = new CommandBinding(SELLARIOCommandHelper.Close);
            cb.Executed += this.OnclickClose;
            base.CommandBindings.Add(cb);
        }

        private void OnclickClose(object sender, ExecutedRoutedEventArgs e)
        {
           // dummy auf seiten des control-caller
        }
        
        private void OnClickOK(object sender, ExecutedRoutedEventArgs e)
        {
            // dummy auf seiten des control-caller
        }

        public override void OnApplyTemplate()
        {
            // The template must name the parts "internalTreeView" and "internalListView", because
            // InitializeComponents uses both without a null check.
            InternalFolderTreeView = base.Template.FindName("internalTreeView", this) as SeriesTreeView;
            InternalFileListView = base.Template.FindName("internalListView", this) as SeriesListView;
        }

        #endregion

    }
}
