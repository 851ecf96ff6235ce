/*
 * A toolbox entry that records where a mouse press happened and, while the left button stays down,
 * starts a copy drag of a new DragObject on mouse move.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    #region SeriesToolBoxItem

    public class ToolBoxItem : Control
    {
        private Point? dragStartPoint = null;
        public ToolBoxItem()
        {
        }
        static ToolBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ToolBoxItem),
                new FrameworkPropertyMetadata(typeof(ToolBoxItem)));
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
            dragStartPoint = new Point?(e.GetPosition(this));
            // Marking the preview event handled keeps the press from reaching the bubbling
            // MouseDown handlers.
            e.Handled = true;


        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Releasing the button clears the start point; there is no distance threshold, so any
            // move while the button is pressed starts the drag.
            if (e.LeftButton != MouseButtonState.Pressed)
                dragStartPoint = null;
            if (dragStartPoint.HasValue)
            {
                DragObject dragObject = new DragObject();
                DragDrop.DoDragDrop(this, dragObject, DragDropEffects.Copy);
                e.Handled = true;
            }
            base.OnMouseMove(e);
        }
    }
    #endregion
}
