namespace Quarevel.SELLARIO.v6.Business.Services {
    using System;
    using Quarevel.SELLARIO.General.Infrastructure;

    /// <summary>
    /// Interface to assign an employee (an existing user) to a BusinessHierarchy
    /// </summary>
    public interface IMBSv6AddUser {

        /// <summary>
        /// Gets or sets the chosen user; the combo box takes its list from UserItems and writes
        /// the choice to ChosenUser.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Employee", "UserItems", "ChosenUser", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        Guid User {
            get;
            set;
        }
    }
}
