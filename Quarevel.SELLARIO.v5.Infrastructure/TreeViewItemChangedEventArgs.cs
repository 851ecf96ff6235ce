/*
 * Event data for a tree view item change: a command string, a data object and a string naming the
 * item type. All three are set by the constructor and can be replaced through the public setters.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class TreeViewItemChangedEventArgs : EventArgs
    {
        private object _dataObject;
        private string _itemtype;
        private string _command;

        /// <summary>
        /// Stores the arguments through the property setters without checking any of them for null.
        /// </summary>
        public TreeViewItemChangedEventArgs(string command, object dataobject, string itemtype)
        {
            this.Command = command;
            this.DataObject = dataobject;
            this.ItemType = itemtype;
        }

        public object DataObject
        {
            get { return _dataObject; }
            set { _dataObject = value; }
        }

        public string ItemType
        {
            get { return _itemtype; }
            set { _itemtype = value; }
        }

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }
    }
}
