/*
 * Holds the settings for a related-items list as plain data: a title, the item source, selected
 * item and item type as strings, a Type for new items, the hosting control, four visibility flags
 * and a data template. Each property reads and writes its own backing field directly, with no
 * checks and no change notification, so callers see exactly what they last set.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Windows.Controls ;
 
namespace Quarevel.SELLARIO.v6.AppHost.Services
{
	  [Serializable]
	public class MBSv6RelatedList 
	{
        
        #region Member Variables
        /// <summary>
        /// String fields start as empty rather than null, but the setters accept null, so a caller
        /// can still make them null.
        /// </summary>
        string _Title = string.Empty;
        string _ItemsSource = string.Empty;
        string _SelectedItem = string.Empty;
        /// <summary>
        /// AddType stores an actual Type object, while ItemType keeps only a string.
        /// </summary>
        private Type _AddType;
        private Control _List;
        string _ItemType = string.Empty;
        /// <summary>
        /// All four visibility flags start true, so each action stays visible until a caller turns
        /// it off.
        /// </summary>
        bool _IsNewVisible = true;
        bool _IsDeleteVisible = true;
        bool _IsAssignVisible = true;
        bool _IsRemoveVisible = true;
        private System.Windows.DataTemplate dt;
        #endregion
        #region Public properties

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; }
        }

        public string SelectedItem
        {
            get { return _SelectedItem; }
            set { _SelectedItem = value; }
        }

        public Type AddType
        {
            get { return _AddType; }
            set { _AddType = value; }
        }

        public Control List
        {
            get { return _List; }
            set { _List = value; }
        }

        public string ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }

        public bool IsNewVisible
        {
            get { return _IsNewVisible; }
            set { _IsNewVisible = value; }
        }

        public bool IsDeleteVisible
        {
            get { return _IsDeleteVisible; }
            set { _IsDeleteVisible = value; }
        }

        public bool IsAssignVisible
        {
            get { return _IsAssignVisible; }
            set { _IsAssignVisible = value; }
        }

        public bool IsRemoveVisible
        {
            get { return _IsRemoveVisible; }
            set { _IsRemoveVisible = value; }
        }

        /// <summary>
        /// ListDataTemplate exposes the field dt, which starts null until it is assigned.
        /// </summary>
        public System.Windows.DataTemplate ListDataTemplate
        {
            get { return dt; }
            set { dt = value; }
        } 
        #endregion
    }
}
