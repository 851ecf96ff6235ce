/*
 * Each property carries a UIPropertyTypeATTRIBUTE giving its caption, its SelectedItem binding
 * path and its control type, with the same bindings as the base item form.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a note on SelectedItem. The description is labelled "Notes".
    /// </summary>
    public interface IMBSv6OrganizerNotes
    {
        /// <summary>
        /// This attribute takes its arguments in another order: the InVisible type and control come
        /// first, then caption and path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        /// <summary>
        /// Only the caption differs from the other forms, which bind the same
        /// SelectedItem.Description path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Notes", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }
    }
}
