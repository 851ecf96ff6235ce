using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The editor of the security console's group page: each attribute gives the label, the binding
    /// path rooted at SelectedGroup, the category and the control kind.
    /// </summary>
    public interface IMBSv6Group
    {
        [UIPropertyTypeATTRIBUTE("Title", "SelectedGroup.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }
        [UIPropertyTypeATTRIBUTE("Description", "SelectedGroup.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Description { get; set; }
    }
}
