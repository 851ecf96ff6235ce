/*
 * Declares the appointment entry form as attributed properties: a GUID marked InVisible, then six
 * "Standard" entries bound in declaration order to SelectedAppointment.Prop1 through Prop6.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Interface as UI Appearance Model: Appointment Entry Form
    /// </summary>
    public interface IMBSAppointment
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Subject", "SelectedAppointment.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        /// <summary>
        /// Label and property name disagree here. Property Place carries the label "Moderator" with
        /// path Prop2, while property LastName below carries "Place" with Prop4.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Moderator", "SelectedAppointment.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Place { get; set; }

        [UIPropertyTypeATTRIBUTE("Agenda", "SelectedAppointment.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Place", "SelectedAppointment.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string LastName { get; set; }

        /// <summary>
        /// Date and Time are plain strings, even though they use the DateBox and TimeBox controls.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Date", "SelectedAppointment.Prop5", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
        string Date { get; set; }

        [UIPropertyTypeATTRIBUTE("Time", "SelectedAppointment.Prop6", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TimeBox)]
        string Time { get; set; }

    }
}
