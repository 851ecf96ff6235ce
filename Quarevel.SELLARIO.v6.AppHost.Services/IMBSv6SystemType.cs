/*
 * Declares a system type as an identifier, a title and a description, each tagged with a
 * UIPropertyTypeATTRIBUTE path under SelectedSystemType. The GUID is InVisible, while Title and
 * Description sit in the Standard group in Add mode.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public interface IMBSv6SystemType
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedSystemType.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedSystemType.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedSystemType.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }
    }
}
