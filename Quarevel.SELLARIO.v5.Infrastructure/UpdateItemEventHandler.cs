/*
 * Signature for item update handlers, which receive the sender and an UpdateItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void UpdateItemEventHandler(object sender, UpdateItemEventArgs e);
}
