/*
 * Signature for search handlers, which receive the sender and a SearchEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void SearchEventHandler(object sender, SearchEventArgs e);
}
