/*
 * Signature for item filter handlers, which receive the sender and a FilterItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void FilterItemEventHandler(object sender, FilterItemEventArgs e);
}
