/*
 * Signature for click handlers, which receive the sender and a ClickEventArgs.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void ClickEventHandler(object sender, ClickEventArgs e);
}
