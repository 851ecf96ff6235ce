/*
 * Builds a context for adding content whose EditColumns list is filled with every column in the
 * app host's global column collection. The list is filled once at construction, and LoadColumns
 * can be called again to refresh it.
 */
using System;
using System.Collections.Generic;

using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.Content.Components
{
    /// <summary>
    /// The MBSv6 add content class context
    /// </summary>
    public class MBSv6AddContentContext : MBSv6ContentContextBase
    {
        public List<MBSv6Column> EditColumns = new List<MBSv6Column>();       

        public MBSv6AddContentContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            LoadColumns();
        }

        /// <summary>
        /// Loads the edit columns.
        /// </summary>
        public List<MBSv6Column> LoadColumns()
        {
            // Clearing first makes repeated calls replace the list's contents instead of appending
            // duplicates. The same list instance is returned, so callers holding a reference see
            // the refresh.
            EditColumns.Clear();
            foreach (MBSv6Column s in MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable)
            {
                EditColumns.Add(s);
            }
            return EditColumns;
        }
    }
}
