/*
 * Signature for new item handlers, which receive the sender and a NewItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void NewItemEventHandler(object sender, NewItemEventArgs e);
}
