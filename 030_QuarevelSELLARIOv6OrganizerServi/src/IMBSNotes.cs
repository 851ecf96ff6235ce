using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a note, bound to SelectedNote, with the category stored in slot Prop1.
    /// </summary>
    public interface IMBSNotes
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedNote.Title", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedNote.Description", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// The category is a free-text field. Its value lives in the Prop1 slot, which other kinds
        /// use for different data.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Category", "SelectedNote.Prop1", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Category { get; set; }
    }
}
