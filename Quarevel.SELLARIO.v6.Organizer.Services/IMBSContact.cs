/*
 * Declares the full contact entry form as attributed properties: a GUID marked InVisible and eight
 * "Standard" entries bound in order to SelectedContact.Prop1 through Prop8.
 */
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
        /// The GUID entry binds to SelectedItem rather than SelectedContact, matching the GUID
        /// entries of the other entry forms.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        /// <summary>
        /// Property names do not match their labels: Title carries "First Name", and Description
        /// below carries "Address" on a MultiLineTextBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("First Name", "SelectedContact.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Last Name", "SelectedContact.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string LastName { get; set; }

        [UIPropertyTypeATTRIBUTE("Address", "SelectedContact.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// Phone, E-Mail, Mobile, Website and Blog are plain TextBox strings with no specialised
        /// control kind.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Phone", "SelectedContact.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Phone { get; set; }

        [UIPropertyTypeATTRIBUTE("E-Mail", "SelectedContact.Prop5", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Mail { get; set; }

        [UIPropertyTypeATTRIBUTE("Mobile", "SelectedContact.Prop6", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Mobile { get; set; }

        [UIPropertyTypeATTRIBUTE("Website", "SelectedContact.Prop7", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Website { get; set; }

        [UIPropertyTypeATTRIBUTE("Blog", "SelectedContact.Prop8", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Blog { get; set; }

    }
}
