/*
 * Carries a command string, a success flag and the Guid of the affected item to handlers of delete
 * events, all three set by the single constructor.
 */
using System;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// The event arguments that is sent with the events for deleting
    /// </summary>
    public class DeleteItemEventArgs : EventArgs
    {
        #region Private Class Variables
        private bool _success = false;
        private String _command = "";
        private Guid _guid;
        #endregion


        #region Initialization
        /// <summary>
        /// Values pass through without checks, so a null command stays null; the public setters let
        /// any handler overwrite fields that later handlers read.
        /// </summary>
        public DeleteItemEventArgs(String command, bool success, Guid guid)
        {
            this.Command = command;
            this.Success = success;
            this.GUID = guid;
        }
        #endregion

        #region Public Properties
        public bool Success
        {
            get { return _success; }
            set { _success = value; }
        }

        public String Command
        {
            get { return _command; }
            set { _command = value; }
        }

        public Guid GUID
        {
            get { return _guid; }
            set { _guid = value; }
        }
        #endregion
    } // End of Class
}
