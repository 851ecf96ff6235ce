/*
 * A palette entry that starts a drag-and-drop of a fresh, unsaved process item when pressed with
 * the left mouse button. ItemType decides the item's title and type string, and IsDragMode, true
 * by default, can switch the drag off. Drop targets read the item from the data object under the
 * "processItem" format.
 */
using System;
using System.Windows;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Process.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesDropItem:SeriesControlBase
    {
        #region properties

        public static readonly DependencyProperty IsDragModeProperty = DependencyProperty.Register("IsDragMode", typeof(Boolean), typeof(SeriesDropItem), new UIPropertyMetadata(true));
        public Boolean IsDragMode
        {
            get { return (Boolean)GetValue(IsDragModeProperty); }
            set { SetValue(IsDragModeProperty, value); }
        }

        /// <summary>
        /// Defaults to End; its enum name becomes both the Title and the ItemTypeValue of the
        /// dragged item.
        /// </summary>
        public static readonly DependencyProperty ItemTypeProperty = DependencyProperty.Register("ItemType", typeof(SeriesWorkflowItemType), typeof(SeriesDropItem), new UIPropertyMetadata(SeriesWorkflowItemType.End));
        public SeriesWorkflowItemType ItemType
        {
            get { return (SeriesWorkflowItemType)GetValue(ItemTypeProperty); }
            set { SetValue(ItemTypeProperty, value); }
        }

        #endregion

        public SeriesDropItem()
        {
            this.MouseLeftButtonDown += new MouseButtonEventHandler(OnDragStart);
        }

        static SeriesDropItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesDropItem),
                new FrameworkPropertyMetadata(typeof(SeriesDropItem)));
        }

        void OnDragStart(object sender, MouseButtonEventArgs e)
        {
            if (IsDragMode)
            {
                // Each press builds a new item with a new GUID at (5,5) with a 120 by 70 size;
                // nothing here stores it.
                MBSv6ProcessItem item = new MBSv6ProcessItem();
                item.GUID = Guid.NewGuid();
                item.Title = ItemType.ToString();
                item.Description = "Description";
                item.Top = 5;
                item.Left = 5;
                item.Width = 120;
                item.Height = 70;
                item.ItemTypeValue = ItemType.ToString();
                DataObject dataObject = new DataObject("processItem", item);
                // DoDragDrop blocks until the drop completes or is cancelled, and it offers only
                // the Move effect.
                DragDrop.DoDragDrop(this, dataObject, DragDropEffects.Move);
            }
        }

    }
}
