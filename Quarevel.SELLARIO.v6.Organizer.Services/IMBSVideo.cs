/*
 * Describes a video as a hidden GUID, a title, content text, a rating, a duration and a genre,
 * with the visible fields bound to SelectedVideo paths.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSVideo
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedVideo.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Content", "SelectedVideo.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Rating", "SelectedVideo.Prop1", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.RatingBox)]
        string Rating { get; set; }

        /// <summary>
        /// Duration and Genre pass "Video" as the group argument where every other field here
        /// passes "Standard". Duration is edited through a TimeBox while being held as a string.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Duration", "SelectedVideo.Prop2", "Video", UIPropertyTypeENUM.Add, TextControlTypeENUM.TimeBox)]
        string Duration { get; set; }

        [UIPropertyTypeATTRIBUTE("Genre", "SelectedVideo.Prop3", "Video", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Genre { get; set; }
    }
}
