using System;
using System.Data.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Each property's attribute tells the editor how to show one field of the selected farm:
    /// caption, binding path, tab, whether it is required and which input control to use.
    /// </summary>
    public interface IMBSv6Farm
    {
        /// <summary>
        /// The primary key uses the attribute's other argument order, with the enum values first
        /// and no tab.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.PrimaryKey, TextControlTypeENUM.Plaintext, "GUID", "SelectedFarm.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedFarm.Title", "Standard", UIPropertyTypeENUM.Mandatory, TextControlTypeENUM.Plaintext)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedFarm.Description", "Standard", UIPropertyTypeENUM.Mandatory, TextControlTypeENUM.PlaintextMemo)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Global Farm Server", "SelectedFarm.FarmDBServer", "Backend", UIPropertyTypeENUM.Mandatory, TextControlTypeENUM.MssqlServer)]
        string FarmDBServer { get; set; }

        /// <summary>
        /// Both database names use the MSSQL server control, like FarmDBServer, not a plain text
        /// box.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Database: Farm", "SelectedFarm.FarmDBName", "Backend", UIPropertyTypeENUM.Mandatory, TextControlTypeENUM.MssqlServer)]
        string FarmDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Security", "SelectedFarm.SecurityDBName", "Backend", UIPropertyTypeENUM.Mandatory, TextControlTypeENUM.MssqlServer)]
        string SecurityDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Proxy", "SelectedFarm.Proxy", "Connection", UIPropertyTypeENUM.Optional, TextControlTypeENUM.Plaintext)]
        string Proxy { get; set; }

        [UIPropertyTypeATTRIBUTE("Smtp Server", "SelectedFarm.Smtp", "E-Mail", UIPropertyTypeENUM.Optional, TextControlTypeENUM.Plaintext)]
        string Smtp { get; set; }

        [UIPropertyTypeATTRIBUTE("UserName", "SelectedFarm.UserName", "E-Mail", UIPropertyTypeENUM.Optional, TextControlTypeENUM.Plaintext)]
        string UserName { get; set; }

        [UIPropertyTypeATTRIBUTE("Password", "SelectedFarm.Password", "E-Mail", UIPropertyTypeENUM.Optional, TextControlTypeENUM.Plaintext)]
        string Password { get; set; }

        /// <summary>
        /// The binding path reads "BackupPack", not "BackupPath"; renaming either side changes
        /// which field the box reads and writes.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Backup Path", "SelectedFarm.BackupPack", "Backup", UIPropertyTypeENUM.Optional, TextControlTypeENUM.Plaintext)]
        string BackupPath { get; set; }
    }
}
