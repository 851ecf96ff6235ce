using System;


namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// The Event arguments that is sent with the events for the layout of created screen objects
    /// </summary>
    public class LayoutEventArgs : EventArgs
    {
        #region Private Class Variables
        private object _dataObject = null;
        private String _command = "";    
        #endregion


        #region Initialization
        /// <summary>
        /// Both values are stored unchecked, so a null command or layout object stays null.
        /// </summary>
        public LayoutEventArgs(String command, object dataobject)
        {
            this.Command = command;
            this.DataObject = dataobject;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Typed as object, so handlers must cast it back to the screen object's type. A wrong cast
        /// throws InvalidCastException.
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
