/*
 * Treats two groups as equal when both their GUID and Title match, and builds the hash from those
 * same two fields so that equal groups hash alike.
 */
using System;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    class GroupComparer : IEqualityComparer<SELLARIOGroup>
    {
        #region IEqualityComparer Members

        public bool Equals(SELLARIOGroup x, SELLARIOGroup y)
        {
            return x.GUID.Equals(y.GUID) && x.Title.Equals(y.Title);
        } 

        public int GetHashCode(SELLARIOGroup obj)
        {
            if (object.ReferenceEquals(obj, null)) return 0;

            int hashProductName = obj.GUID.GetHashCode();
            int hashProductCode = obj.Title == null ? 0 : obj.Title.GetHashCode();

            // A null Title contributes 0, so such a group's hash is just its GUID hash.
            return hashProductName ^ hashProductCode;
        }

        #endregion
    }
}
