/*
 * Describes a conversation item as a hidden GUID plus a subject and a message, with attributes
 * that bind each of them to a path under SelectedItem.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSConversation
    {
        /// <summary>
        /// The InVisible form of the attribute takes its enum values first and its label and path
        /// last.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Subject", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Message", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }
    }
}
