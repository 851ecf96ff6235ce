/*
 * Defines an equality rule for SELLARIOUser that matches users on both GUID and Title, in a form
 * hashed collections and LINQ set operations accept, plus a mutable data holder linking a user
 * GUID to a titled DirectUserPermission.
 */
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    internal class UserComparer : IEqualityComparer<SELLARIOUser>
    {

        /// <summary>
        /// Both arguments and their members are read without null checks, so callers must pass
        /// non-null users.
        /// </summary>
        public bool Equals(SELLARIOUser x, SELLARIOUser y)
        {
            return x.GUID.Equals(y.GUID) && x.Title.Equals(y.Title);
        }

        /// <summary>
        /// Only GUID feeds the hash, so users that Equals matches share a hash code; a null user
        /// yields 0.
        /// </summary>
        public int GetHashCode(SELLARIOUser obj)
        {
            if (object.ReferenceEquals(obj, null)) return 0;

            int hashProductName = obj.GUID == null ? 0 : obj.GUID.GetHashCode();

            int hashProductCode = obj.GUID.GetHashCode();

            return hashProductName ^ hashProductCode;
        }
    }

    /// <summary>
    /// No validation occurs, and each field keeps its type's default until assigned.
    /// </summary>
    public class DTODirectPermission
    {
        private System.Guid _UserGUID;
        private System.Guid _GUID;
        private string _Title;
        private DirectUserPermission _Permission;

        public System.Guid UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }

        public System.Guid GUID
        {
            get { return _GUID; }
            set { _GUID = value; }
        }

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public DirectUserPermission Permission
        {
            get { return _Permission; }
            set { _Permission = value; }
        }
    }
}
