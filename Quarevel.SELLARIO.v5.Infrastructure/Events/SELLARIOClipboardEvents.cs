/*
 * Holds an internal class that has only an empty constructor.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure.Events
{
    class SELLARIOClipboardEvents
    {
        public SELLARIOClipboardEvents()
        {
        }
    }
}
