/*
 * Signature for item search handlers, which receive the sender and a SearchItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void SearchItemEventHandler(object sender, SearchItemEventArgs e);
}
