using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Extensibility.Components;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// An empty page layout slot of the page designer. A custom control dropped on it is stored
    /// for the form and the app configuration chosen in the designer; a placed control dropped
    /// on it moves from its old slot to this one. The designer then reloads the slots.
    /// </summary>
    public class SeriesPageDesignerDropItem : SeriesControlBase
    {
        private static ControlTemplate _template;

        private SeriesExtensibleControl _Position;

        public SeriesPageDesignerDropItem(SeriesExtensibleControl position)
        {
            _Position = position;
            this.DataContext = position.ToString();
            this.AllowDrop = true;

            if (_template == null)
            {
                _template = SeriesControlTemplates.Build("Control",
                    "<Border BorderBrush='Gray' BorderThickness='1' Background='Transparent' MinHeight='30' Padding='5'><TextBlock Text='{Binding}' Foreground='Gray' /></Border>");
            }
            this.Template = _template;

            this.Drop += new DragEventHandler(OnDrop);
        }

        public SeriesExtensibleControl Position
        {
            get { return _Position; }
        }

        private void OnDrop(object sender, DragEventArgs e)
        {
            SeriesAdminPageDesigner designer = SeriesHelper.TryFindParent<SeriesAdminPageDesigner>(this);
            if (designer == null || designer.AppConfigSelector == null) return;

            MBSv6AppConfig config = designer.AppConfigSelector.SelectedItem as MBSv6AppConfig;
            if (config == null) return;

            string slot = _Position.ToString();
            System.Guid mandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;

            SELLARIOExtensibleObject ex = e.Data.GetData(typeof(SELLARIOExtensibleObject)) as SELLARIOExtensibleObject;
            if (ex != null)
            {
                // The form's page reads the slot from the reference's Title (GetItemsByMatchcode),
                // the designer from its control type.
                MBSv6Extension.CreateItem(slot, slot, mandantGUID, ex.HelperFormGUID, ex.GUID, config.GUID, slot);
            }

            SeriesPageDesignerInterfaceItem placed = e.Data.GetData(typeof(SeriesPageDesignerInterfaceItem)) as SeriesPageDesignerInterfaceItem;
            if (placed != null && placed.Join != null && placed.ControlPosition != slot)
            {
                SELLARIOJoinExtensible join = placed.Join;
                MBSv6Extension.DeleteItem(mandantGUID, join.ReferenceGUID, join.GUID, join.AppConfigGUID, placed.ControlPosition);
                MBSv6Extension.CreateItem(slot, slot, mandantGUID, join.ReferenceGUID, join.GUID, join.AppConfigGUID, slot);
            }

            designer.LoadExtensibleControls();
            e.Handled = true;
        }

        public override void Dispose()
        {
            base.Dispose();
            this.Drop -= new DragEventHandler(OnDrop);
        }
    }
}
