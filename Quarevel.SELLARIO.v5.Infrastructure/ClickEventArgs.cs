/*
 * Event data for a click: a command string and an arbitrary data object. Both are set by the
 * constructor and can be replaced afterwards through the public setters.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class ClickEventArgs : EventArgs
    {
        private object _dataObject;
        private string _command;

        public ClickEventArgs(string command, object dataobject)
        {
            this.Command = command;
            this.DataObject = dataobject;
        }

        public object DataObject
        {
            get { return _dataObject; }
            set { _dataObject = value; }
        }

        public string Command
        {
            get { return _command; }
            set { _command = value; }
        }

    }
}
