using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// The editor of the security console's principal page: each attribute gives the label, the binding
    /// path rooted at SelectedPrincipal, the category and the control kind.
    /// </summary>
    public interface IMBSv6Principal
    {
        [UIPropertyTypeATTRIBUTE("Title", "SelectedPrincipal.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }
        [UIPropertyTypeATTRIBUTE("Description", "SelectedPrincipal.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Description { get; set; }
        [UIPropertyTypeATTRIBUTE("Domain", "SelectedPrincipal.Domain", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Domain { get; set; }
    }
}
