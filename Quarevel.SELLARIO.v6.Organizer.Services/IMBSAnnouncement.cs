/*
 * Declares the announcement entry form as attributed properties; each attribute gives a label
 * string, a SelectedItem path, a group string, a UIPropertyTypeENUM value and a control kind.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Interface as UI Appearance Model: Announcement Entry Form
    /// </summary>
    public interface IMBSAnnouncement
    {
        /// <summary>
        /// Uses the overload that takes both enums first and has no group string.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }
    }
}
