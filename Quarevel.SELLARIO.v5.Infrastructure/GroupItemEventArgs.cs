/*
 * Packs a command string and an untyped data object for handlers of grouping events; the
 * constructor fills both through the public properties.
 */
using System;


namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// The event arguments that is sent with the events for grouping
    /// </summary>
    public class GroupItemEventArgs : EventArgs
    {
        #region Private Class Variables
        private object _dataObject = null;
        private String _command = "";    
        #endregion


        #region Initialization
        public GroupItemEventArgs(String command, object dataobject)
        {
            this.Command = command;
            this.DataObject = dataobject;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Typed as object, so each handler casts it to the type it expects, and any handler can
        /// replace it for those that run later.
        /// </summary>
        public object DataObject
        {
            get { return _dataObject; }
            set { _dataObject = value; }
        }
        
        public String Command
        {
            get { return _command; }
            set { _command = value; }
        }
        #endregion
    } // End of Class
}
