/*
 * Declares a backup's GUID, title and description, each tagged with the same kinds of values an
 * MBSv6Column carries: edit type (UIPropertyTypeENUM), control (TextControlTypeENUM) and category
 * "Standard".
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Edit fields of a backup; the binding paths are rooted at "SelectedBackup.".
    /// </summary>
    public interface IMBSv6Backup
    {
        /// <summary>
        /// The GUID is bound like the other fields but marked InVisible.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedBackup.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedBackup.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        /// <summary>
        /// Only Description uses a multi-line text box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description", "SelectedBackup.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }
    }
}
