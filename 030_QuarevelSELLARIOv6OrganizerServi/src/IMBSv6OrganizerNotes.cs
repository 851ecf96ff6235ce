using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a note on SelectedItem. The description is labelled "Notes".
    /// </summary>
    public interface IMBSv6OrganizerNotes
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }
    }
}
