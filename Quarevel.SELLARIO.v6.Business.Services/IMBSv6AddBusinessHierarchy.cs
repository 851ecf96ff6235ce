namespace Quarevel.SELLARIO.v6.Business.Services {
    using System;
    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.v6.Security.Services;

    /// <summary>
    /// Interface to add a new BusinessHierarchy
    /// </summary>
    public interface IMBSv6AddBusinessHierarchy {

        /// <summary>
        /// Gets or sets the BusinessHierarchy GUID
        /// <value>The BusinessHierarchy GUID
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedItem.GUID")]
        Guid GUID {
            // The GUID is bound to SelectedItem.GUID but marked INVISIBLE, so the form carries the
            // key without showing it. The binding path must match the view model, or saves lose
            // the key.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bsbusinesshierarchyTitle
        /// <value>The new bsbusinesshierarchytitle
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Title", "SelectedItem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title {
            // Title and Description share the "Standard" group, so they appear together on the add
            // form.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bsbusinesshierarchyDescription
        /// <value>The new BusinesshierarchyDescription
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description", "SelectedItem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bsbusinesshierarchyHierarchyType
        /// <value>The new bsbusinesshierarchyHierarchyType</value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Hierarchy Type", "SelectedItem.HierarchyType", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string HierarchyType {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bsbusinesshierarchyHierarchy
        /// <value>The new bsbusinesshierarchyHierarchy</value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Hierarchy", "BusinessHierarchyItems", "ChosenBusinessHierarchy", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        Guid Hierarchy {
            // Unlike the other fields, the value is a Guid while the attribute declares STRING.
            // The combo box takes its list from BusinessHierarchyItems and writes the choice to
            // ChosenBusinessHierarchy, so this holds the chosen parent's GUID rather than text.
            get;
            set;
        }
    }
}
