/*
 * Returns its master page and its page layout as plain objects, so callers cast them.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesWindow
    {
        Object GetMasterPage();
        Object GetPageLayout();
    }
}
