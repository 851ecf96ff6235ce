/*
 * A folder picker built like SeriesFileSelector but with only a tree. On Loaded it binds OK and
 * Close to empty handlers, fills the static MainItems with one entry per fixed drive, and listens
 * to the tree part fetched by OnApplyTemplate. Selecting a folder item writes its FullPath into
 * SelectedFolderPath, which SeriesFileDownload reads from its "fileTree" part.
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
    public class SeriesFolderSelector : SeriesControlBase
    {
        #region fields
        public string SelectedFolderPath
        {
            get { return (string)base.GetValue(SelectedFolderPathProperty); }
            set { base.SetValue(SelectedFolderPathProperty, value); }
        }

        /// <summary>
        /// Static, so all SeriesFolderSelector instances share it and each Loaded clears and
        /// refills it; it is a separate collection from SeriesFileSelector.MainItems.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<SELLARIOHierarchicalFolderInfo> MainItems = new System.Collections.ObjectModel.ObservableCollection<SELLARIOHierarchicalFolderInfo>();
        /// <summary>
        /// Null until the tree selection first changes, unless it is set from outside.
        /// </summary>
        public static readonly DependencyProperty SelectedFolderPathProperty = DependencyProperty.Register("SelectedFolderPath", typeof(string), typeof(SeriesFolderSelector));
        public static readonly DependencyProperty InternalFolderTreeViewProperty;

        public SeriesTreeView InternalFolderTreeView
        {
            get { return (SeriesTreeView)base.GetValue(InternalFolderTreeViewProperty); }
            set { base.SetValue(InternalFolderTreeViewProperty, value); }
        }
        #endregion


        #region ctor
        public SeriesFolderSelector()
        {
            this.Loaded += OnLoaded;
        }

        static SeriesFolderSelector()
        {
            InternalFolderTreeViewProperty = DependencyProperty.Register("InternalFolderTreeView", typeof(SeriesTreeView), typeof(SeriesFolderSelector));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesFolderSelector), new FrameworkPropertyMetadata(typeof(SeriesFolderSelector)));
        }
        #endregion

        #region events
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }
        #endregion


        #region methoden
        /// <summary>
        /// OnApplyTemplate must already have set the tree part, since its SelectedItemChanged event
        /// is subscribed without a null check.
        /// </summary>
        private void InitializeComponents()
        {
            this.RegisterCommands();

            // lade das Tree-File-System
            this.LoadFileSystem();

            InternalFolderTreeView.SelectedItemChanged += this.OnSelectedItemChanged;
        }

        

        /// <summary>
        /// Example: with a fixed C: and an optical D:, MainItems ends up with one entry whose Path
        /// and FullPath are both "C:\".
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
        /// The sender is cast to SeriesTreeView; a selection that is not a
        /// SELLARIOHierarchicalFolderInfo, including no selection at all, counts as no folder.
        /// </summary>
        private void OnSelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            SELLARIOHierarchicalFolderInfo o = (sender as Controls.List.SeriesTreeView).SelectedItem as SELLARIOHierarchicalFolderInfo;

            if (o != null)
            {
                SelectedFolderPath = o.FullPath;
            }
            else
            {
                // The prompt goes into the same property, so a caller such as
                // SeriesFileDownload.GetFolderPath receives this text as the path.
                SelectedFolderPath = "please select a path.";
            }
        }


        private void RegisterCommands()
        {
            // Clearing first leaves only these two bindings after each Loaded, so repeated loads
            // do not stack them.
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
            // The template must name the tree "internalTreeView"; if that part is missing, the
            // property is left null.
            InternalFolderTreeView = base.Template.FindName("internalTreeView", this) as SeriesTreeView;
        }

        #endregion
        
    }

}
