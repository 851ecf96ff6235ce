/*
 * Declares a user-to-group link as two string properties, each tagged for a ComboBox with a label
 * and two further path strings.
 */
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    public interface IMBSv6User2Group
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.ComboBox, "Group", "GroupItems", "SelectedGroup")]
        string group { get; set; }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Edit, TextControlTypeENUM.ComboBox, "User", "UserItems", "SelectedUser")]
        string User { get; set; }
    }
}
