/*
 * Signature for item delete handlers, which receive the sender and a DeleteItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void DeleteItemEventHandler(object sender, DeleteItemEventArgs e);
}
