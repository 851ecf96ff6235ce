/*
 * Describes a custom template entry as eight get/set properties, a Guid followed by seven strings.
 * Each is tagged with UIPropertyTypeATTRIBUTE, and every path string starts with SelectedTemplate.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
	public interface ISeriesCustomTemplate
	{
		/// <summary>
		/// GUID uses the overload that puts UIPropertyTypeENUM.InVisible and the control kind
		/// first, then caption and path. It is the only non-string and non-Add entry here.
		/// </summary>
		[UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedTemplate.GUID")]
		System.Guid GUID { get; set; }
		[UIPropertyTypeATTRIBUTE("Title", "SelectedTemplate.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Title { get; set; }
		[UIPropertyTypeATTRIBUTE("Description", "SelectedTemplate.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
		System.String Description { get; set; }
		/// <summary>
		/// TemplateType shows as a TextBlock, while the other text entries use TextBox.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Type", "SelectedTemplate.TemplateType", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String TemplateType { get; set; }
		[UIPropertyTypeATTRIBUTE("Key", "SelectedTemplate.Key", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Key { get; set; }
		/// <summary>
		/// The property name is spelled RessourceFilePath, and its path string ends in FilePath.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Resource File Path", "SelectedTemplate.FilePath", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String RessourceFilePath { get; set; }
		[UIPropertyTypeATTRIBUTE("Resource Key", "SelectedTemplate.Key", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String RessourceKey { get; set; }
		[UIPropertyTypeATTRIBUTE("Marketplace enabl.", "SelectedTemplate.IsMarketplaceAllowed", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String IsMarketplace { get; set; }
	}
}
