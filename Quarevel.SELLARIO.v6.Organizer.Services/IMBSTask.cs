/*
 * Describes a task as a hidden GUID and eight visible string fields: subject, to-do text, due
 * date, assignee, priority, progress, completion and source URL. These are bound under
 * SelectedTask, each with a control type suited to the field.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSTask
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Subject", "SelectedTask.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("ToDo", "SelectedTask.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Due to", "SelectedTask.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
        string DueTo { get; set; }

        /// <summary>
        /// This attribute call passes an extra empty string before the path, so SelectedTask.Prop4
        /// is its third argument and "Standard" its fourth. That matches a six-argument form rather
        /// than the five-argument form used elsewhere.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Assign To", "", "SelectedTask.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.PeopleBox)]
        string AssignTo { get; set; }

        [UIPropertyTypeATTRIBUTE("Priority", "SelectedTask.Prop5", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.PriorityBox)]
        string Rating { get; set; }

        [UIPropertyTypeATTRIBUTE("Progress", "SelectedTask.Prop7", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Progress { get; set; }

        /// <summary>
        /// Completed uses a DecimalBox but, like every member here except GUID, is held as a
        /// string.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Completed", "SelectedTask.Prop8", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.DecimalBox)]
        string Completed { get; set; }

        [UIPropertyTypeATTRIBUTE("Url (Source)", "SelectedTask.Prop9", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.HyperlinkBox)]
        string UrlSource { get; set; }
    }
}
