/*
 * Six kinds of target for a start action, Application = 0 to Video = 5.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum SeriesStartActionType
    {
        Application,
        Document,
        HyperLink,
        Image,
        Music,
        Video
    }
}
