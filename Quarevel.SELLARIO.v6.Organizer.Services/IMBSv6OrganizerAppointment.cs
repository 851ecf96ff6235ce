/*
 * Describes an appointment as a hidden GUID plus a title, description, date and place, each bound
 * to a named path under SelectedItem rather than to a numbered slot.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSv6OrganizerAppointment
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// Date is held as a string but binds to SelectedItem.DueTo and is edited through a
        /// DateBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Date", "SelectedItem.DueTo", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
        string Date { get; set; }

        [UIPropertyTypeATTRIBUTE("Place", "SelectedItem.Place", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Place { get; set; }
    }
}
