/*
 * Hands out the application's SeriesBaseContext, switches among six header kinds (admin, content,
 * search, profile, presentation and store), and shows a given control as content.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISlate
    {
        SeriesBaseContext GetAppContext();
        void ShowAdminHeader();
        void ShowContentHeader();
        void ShowSearchHeader();
        void ShowProfileHeader();
        void ShowPresentationHeader();
        void ShowStoreHeader();
        void DisplayContentControl(Control ctl);
    }
}
