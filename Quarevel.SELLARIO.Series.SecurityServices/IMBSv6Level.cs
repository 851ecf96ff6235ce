using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The editor of the security console's level page: each attribute gives the label, the binding
    /// path rooted at SelectedLevel, the category and the control kind.
    /// </summary>
    public interface IMBSv6Level
    {
        [UIPropertyTypeATTRIBUTE("Title", "SelectedLevel.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }
        [UIPropertyTypeATTRIBUTE("Description", "SelectedLevel.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Description { get; set; }
    }
}
