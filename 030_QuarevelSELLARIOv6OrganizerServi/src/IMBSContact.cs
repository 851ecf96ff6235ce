using Quarevel.SELLARIO.General.Infrastructure;
using System;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Interface as UI Appearance Model: Contact Entry Form
    /// </summary>
    public interface IMBSContact
    {
        /// <summary>
        /// The key binds to SelectedItem, while the visible fields below bind to SelectedContact.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Hidden, TextControlTypeENUM.Standard, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        /// <summary>
        /// Title holds the first name and Description holds the address. Prop1 to Prop8 follow
        /// declaration order.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("First Name", "SelectedContact.Prop1", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Last Name", "SelectedContact.Prop2", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string LastName { get; set; }

        [UIPropertyTypeATTRIBUTE("Address", "SelectedContact.Prop3", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.MultiLineText)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Phone", "SelectedContact.Prop4", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Phone { get; set; }

        [UIPropertyTypeATTRIBUTE("E-Mail", "SelectedContact.Prop5", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Mail { get; set; }

        [UIPropertyTypeATTRIBUTE("Mobile", "SelectedContact.Prop6", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Mobile { get; set; }

        [UIPropertyTypeATTRIBUTE("Website", "SelectedContact.Prop7", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Website { get; set; }

        [UIPropertyTypeATTRIBUTE("Blog", "SelectedContact.Prop8", "Standard", UIPropertyTypeENUM.TextBox, TextControlTypeENUM.Standard)]
        string Blog { get; set; }

    }
}
