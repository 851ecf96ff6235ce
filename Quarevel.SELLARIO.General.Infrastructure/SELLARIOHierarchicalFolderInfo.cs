/*
 * Models one folder node for a tree view whose children are produced on demand. Each read of
 * ChildItemsCollection clears the node's collection and refills it with one new node per immediate
 * subdirectory of FullPath. The result therefore reflects the disk at read time, and earlier child
 * objects are replaced. A node with an empty Path yields no children, and an error while listing
 * leaves the collection empty.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.Linq.Mapping;
using System.IO;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// This class is used for building Hierarchical Collections for FileSystemFolder-Like TreeViews
    /// </summary>
    public class SELLARIOHierarchicalFolderInfo
    {
        #region Property
        private string _Path;
        public string Path
        {
            get { return _Path; }
            set { _Path = value; }
        }       

        private string _FullPath;
        public string FullPath
        {
            get { return _FullPath; }
            set { _FullPath = value; }
        }
        #endregion Property

        /// <summary>
        /// ChildItemsCollection
        /// </summary>
        private ObservableCollection<SELLARIOHierarchicalFolderInfo> _Collection = new ObservableCollection<SELLARIOHierarchicalFolderInfo>();
        public ObservableCollection<SELLARIOHierarchicalFolderInfo> ChildItemsCollection
        {
            get
            {
                // Every read of the getter touches the file system. A collection assigned through
                // the setter is cleared and refilled on the next read.
                LoadItems();                
                return _Collection;
            }
            set { _Collection = value; }
        }  
        /// <summary>
        /// LoadItems
        /// </summary>
        private void LoadItems()
        {
            //1.Ebene
            _Collection.Clear();
                try
                {
                    // The check is on Path, but the directory opened is FullPath, so a root node
                    // needs both set.
                    if (!string.IsNullOrEmpty(this.Path))
                    {
                        DirectoryInfo dir = new DirectoryInfo(this.FullPath);
                        DirectoryInfo[] subdirs = dir.GetDirectories();
                        foreach (DirectoryInfo subdir in subdirs)
                        {
                            // Subfolders whose names start with $ are left out.
                            if (!subdir.ToString().StartsWith("$"))
                            {
                                SELLARIOHierarchicalFolderInfo FolderInfo = new SELLARIOHierarchicalFolderInfo();
                                FolderInfo.Path = subdir.ToString();
                                // The child's location is the parent's FullPath, a backslash and
                                // the name. For example, C:\Data plus Reports gives
                                // C:\Data\Reports.
                                FolderInfo.FullPath = this.FullPath + "\\" + FolderInfo.Path;
                                _Collection.Add(FolderInfo);
                            }                            
                        }
                    }
                }
                catch (AccessViolationException exc)
                {
                    string msg = exc.Message;
                }
                catch (Exception exc)
                {
                    // The message is only held in a local, so listing errors leave no trace beyond
                    // an empty collection.
                    string msg = exc.Message;
                }

        }
    }//Eof Class
}//Eof Namespace
