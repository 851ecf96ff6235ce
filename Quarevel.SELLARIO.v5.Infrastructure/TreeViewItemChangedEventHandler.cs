/*
 * Signature for handlers of a tree view item change, which receive TreeViewItemChangedEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void TreeViewItemChangedEventHandler(object sender, TreeViewItemChangedEventArgs e);

}
