/*
 * Describes an extensible event entry as eleven string properties that implementers must expose
 * with both get and set. Each property carries a UIPropertyTypeATTRIBUTE whose arguments are a
 * caption, a path string under SelectedExtensible, a group name (Standard, Code, Typing or State),
 * UIPropertyTypeENUM.Add and a TextControlTypeENUM control kind. The property list and every
 * attribute argument match IMBSExtensibleMethod one for one.
 */
using System;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
	public interface IMBSExtensibleEvent
	{
		[UIPropertyTypeATTRIBUTE("Title", "SelectedExtensible.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Title { get; set; }
		/// <summary>
		/// Description is the only property here paired with MultiLineTextBox.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Description", "SelectedExtensible.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
		System.String Description { get; set; }
		[UIPropertyTypeATTRIBUTE("Namespace", "SelectedExtensible.Namespace", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Namespace { get; set; }
		[UIPropertyTypeATTRIBUTE("Class", "SelectedExtensible.Class", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Class { get; set; }
		[UIPropertyTypeATTRIBUTE("Method", "SelectedExtensible.Method", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Method { get; set; }
		[UIPropertyTypeATTRIBUTE("Type", "SelectedExtensible.Type", "Code", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBlock)]
		System.String Type { get; set; }
		[UIPropertyTypeATTRIBUTE("Category", "SelectedExtensible.Category", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Category { get; set; }
		/// <summary>
		/// Date is a string even though its attribute names a DateBox control.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Date", "SelectedExtensible.Date", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
		System.String Date { get; set; }
		[UIPropertyTypeATTRIBUTE("Version", "SelectedExtensible.Version", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Version { get; set; }
		/// <summary>
		/// The path string ends in IsActive, not ActiveState. The value is a string although the
		/// control is a CheckBox.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Is Active", "SelectedExtensible.IsActive", "State", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String ActiveState { get; set; }
		/// <summary>
		/// IsMarketplace sits in the Standard group with Title and Description, not in State. Its
		/// path ends in IsMarketplaceAllowed.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Marketplace enabl.", "SelectedExtensible.IsMarketplaceAllowed", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String IsMarketplace { get; set; }
	}
}
