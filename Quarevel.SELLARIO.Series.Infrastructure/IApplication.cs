/*
 * A one-method contract that hands out the application's SeriesBaseContext, the same call ISlate
 * declares.
 */
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface IApplication
    {
        SeriesBaseContext GetAppContext();
    }
}
