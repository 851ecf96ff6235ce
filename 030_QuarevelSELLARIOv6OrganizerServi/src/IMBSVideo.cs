using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Form fields for a video. Duration and Genre sit in the "Video" section, the rest in
    /// "Standard".
    /// </summary>
    public interface IMBSVideo
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Header, TextControlTypeENUM.Field, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedVideo.Title", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Content", "SelectedVideo.Description", "Standard", UIPropertyTypeENUM.Input, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Rating", "SelectedVideo.Prop1", "Standard", UIPropertyTypeENUM.Picker, TextControlTypeENUM.RatingConnection)]
        string Rating { get; set; }

        /// <summary>
        /// The Time control edits the duration, which is stored as a string.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Duration", "SelectedVideo.Prop2", "Video", UIPropertyTypeENUM.Input, TextControlTypeENUM.Time)]
        string Duration { get; set; }

        /// <summary>
        /// Uses the "Video" section, so it is grouped apart from the standard fields.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Genre", "SelectedVideo.Prop2", "Video", UIPropertyTypeENUM.Input, TextControlTypeENUM.Field)]
        string Genre { get; set; }
    }
}
