/*
 * Signature for layout handlers, which receive the sender and a LayoutEventArgs.
 */
using System.Windows;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void LayoutEventHandler(object sender, LayoutEventArgs e);
}
