/*
 * Event data for a new item: a command string, a data object and a Guid. All three are passed to
 * the constructor, stored through the public setters, and can be replaced by callers later.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class NewItemEventArgs : EventArgs
    {
        private object _dataObject;
        private string _command;
        private Guid _guid;

        public NewItemEventArgs(string command, object dataobject, Guid guid)
        {
            this.Command = command;
            this.DataObject = dataobject;
            this.GUID = guid;
        }

        public object DataObject
        {
            get { return _dataObject; }
            set { _dataObject = value; }
        }

        public Guid GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

    }
}
