/*
 * Declares a shorter contact entry form with only the GUID and the first three entries of
 * IMBSContact, using identical labels, groups, controls and SelectedContact.Prop1 to Prop3 paths.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Interface as UI Appearance Model: Contact Entry Form (Left Side Only)
    /// </summary>
    public interface IMBSContactLeft
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        /// <summary>
        /// Both contact forms bind the same Prop slots, so a path changed in one and not in the
        /// other makes them diverge.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("First Name", "SelectedContact.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Last Name", "SelectedContact.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string LastName { get; set; }

        [UIPropertyTypeATTRIBUTE("Address", "SelectedContact.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

    }
}
