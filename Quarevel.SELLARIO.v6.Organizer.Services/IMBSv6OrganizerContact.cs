/*
 * Describes a contact as a hidden GUID, a name, an address, a phone number and an e-mail address,
 * all bound to paths under SelectedItem.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSv6OrganizerContact
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Name", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Address", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// Phone and Mail reuse the SelectedItem.Hyperlink and SelectedItem.Place paths, while Name
        /// and Address use Title and Description.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Phone", "SelectedItem.Hyperlink", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Phone { get; set; }

        [UIPropertyTypeATTRIBUTE("E-Mail", "SelectedItem.Place", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Mail { get; set; }
    }
}
