using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Plain list entry (levels, dates, users, choices) with the fields of the online and payment
    /// services' MBSDTO that the callers fill: GUID or ID, Name, Title, Description, ParentGUID and
    /// Date.
    /// </summary>
    public class MBSDTO
    {
        private Guid _GUID;
        private int _ID;
        private string _Name;
        private string _Title;
        private string _Description;
        private Guid? _ParentGUID;
        private DateTime? _Date;

        public Guid GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        public Guid? ParentGUID
        {
            get { return _ParentGUID; }
            set { _ParentGUID = value; }
        }

        public DateTime? Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
    }
}
