/*
 * Declares a column's GUID, title and description, each tagged with an edit type
 * (UIPropertyTypeENUM), a control (TextControlTypeENUM) and, for the visible fields, the category
 * "Standard", matching the defaults of MBSv6Column.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Edit fields of a column; the binding paths are rooted at "SelectedColumn.".
    /// </summary>
    public interface IMBSv6Column
    {
        /// <summary>
        /// The GUID is bound like the other fields but marked InVisible.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedColumn.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedColumn.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        /// <summary>
        /// Only Description uses a multi-line text box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description", "SelectedColumn.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }
    }
}
