/*
 * Declares a user as a set of string properties, each tagged with a UIPropertyTypeATTRIBUTE. Each
 * tag gives a display label, a path under SelectedUser, the category "Standard", a
 * UIPropertyTypeENUM value and a control type. The interface holds no logic of its own.
 */
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    public interface IMBSv6User
    {
        /// <summary>
        /// FullName is the only member marked Add with a TextBox, while the other members are
        /// marked Edit with a TextBlock or Output with a CheckBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Full Name", "SelectedUser.FullName", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string FullName { get; set; }
        [UIPropertyTypeATTRIBUTE("User Name (Login)", "SelectedUser.UserName", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string Username { get; set; }
        [UIPropertyTypeATTRIBUTE("First Name", "SelectedUser.FirstName", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string FirstName { get; set; }
        [UIPropertyTypeATTRIBUTE("Last Name", "SelectedUser.LastName", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string LastName { get; set; }
        [UIPropertyTypeATTRIBUTE("Domain", "SelectedUser.Domain", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string Domain { get; set; }
        [UIPropertyTypeATTRIBUTE("E-Mail", "SelectedUser.EMail", "Standard", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string EMail { get; set; }
        /// <summary>
        /// Both flags are marked Output with a CheckBox, unlike the Edit fields above them.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Is Farm Admin", "SelectedUser.IsFarmAdmin", "Standard", UIPropertyTypeENUM.Output, TextControlTypeENUM.CheckBox)]
        string IsFarmAdmin { get; set; }
        [UIPropertyTypeATTRIBUTE("Is Active", "SelectedUser.IsActive", "Standard", UIPropertyTypeENUM.Output, TextControlTypeENUM.CheckBox)]
        string IsActive { get; set; }

    }
}
