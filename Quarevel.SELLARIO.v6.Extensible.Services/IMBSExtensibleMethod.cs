/*
 * Describes an extensible method entry through eleven get/set string properties. Each property is
 * tagged with UIPropertyTypeATTRIBUTE giving a caption, a SelectedExtensible path string, a group
 * name, UIPropertyTypeENUM.Add and a control kind. Names, order and attribute arguments are
 * identical to IMBSExtensibleEvent, so an edit to one list leaves the two out of step unless
 * repeated in the other.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
	public interface IMBSExtensibleMethod
	{
		[UIPropertyTypeATTRIBUTE("Title", "SelectedExtensible.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Title { get; set; }
		[UIPropertyTypeATTRIBUTE("Description", "SelectedExtensible.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
		System.String Description { get; set; }
		/// <summary>
		/// Namespace, Class, Method and Type form the Code group and all use TextBlock controls.
		/// The other text entries use TextBox.
		/// </summary>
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
		[UIPropertyTypeATTRIBUTE("Date", "SelectedExtensible.Date", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.DateBox)]
		System.String Date { get; set; }
		/// <summary>
		/// Version is held as plain text, and no format is checked in this declaration.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Version", "SelectedExtensible.Version", "Typing", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
		System.String Version { get; set; }
		[UIPropertyTypeATTRIBUTE("Is Active", "SelectedExtensible.IsActive", "State", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String ActiveState { get; set; }
		/// <summary>
		/// The CheckBox entries store their state as strings, here and for ActiveState.
		/// </summary>
		[UIPropertyTypeATTRIBUTE("Marketplace enabl.", "SelectedExtensible.IsMarketplaceAllowed", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
		System.String IsMarketplace { get; set; }
	
	}
}
