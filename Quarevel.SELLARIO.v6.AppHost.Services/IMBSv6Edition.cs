/*
 * Declares an edition's GUID, title and description, each tagged with an edit type
 * (UIPropertyTypeENUM), a control (TextControlTypeENUM) and, for the two visible fields, the
 * category "Standard", as MBSv6Column uses.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Edit fields of a edition; the binding paths are rooted at "SelectedEdition.".
    /// </summary>
    public interface IMBSv6Edition
    {
        /// <summary>
        /// The GUID is bound like the other fields but marked InVisible.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedEdition.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedEdition.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        /// <summary>
        /// Only Description uses a multi-line text box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description", "SelectedEdition.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }
    }
}
