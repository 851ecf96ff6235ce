/*
 * Defines an adorner type for drag-and-drop moves whose only behavior is its static constructor,
 * which makes WPF look up a default style keyed to this exact type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Dynamic;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    #region Adorner

    public class DropMoveAdorner : DragDropAdornerBase
    {
        static DropMoveAdorner()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DropMoveAdorner),
                new FrameworkPropertyMetadata(typeof(DropMoveAdorner)));
        }

        public DropMoveAdorner()
        {
        }
    }

    #endregion
}
