/*
 * Describes a journal entry as a hidden GUID, a title labelled "Journal" and a text body in a text
 * area, all bound to paths under SelectedItem.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSJournal
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Journal", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Text", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }
    }
}
