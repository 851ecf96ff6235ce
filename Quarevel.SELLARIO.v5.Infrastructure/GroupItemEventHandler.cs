/*
 * Signature for item grouping handlers, which receive the sender and a GroupItemEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void GroupItemEventHandler(object sender, GroupItemEventArgs e);
}
