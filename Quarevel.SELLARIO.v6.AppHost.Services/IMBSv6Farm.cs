/*
 * Describes a farm's settings for an editor, each member carrying a UIPropertyTypeATTRIBUTE with a
 * caption, a path under SelectedFarm, a group name and a control kind. The groups are Standard,
 * Backend, Connection, E-Mail and Backup. Backend holds two databases, farm and security, each
 * given by a server and a name.
 */
using System;
using System.Data.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Apart from the hidden GUID and the multi-line Description, every member is a single-line
    /// TextBox, and there are no combo boxes.
    /// </summary>
    public interface IMBSv6Farm
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedFarm.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedFarm.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedFarm.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// FarmDBServer and FarmDBName locate the farm database; SecurityDBServer and
        /// SecurityDBName below do the same for the security database.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Global Farm Server", "SelectedFarm.FarmDBServer", "Backend", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string FarmDBServer { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Farm", "SelectedFarm.FarmDBName", "Backend", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string FarmDBName { get; set; }

        /// <summary>
        /// A new farm needs both servers and both databases (MBSv6FarmContext.OnAdd).
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Security Server", "SelectedFarm.SecurityDBServer", "Backend", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string SecurityDBServer { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Security", "SelectedFarm.SecurityDBName", "Backend", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string SecurityDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Proxy", "SelectedFarm.Proxy", "Connection", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Proxy { get; set; }

        [UIPropertyTypeATTRIBUTE("Smtp Server", "SelectedFarm.Smtp", "E-Mail", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Smtp { get; set; }

        /// <summary>
        /// UserName and Password join Smtp in the E-Mail group.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("UserName", "SelectedFarm.UserName", "E-Mail", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string UserName { get; set; }

        [UIPropertyTypeATTRIBUTE("Password", "SelectedFarm.Password", "E-Mail", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Password { get; set; }

        /// <summary>
        /// BackupPath is the only member of the Backup group.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Backup Path", "SelectedFarm.BackupPath", "Backup", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string BackupPath { get; set; }
    }
}
