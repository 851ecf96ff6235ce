/*
 * Signature for item edit handlers, which receive the sender and an EditItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void EditItemEventHandler(object sender, EditItemEventArgs e);
}
