namespace Quarevel.SELLARIO.v6.Business.Services {
    using System;
    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.v6.Security.Services;

    /// <summary>
    /// Interface to manage BusinessHierarchy
    /// </summary>
    public interface IMBSv6BusinessHierarchy {

        /// <summary>
        /// Gets or sets the BusinessHierarchy GUID
        /// <value>The BusinessHierarchy GUID
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedBusinessHierarchy.GUID")]
        Guid GUID {
            // This form binds to SelectedBusinessHierarchy, not SelectedItem as the add form does.
            // Keep each path matched to its own view model.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selectedBusinesshierarchyTitle
        /// <value>The new selectedbusinesshierarchytitle
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Name / Role", "SelectedBusinessHierarchy.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selectedBusinesshierarchyDescription
        /// <value>The new selectedBusinesshierarchyDescription
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Description", "SelectedBusinessHierarchy.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selectedBusinesshierarchyOwner
        /// <value>The new selectedBusinesshierarchyOwner
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Owner", "SelectedBusinessHierarchy.Owner", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string Owner {
            // Owner is a read-only string: the edit form displays it as text without letting the
            // user edit it, even though the interface still has a setter.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selectedBusinesshierarchyHierarchyType
        /// <value>The new selectedBusinesshierarchyHierarchyType
        /// </value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Hierarchy Type", "SelectedBusinessHierarchy.HierarchyType", "Type", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string HierarchyType {
            // HierarchyType and Hierarchy sit in the "Type" group, apart from the "Standard"
            // fields. This differs from the add form, where every field is "Standard".
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the selectedBusinesshierarchyHierarchy
        /// <value>The new selectedBusinesshierarchyHierarchy</value>
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Hierarchy", "ParentBusinessHierarchyItems", "SelectedParentBusinessHierarchy", "Type", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        Guid Hierarchy {
            // The parent is chosen from ParentBusinessHierarchyItems and written back to
            // SelectedParentBusinessHierarchy. The value is the parent's Guid even though the
            // attribute says STRING.
            get;
            set;
        }
    }
}
