/*
 * Event data for a search: a command string and a scope string. The constructor stores both
 * through the properties, and both stay writable afterwards.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class SearchEventArgs : EventArgs
    {
        private string _SearchCommand;
        private string _SearchScope;

        public SearchEventArgs(string command, string scope)
        {
            this.Command = command;
            this.Scope = scope;
        }

        public string Command
        {
            get { return _SearchCommand; }
            set { _SearchCommand = value; }
        }

        public string Scope
        {
            get { return _SearchScope; }
            set { _SearchScope = value; }
        }
    }
}
