/*
 * Carries one task's subject, body, actual work amount, completion flag and due date, each stored
 * unchanged. DueDateString is derived from DueDate: it gives the culture's short date text for a
 * real date and an empty string when no usable date is set.
 */
using System;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class MBSMSSOutlookTask
    {
        #region Fields

        private string _Subject;
        private string _Body;
        private int _ActualWork;
        private bool _Complete;
        private DateTime _DueDate;



        #endregion

        #region Properties

        public string Subject
        {
            get { return _Subject; }
            set { _Subject = value; }
        }

        public string Body
        {
            get { return _Body; }
            set { _Body = value; }
        }

        public int ActualWork
        {
            get { return _ActualWork; }
            set { _ActualWork = value; }
        }

        public bool Complete
        {
            get { return _Complete; }
            set { _Complete = value; }
        }

        public DateTime DueDate
        {
            get { return _DueDate; }
            set { _DueDate = value; }
        }

        private string _DueDateString = string.Empty;
        public string DueDateString
        {
            get
            {
                // An unassigned DueDate defaults to DateTime.MinValue, so a task whose date was
                // never set gives an empty string, and MaxValue is treated the same way.
                if (DueDate == DateTime.MinValue || DueDate == DateTime.MaxValue)
                {
                    return string.Empty;
                }
                else return DueDate.ToShortDateString();
            }
            set
            {
                _DueDateString = value;
            }
        }



        #endregion
    }
}
