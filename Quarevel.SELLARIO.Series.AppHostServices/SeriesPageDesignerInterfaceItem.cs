/*
 * Makes a placed custom control draggable in the page designer. A mouse move with the left button
 * held hands the item itself to WPF drag and drop. The empty slot it lands on then reads the
 * item's Join and ControlPosition to move the stored record.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Extensibility.Components;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// A custom control placed in a page layout slot of the page designer. ControlPosition holds
    /// the slot ("PL_Before_List"); dragging the item onto another slot moves it there.
    /// </summary>
    public class SeriesPageDesignerInterfaceItem : SeriesControlBase
    {
        /// <summary>
        /// Built by the first instance and shared by all later ones.
        /// </summary>
        private static ControlTemplate _template;

        private SELLARIOJoinExtensible _Join;
        /// <summary>
        /// Starts empty. The receiving slot compares it with its own slot name and deletes the
        /// record stored under it, so it must hold the slot the item sits in.
        /// </summary>
        private string _ControlPosition = string.Empty;

        public SeriesPageDesignerInterfaceItem(SELLARIOJoinExtensible join)
        {
            _Join = join;
            this.DataContext = join;

            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<Border BorderBrush='Gray' BorderThickness='1' Padding='5'><TextBlock Text='{Binding Title}' FontWeight='Bold' /></Border>");
            }
            this.Template = _template;

            this.MouseMove += new MouseEventHandler(OnMouseMove);
        }

        public SELLARIOJoinExtensible Join
        {
            get { return _Join; }
        }

        public string ControlPosition
        {
            get { return _ControlPosition; }
            set { _ControlPosition = value; }
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed && _Join != null)
            {
                // DoDragDrop blocks until the drop ends. The drop slot finds the data by the type
                // SeriesPageDesignerInterfaceItem.
                DragDrop.DoDragDrop(this, this, DragDropEffects.Move);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            this.MouseMove -= new MouseEventHandler(OnMouseMove);
        }
    }
}
