/*
 * Declares ItemChangedEventHandler, whose payload is an ItemPropertyValueEventArgs rather than a
 * same-named args type.
 */
using System.Windows.Controls;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void ItemChangedEventHandler(object sender, ItemPropertyValueEventArgs e);
}
