/*
 * A context that is also an IContext and raises property-change notifications, and that declares
 * explicit Load and Dispose calls.
 */
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesContextBase : IContext, INotifyPropertyChanged
    {
        void Load();
        void Dispose();
    }
}
