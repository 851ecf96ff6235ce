/*
 * Describes a reminder as a hidden GUID plus a subject, notes, a due date and a priority, bound to
 * slots Prop1 to Prop4 under SelectedReminder.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSReminder
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Subject", "SelectedReminder.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedReminder.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// The due date is a string edited through a DateBox, and the Rating member is shown with
        /// the label "Priority" in an ordinary text box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Due to", "SelectedReminder.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
        string Date { get; set; }

        [UIPropertyTypeATTRIBUTE("Priority", "SelectedReminder.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Rating { get; set; }
    }
}
