/*
 * Declares a version as a hidden GUID plus a title and a multi-line description. Every
 * UIPropertyTypeATTRIBUTE path is under SelectedVersion, and the two visible members are placed in
 * the Standard group in Add mode.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public interface IMBSv6Version
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedVersion.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedVersion.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedVersion.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }
    }
}
