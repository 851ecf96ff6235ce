using System;
using System.Collections.Generic;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Two organizer items are the same entry when their GUIDs match; GetMainItems uses this to
    /// drop an entry that comes back twice on one page.
    /// </summary>
    public class OrganizerItemComparer : IEqualityComparer<SELLARIOOrganizerItem>
    {
        public bool Equals(SELLARIOOrganizerItem x, SELLARIOOrganizerItem y)
        {
            if (object.ReferenceEquals(x, y)) return true;
            if (object.ReferenceEquals(x, null) || object.ReferenceEquals(y, null)) return false;
            return x.GUID.Equals(y.GUID);
        }

        public int GetHashCode(SELLARIOOrganizerItem obj)
        {
            if (object.ReferenceEquals(obj, null)) return 0;
            return obj.GUID.GetHashCode();
        }
    }
}
