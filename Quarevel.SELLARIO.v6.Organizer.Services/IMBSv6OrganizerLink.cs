/*
 * Describes a link item as a hidden GUID, a title, a description and a hyperlink bound to
 * SelectedItem paths. Unlike IMBSLink, its Hyperlink field uses a plain text box rather than a
 * HyperlinkBox.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSv6OrganizerLink
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Hyperlink", "SelectedItem.Hyperlink", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Hyperlink { get; set; }
    }
}
