using System;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    /// <summary>
    /// A category (taxonomy term) assigned to content: the term's GUID and name.
    /// </summary>
    public class MBSv6DTORelatedTaxonomy
    {
        private Guid _GUID;
        public Guid GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        private string _Title = string.Empty;
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public override string ToString()
        {
            return Title;
        }
    }
}
