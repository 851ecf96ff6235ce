using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a task, bound to SelectedTask slots Prop1 to Prop9. Slot Prop6 is not used
    /// here.
    /// </summary>
    public interface IMBSTask
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Subject", "SelectedTask.Prop1", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("ToDo", "SelectedTask.Prop2", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Due to", "SelectedTask.Prop3", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Datepicker)]
        string DueTo { get; set; }

        /// <summary>
        /// This attribute passes an extra empty string before the binding path, so it uses a
        /// different constructor form than its neighbours.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Assign To", "", "SelectedTask.Prop4", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Contact)]
        string AssignTo { get; set; }

        /// <summary>
        /// The Priority control fills the Rating property from slot Prop5.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Priority", "SelectedTask.Prop5", "Standard", UIPropertyTypeENUM.Picker, TextControlTypeENUM.Priority)]
        string Rating { get; set; }

        /// <summary>
        /// Progress is picked but shown through a plain Field control.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Progress", "SelectedTask.Prop7", "Standard", UIPropertyTypeENUM.Picker, TextControlTypeENUM.Field)]
        string Progress { get; set; }

        /// <summary>
        /// The completion state is shown with the Percentage control.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Completed", "SelectedTask.Prop8", "Standard", UIPropertyTypeENUM.Picker, TextControlTypeENUM.Percentage)]
        string Completed { get; set; }

        [UIPropertyTypeATTRIBUTE("Url (Source)", "SelectedTask.Prop9", "Standard", UIPropertyTypeENUM.Picker, TextControlTypeENUM.Hyperlink)]
        string UrlSource { get; set; }
    }
}
