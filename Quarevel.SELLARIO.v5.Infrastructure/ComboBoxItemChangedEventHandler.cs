/*
 * Signature for handlers of a combo box item change, which receive ComboBoxItemChangedEventArgs.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void ComboBoxItemChangedEventHandler(object sender, ComboBoxItemChangedEventArgs e);
}
