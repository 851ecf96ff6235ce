/*
 * Signature for item sort handlers, which receive the sender and a SortItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void SortItemEventHandler(object sender, SortItemEventArgs e);
}
