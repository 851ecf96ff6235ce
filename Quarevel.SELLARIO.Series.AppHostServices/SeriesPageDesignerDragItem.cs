/*
 * Shows the Title of the given extensible object and starts a copy drag that carries that object
 * when the mouse moves with the left button held. The object is kept in a field for the drag. It
 * is also set as DataContext so that the shared template's {Binding Title} can display it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// One custom control of the page designer's tool list. Dragging it hands its extensible
    /// object (tagged with the form in HelperFormGUID) to a SeriesPageDesignerDropItem.
    /// </summary>
    public class SeriesPageDesignerDragItem : SeriesControlBase
    {
        private static ControlTemplate _template;

        private SELLARIOExtensibleObject _ExtensibleObject;

        public SeriesPageDesignerDragItem(SELLARIOExtensibleObject ex)
        {
            _ExtensibleObject = ex;
            this.DataContext = ex;

            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<Border Background='{TemplateBinding Background}' Padding='5'><TextBlock Text='{Binding Title}' /></Border>");
            }
            this.Template = _template;

            this.MouseMove += new MouseEventHandler(OnMouseMove);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // A null object gives no drag and a blank title. DoDragDrop returns only once the drag
            // has ended.
            if (e.LeftButton == MouseButtonState.Pressed && _ExtensibleObject != null)
            {
                DragDrop.DoDragDrop(this, _ExtensibleObject, DragDropEffects.Copy);
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            // Removing with a new delegate works, because delegates with the same target and
            // method compare equal.
            this.MouseMove -= new MouseEventHandler(OnMouseMove);
        }
    }
}
