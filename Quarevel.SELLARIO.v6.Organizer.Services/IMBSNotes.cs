/*
 * Describes a note as a hidden GUID, a title, a notes body in a text area and a free-text
 * category. The visible fields bind to SelectedNote, with Category in the Prop1 slot.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSNotes
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedNote.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedNote.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Category", "SelectedNote.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Category { get; set; }
    }
}
