/*
 * Describes a saved link as a hidden GUID and five visible string fields: subject, hyperlink,
 * notes, rating and category. Each of them is bound to a numbered slot under SelectedLink.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSLink
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        /// <summary>
        /// The visible members take slots Prop1 to Prop5 in declaration order, and Title is shown
        /// under the label "Subject".
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Subject", "SelectedLink.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        /// <summary>
        /// Hyperlink uses a HyperlinkBox control and Rating below uses a RatingBox, yet both are
        /// held as strings.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Hyperlink", "SelectedLink.Prop2", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.HyperlinkBox)]
        string Hyperlink { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedLink.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Rating", "SelectedLink.Prop4", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.RatingBox)]
        string Rating { get; set; }

        [UIPropertyTypeATTRIBUTE("Category", "SelectedLink.Prop5", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Category { get; set; }
    }
}
