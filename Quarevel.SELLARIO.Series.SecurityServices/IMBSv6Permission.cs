using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The editor of the security console's permission page: each attribute gives the label, the binding
    /// path rooted at SelectedPermission, the category and the control kind.
    /// </summary>
    public interface IMBSv6Permission
    {
        [UIPropertyTypeATTRIBUTE("Title", "SelectedPermission.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }
        [UIPropertyTypeATTRIBUTE("Description", "SelectedPermission.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Description { get; set; }
        [UIPropertyTypeATTRIBUTE("Order", "SelectedPermission.PermissionOrder", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        int PermissionOrder { get; set; }
    }
}
