/*
 * Carries a summary of one mail message: subject, sender name and address, To, CC and BCC as
 * strings, plain and HTML bodies, read state, importance and received time. Only IsUnread is
 * derived. It turns the Unread flag into a marker string and otherwise falls back to a stored
 * value.
 */
using System;
using Microsoft.Office.Interop.Outlook;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class MBSMSSOutlookMail
    {
        #region Properties
        /// <summary>
        /// Backing value for IsUnread that is returned only while Unread is false, and null until
        /// set.
        /// </summary>
        private string _IsUnread;
        private string _Subject;
        private string _From;
        private string _BCC;
        private string _CC;
        private string _Body;
        private string _HTMLBody;
        private string _FromMail;
        private string _To;
        /// <summary>
        /// Drives the IsUnread marker, and the two are never synchronised in the other direction.
        /// </summary>
        private bool _Unread;
        private OlImportance _Priority;
        /// <summary>
        /// Reads as DateTime.MinValue until assigned, since that is the default for a DateTime
        /// field.
        /// </summary>
        private DateTime _ReceivedDate;

        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public string From
        {
            get { return _From; }
            set { _From = value; }
        }

        public string BCC
        {
            get { return _BCC; }
            set { _BCC = value; }
        }

        public string CC
        {
            get { return _CC; }
            set { _CC = value; }
        }

        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        public string HTMLBody
        {
            get { return _HTMLBody; }
            set { _HTMLBody = value; }
        }

        public string FromMail
        {
            get { return _FromMail; }
            set { _FromMail = value; }
        }

        public string To
        {
            get { return _To; }
            set { _To = value; }
        }

        public bool Unread
        {
            get { return _Unread; }
            set { _Unread = value; }
        }

        public string IsUnread
        {
            get
            {
                // With Unread true the getter returns "*" whatever was stored. With Unread false
                // it returns the stored value, for example "x" after IsUnread = "x".
                if (Unread == true)
                {
                    return "*";
                }
                else return _IsUnread;
            }
            set
            {
               // Setting IsUnread stores the string only and leaves Unread unchanged.
               _IsUnread = value;
            }
        }

        public OlImportance Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        public DateTime ReceivedDate
        {
            get { return _ReceivedDate; }
            set { _ReceivedDate = value; }
        }



        #endregion
    }
}
