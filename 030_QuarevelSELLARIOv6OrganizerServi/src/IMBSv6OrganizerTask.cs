using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a task. It has the same fields and bindings as the reminder form.
    /// </summary>
    public interface IMBSv6OrganizerTask
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// A Datepicker bound to the shared DueTo path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Due to", "SelectedItem.DueTo", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Datepicker)]
        string DueTo { get; set; }
    }
}
