using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// The base form: the identifier header, a title and a multi-line description, all on
    /// SelectedItem.
    /// </summary>
    public interface IMBSv6OrganizerItem
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }
    }
}
