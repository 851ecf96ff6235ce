using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Templated content shown while an item is dragged over the process designer; subclasses
    /// such as DropMoveAdorner only give it their own default style.
    /// </summary>
    public class DragDropAdornerBase : ContentControl
    {
    }
}
