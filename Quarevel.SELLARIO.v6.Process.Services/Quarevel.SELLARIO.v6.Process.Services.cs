namespace Quarevel.SELLARIO.v6.Process.Services
{
    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of
    /// Update or Delete CRUD operations.
    /// </summary>
    public interface IMBSv6BusinessProcess
    {
        /// <summary>
        /// Hidden uses the constructor whose enum arguments come first, ahead of the label and the
        /// binding path; the editable fields below pass label and path first.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
            "GUID",
            "SelectedProcess.GUID")]
        System.Guid GUID { get; set; }

        /// <summary>
        /// Unlike the Hidden GUID, editable text fields pass the label, the binding path and the
        /// "Standard" string before the two enums; swapping their order selects a different
        /// attribute constructor.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
           "Title",
           "SelectedProcess.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Description",
            "SelectedProcess.Description",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// A Combobox field takes one more string than a text field: the item source
        /// ("ParentProcessItems") and then the selected item ("SelectedParentProcess"). The Guid
        /// kept here is the parent process chosen from that list, not this record's own key.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Process",
             "ParentProcessItems",
             "SelectedParentProcess",
         "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid Process { get; set; }

        /// <summary>
        /// The business structure is chosen from "BusinessHierarchyItems". Only the update/delete
        /// contract carries this field; IMBSv6AddBusinessProcess has no counterpart, so the create
        /// path never receives a business structure.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Business Structure",
             "BusinessHierarchyItems",
             "SelectedBusinessHierarchy",
             "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid bs { get; set; }
    }

    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of Create CRUD operation.
    /// </summary>
    public interface IMBSv6AddBusinessProcess
    {
        /// <summary>
        /// Create contracts bind to "SelectedItem" rather than to a named selection such as
        /// "SelectedProcess", so they all read from one shared item path in the view.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
                "GUID",
                "SelectedItem.GUID")]
        System.Guid GUID { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Title",
            "SelectedItem.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                "Description",
                "SelectedItem.Description",
                "Standard",
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// The add contracts draw on "ProcessItems" and "ChosenProcess", while the update contract
        /// uses "ParentProcessItems" and "SelectedParentProcess"; renaming either pair means
        /// changing the bound view property as well.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Process",
             "ProcessItems",
             "ChosenProcess",
         "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid Process { get; set; }
    }

    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of
    /// Update or Delete CRUD operations.
    /// </summary>
    public interface IMBSv6Role
    {
        /// <summary>
        /// Roles are bound through "SelectedRole"; the label seen here is still "GUID", and the
        /// field stays Hidden, so it is carried but never shown.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
            "GUID",
            "SelectedRole.GUID")]
        System.Guid GUID { get; set; }

        /// <summary>
        /// The label reads "Role" while the property stays Title; the label is only a display hint
        /// and does not alter the contract member.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
           "Role",
           "SelectedRole.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        /// <summary>
        /// Regular, in place of Standard, marks Description as a different text control kind from
        /// Title; every Description field in this file uses Regular.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Description",
            "SelectedRole.Description",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }
    }

    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of Create CRUD operation.
    /// </summary>
    public interface IMBSv6AddRole
    {
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
                "GUID",
                "SelectedItem.GUID")]
        System.Guid GUID { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Title",
            "SelectedItem.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                "Description",
                "SelectedItem.Description",
                "Standard",
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// A role is linked to a process only when it is created; IMBSv6Role has no Process member,
        /// so update and delete calls carry no process for a role.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Process",
             "ProcessItems",
             "ChosenProcess",
         "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid Process { get; set; }
    }

    //**********************************************************************
    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of
    /// Update or Delete CRUD operations.
    /// </summary>
    public interface IMBSv6Step
    {
        /// <summary>
        /// Steps bind through "SelectedStep", matching the pattern used for processes and roles.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
            "GUID",
            "SelectedStep.GUID")]
        System.Guid GUID { get; set; }

        /// <summary>
        /// The label reads "Step" even though the property is Title.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
           "Step",
           "SelectedStep.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Description",
            "SelectedStep.Description",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }
    }

    //**********************************************************************
    /// <summary>
    /// This is the interface that describes an entity
    /// (ProcessesContainer that has been packed up to be sent over the wire) that has been passed to the
    /// BusinessLogic layer of the Process Services Component (Quarevel.SELLARIO.v6.Process.Services)
    /// from the User Interface (Quarevel.SELLARIO.v6.Process) for the purpose of Create CRUD operation.
    /// </summary>
    public interface IMBSv6AddStep
    {
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.InVisible,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox,
                "GUID",
                "SelectedItem.GUID")]
        System.Guid GUID { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
            "Title",
            "SelectedItem.Title",
            "Standard",
            Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
                "Description",
                "SelectedItem.Description",
                "Standard",
                Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
                Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// Of all the contracts here, only a new step takes two drop-down choices: the process it
        /// belongs to and, below, the role.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Process",
             "ProcessItems",
             "ChosenProcess",
         "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid Process { get; set; }

        /// <summary>
        /// The role list comes from "RoleItems" and the pick from "ChosenRole". IMBSv6Step carries
        /// neither Process nor Role, so an update or delete sends neither link.
        /// </summary>
        [Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeATTRIBUTE(
             "Role",
             "RoleItems",
             "ChosenRole",
         "Standard",
             Quarevel.SELLARIO.General.Infrastructure.UIPropertyTypeENUM.Add,
            Quarevel.SELLARIO.General.Infrastructure.TextControlTypeENUM.ComboBox)]
        System.Guid Role { get; set; }
    }


}
