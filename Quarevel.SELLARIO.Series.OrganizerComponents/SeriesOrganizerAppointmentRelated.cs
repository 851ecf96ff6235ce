/*
 * Declares a templated control with no behavior beyond picking its own default style, and a
 * context that adds an item-type string to the principal and user GUIDs held by its base context.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.Series.Infrastructure;

    public class SeriesOrganizerAppointmentRelated : SeriesControlBase
    {
        public SeriesOrganizerAppointmentRelated()
            : base()
        {
        }

        static SeriesOrganizerAppointmentRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerAppointmentRelated), new FrameworkPropertyMetadata(typeof(SeriesOrganizerAppointmentRelated)));
        }
    }

    public class SeriesOrganizerRelatedContext : SeriesBaseContext
    {
        /// <summary>
        /// Empty rather than null by default, though the constructor overwrites it with whatever it
        /// receives, null included.
        /// </summary>
        private string _ItemType = string.Empty;
        public string ItemType
        {
            get
            {
                return this._ItemType;
            }
            set
            {
                this._ItemType = value;
            }
        }

        public SeriesOrganizerRelatedContext(string itemType,
            Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            this.ItemType = itemType;
        }
    }
}
