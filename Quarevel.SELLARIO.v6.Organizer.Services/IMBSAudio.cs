/*
 * Declares the audio entry form as attributed properties in two groups: "Standard" for title,
 * notes and rating, and "Music" for the rest, all bound to paths on SelectedAudio.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using System;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// Interface as UI Appearance Model: Audio Entry Form
    /// </summary>
    public interface IMBSAudio
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID { get; set; }

        /// <summary>
        /// Title and Description bind to named SelectedAudio members, while the other entries bind
        /// to numbered Prop slots.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Title", "SelectedAudio.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Notes", "SelectedAudio.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// Prop slots do not follow declaration order: Rating uses Prop3, Genre Prop2 and Artist
        /// Prop1, so a new entry's slot has to be chosen from the path strings, not from its
        /// position.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Rating", "SelectedAudio.Prop3", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.RatingBox)]
        string Rating { get; set; }

        [UIPropertyTypeATTRIBUTE("Genre", "SelectedAudio.Prop2", "Music", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Genre { get; set; }

        [UIPropertyTypeATTRIBUTE("Artist", "SelectedAudio.Prop1", "Music", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Artist { get; set; }

        [UIPropertyTypeATTRIBUTE("Album", "SelectedAudio.Prop4", "Music", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Album { get; set; }

        /// <summary>
        /// Year is a string, edited through an IntegerBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Year", "SelectedAudio.Prop5", "Music", UIPropertyTypeENUM.Add, TextControlTypeENUM.IntegerBox)]
        string Year { get; set; }

        [UIPropertyTypeATTRIBUTE("Duration", "SelectedAudio.Prop6", "Music", UIPropertyTypeENUM.Add, TextControlTypeENUM.TimeBox)]
        string Duration { get; set; }
    }
}
