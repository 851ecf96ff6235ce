/*
 * Declares the fields of a system record and how each is shown in a form. Every property carries a
 * UIPropertyTypeATTRIBUTE, which gives a caption, a binding path under SelectedSystem (or a pair
 * of list and selection names), a group ("Standard", "Configuration" or "Backend"), a
 * UIPropertyTypeENUM mode and a control kind. The four database names appear twice: once as
 * Edit-mode TextBlock entries, and once as OnlyAdd TextBox entries that pair each name with a
 * server.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public interface IMBSv6System
    {
        /// <summary>
        /// The identifier uses the attribute overload that puts mode and control first and takes no
        /// group string, and its mode is InVisible.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedSystem.GUID")]
        System.Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedSystem.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        String Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedSystem.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        String Description { get; set; }

        /// <summary>
        /// Both Guid links to other records use the six-argument form with a ComboBox. Their second
        /// and third strings, such as FarmItems and SelectedFarm, name a list and a selected item
        /// rather than a SelectedSystem path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Farm", "FarmItems", "SelectedFarm", "Configuration", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        System.Guid FarmGUID { get; set; }

        [UIPropertyTypeATTRIBUTE("System Type", "SystemTypeItems", "SelectedSystemType", "Configuration", UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        System.Guid SystemTypeGUID { get; set; }

        /// <summary>
        /// The four *DBName properties are Edit-mode entries in the Backend group that use a
        /// TextBlock rather than a TextBox.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Database: Content", "SelectedSystem.ContentDBName", "Backend", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string ContentDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Extensible", "SelectedSystem.ExtensibleDBName", "Backend", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string ExtensibleDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Search", "SelectedSystem.SearchDBName", "Backend", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string SearchDBName { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Storage", "SelectedSystem.StorageDBName", "Backend", UIPropertyTypeENUM.Edit, TextControlTypeENUM.TextBlock)]
        string StorageDBName { get; set; }

        /// <summary>
        /// A new system needs the server and the name of each of its four databases
        /// (MBSv6SystemContext.OnAdd); they are typed when it is added.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Server: Content", "SelectedSystem.ContentDBServer", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string ContentDBServer { get; set; }

        /// <summary>
        /// ContentDB binds to the same path as ContentDBName, SelectedSystem.ContentDBName, and the
        /// same holds for ExtensibleDB, SearchDB and StorageDB. The add-time text box and the
        /// edit-time TextBlock therefore carry one path.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Database: Content", "SelectedSystem.ContentDBName", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string ContentDB { get; set; }

        [UIPropertyTypeATTRIBUTE("Server: Extensible", "SelectedSystem.ExtensibleDBServer", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string ExtensibleDBServer { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Extensible", "SelectedSystem.ExtensibleDBName", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string ExtensibleDB { get; set; }

        [UIPropertyTypeATTRIBUTE("Server: Search", "SelectedSystem.SearchDBServer", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string SearchDBServer { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Search", "SelectedSystem.SearchDBName", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string SearchDB { get; set; }

        [UIPropertyTypeATTRIBUTE("Server: Storage", "SelectedSystem.StorageDBServer", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string StorageDBServer { get; set; }

        [UIPropertyTypeATTRIBUTE("Database: Storage", "SelectedSystem.StorageDBName", "Backend", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string StorageDB { get; set; }
    }
}
