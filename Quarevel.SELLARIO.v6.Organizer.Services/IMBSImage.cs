/*
 * Describes an image as a hidden GUID, a title, notes, a rating and a source URL. Each is tagged
 * with a label, a binding path, the "Standard" group, UIPropertyTypeENUM.Add and a control type.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSImage
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedImage.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedImage.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        /// <summary>
        /// Rating is a string even though it is edited through a RatingBox, so any numeric meaning
        /// is left to the code that reads it.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Rating", "SelectedImage.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.RatingBox)]
        string Rating { get; set; }

        [UIPropertyTypeATTRIBUTE("Url (Source)", "SelectedImage.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.HyperlinkBox)]
        string UrlSource { get; set; }
    }
}
