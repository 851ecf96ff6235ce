/*
 * Describes a self-service extensible entry with the same eleven string properties as the event
 * and method interfaces. Every property is tagged with UIPropertyTypeATTRIBUTE using
 * UIPropertyTypeENUM.Add. All entries but Method carry a SelectedExtensible path string and a
 * group name. Method alone switches to a ComboBox and a longer attribute overload.
 */
using System;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
	public interface IMBSExtensibleSelfService
	{
		[UIPropertyTypeATTRIBUTE("Title", "SelectedExtensible.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Title { get; set; }
		[UIPropertyTypeATTRIBUTE("Description", "SelectedExtensible.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
		System.String Description { get; set; }
		[UIPropertyTypeATTRIBUTE("Namespace", "SelectedExtensible.Namespace", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Namespace { get; set; }
		[UIPropertyTypeATTRIBUTE("Class", "SelectedExtensible.Class", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Class { get; set; }
		/// <summary>
		/// This uses a six-argument overload. After the caption come two strings, ServiceTypeItems
		/// and SelectedServiceType, in place of one SelectedExtensible path, and then the Code
		/// group. The property keeps the name Method used by the sibling interfaces.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Self Service", "ServiceTypeItems", "SelectedServiceType", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
		System.String Method { get; set; }
		[UIPropertyTypeATTRIBUTE("Type", "SelectedExtensible.Type", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Type { get; set; }
		[UIPropertyTypeATTRIBUTE("Category", "SelectedExtensible.Category", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Category { get; set; }
		/// <summary>
		/// Date stays a string while its attribute names a DateBox, the same as in the sibling
		/// interfaces.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Date", "SelectedExtensible.Date", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
		System.String Date { get; set; }
		[UIPropertyTypeATTRIBUTE("Version", "SelectedExtensible.Version", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Version { get; set; }
		/// <summary>
		/// The path ends in IsActive while the property is ActiveState. The CheckBox value is kept
		/// as a string.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Is Active", "SelectedExtensible.IsActive", "State", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String ActiveState { get; set; }
		[UIPropertyTypeATTRIBUTE("Marketplace enabl.", "SelectedExtensible.IsMarketplaceAllowed", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String IsMarketplace { get; set; }
	}
}
