/*
 * One call that returns the application's main WPF Window.
 */
using System.Windows;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISystem
    {
        Window GetMainWindow();
    }
}
