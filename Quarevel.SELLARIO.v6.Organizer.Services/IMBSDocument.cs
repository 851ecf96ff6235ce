/*
 * Describes a document with a title, a description shown in a text area and a file type shown in a
 * combo box, all bound under SelectedDocument. Unlike most of the interfaces beside it, it
 * declares no GUID.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public interface IMBSDocument
    {
        [UIPropertyTypeATTRIBUTE("Title", "SelectedDocument.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedDocument.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextArea)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("File Type", "SelectedDocument.FileType", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        string FileType { get; set; }
    }
}
