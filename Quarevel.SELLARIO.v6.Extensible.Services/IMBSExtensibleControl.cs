/*
 * Declares the contract for an editable extensible item: ten string properties, each tagged with a
 * UIPropertyTypeATTRIBUTE. Each attribute gives a caption, a path under SelectedExtensible, a
 * group name, the UIPropertyTypeENUM.Add flag and a control kind. Properties with the same group
 * name (Standard, Code, Typing, State) share that group. A binding path usually matches its
 * property's name, but ActiveState and IsMarketplace point at differently named paths. Every value
 * is typed as string, including ones whose control is a date box or a combo box.
 */
using System;
using System.Linq;
using System.ComponentModel;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    public interface IMBSExtensibleControl
    {
        #region Data interface

        /// <summary>
        /// The second argument is a path text, not a reference to this property, so renaming the
        /// property leaves the path as it is.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Title",
                                  "SelectedExtensible.Title",
                                  "Standard",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.TextBox)]
        string Title
        {
            get;
            set;
        }

        /// <summary>
        /// Description is the only property given MultiLineTextBox; all the others use a
        /// single-line box, a date box or a combo box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description",
                                  "SelectedExtensible.Description",
                                  "Standard",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.MultiLineTextBox)]
        string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Namespace, Class and Type are the three members of the "Code" group.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Namespace",
                                    "SelectedExtensible.Namespace",
                                    "Code",
                                    UIPropertyTypeENUM.Add,
                                    TextControlTypeENUM.TextBox)]
        string Namespace
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE("Class",
                                  "SelectedExtensible.Class",
                                  "Code",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.TextBox)]
        string Class
        {
            get;
            set;
        }

        [UIPropertyTypeATTRIBUTE("Type",
                                  "SelectedExtensible.Type",
                                  "Code",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.TextBox)]
        string Type
        {
            get;
            set;
        }
        /// <summary>
        /// Category, Date and Version make up the "Typing" group.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Category",
                                  "SelectedExtensible.Category",
                                  "Typing",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.TextBox)]
        string Category
        {
            get;
            set;
        }

        /// <summary>
        /// The property is a string even though its control is DateBox, so implementers hold the
        /// date as text and any parsing or formatting is up to them.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Date",
                                  "SelectedExtensible.Date",
                                  "Typing",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.DateBox)]
        string Date
        {
            get;
            set;
        }
        [UIPropertyTypeATTRIBUTE("Version",
                                  "SelectedExtensible.Version",
                                  "Typing",
                                  UIPropertyTypeENUM.Add,
                                  TextControlTypeENUM.TextBox)]
        string Version
        {
            get;
            set;
        }

        /// <summary>
        /// The path ends in IsActive rather than ActiveState, so the attribute and the property
        /// name don't match. The ComboBox choice still feeds a string.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Is Active",
                                "SelectedExtensible.IsActive",
                                "State",
                                UIPropertyTypeENUM.Add,
                                TextControlTypeENUM.ComboBox)]
        string ActiveState
        {
            get;
            set;
        }

        /// <summary>
        /// The path targets IsMarketplaceAllowed, while the property is named IsMarketplace. It
        /// belongs to the "Standard" group even though it is declared last.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Marketplace enabl.",
                                "SelectedExtensible.IsMarketplaceAllowed",
                                "Standard",
                                UIPropertyTypeENUM.Add,
                                TextControlTypeENUM.ComboBox)]
        string IsMarketplace
        {
            get;
            set;
        }
        #endregion
    }
}
