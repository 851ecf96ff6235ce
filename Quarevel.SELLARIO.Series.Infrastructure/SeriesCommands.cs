/*
 * Declares a shared set of named routed commands for the user interface, one public static field
 * per action. Each is a plain RoutedCommand whose name equals its field name and whose owner type
 * is Control, with no input gestures attached, so keyboard shortcuts need separate InputBindings.
 * The commands carry no behavior of their own: an element raises one, WPF routes it through the
 * element tree from the target, and the first CommandBinding that handles it decides CanExecute
 * and performs Execute. The fields are created once, when the class is first initialized.
 */
using System.Windows.Input;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Blank lines group related commands, but every field is a separate instance, and routing
    /// matches on the instance, not the name.
    /// </summary>
    public static class SeriesCommands
    {
        /// <summary>
        /// OK and Cancel are distinct objects, so one dialog can bind both and tell them apart
        /// without inspecting parameters.
        /// </summary>
        public static RoutedCommand OK = new RoutedCommand("OK", typeof(Control));
        public static RoutedCommand Cancel = new RoutedCommand("Cancel", typeof(Control));

        public static RoutedCommand ChangePassword = new RoutedCommand("ChangePassword", typeof(Control));

        /// <summary>
        /// New, Save and Delete act on whatever item the handling view treats as current; the
        /// command itself holds no target.
        /// </summary>
        public static RoutedCommand New = new RoutedCommand("New", typeof(Control));
        public static RoutedCommand Save = new RoutedCommand("Save", typeof(Control));
        public static RoutedCommand Delete = new RoutedCommand("Delete", typeof(Control));

        public static RoutedCommand ItemCheckState = new RoutedCommand("ItemCheckState", typeof(Control));

        /// <summary>
        /// The Related variants are separate instances from New, Save and Delete, so a view can
        /// bind both sets in the same tree and handle them independently.
        /// </summary>
        public static RoutedCommand NewRelated = new RoutedCommand("NewRelated", typeof(Control));
        public static RoutedCommand SaveRelated = new RoutedCommand("SaveRelated", typeof(Control));
        public static RoutedCommand DeleteRelated = new RoutedCommand("DeleteRelated", typeof(Control));

        /// <summary>
        /// AssignRelated and RemoveRelated come as a pair, and a view that offers one usually needs
        /// a binding for each to enable both buttons.
        /// </summary>
        public static RoutedCommand AssignRelated = new RoutedCommand("AssignRelated", typeof(Control));
        public static RoutedCommand RemoveRelated = new RoutedCommand("RemoveRelated", typeof(Control));

        /// <summary>
        /// Upload and Download, like their Related counterparts below, only signal intent; the
        /// handling CommandBinding decides what data moves and where.
        /// </summary>
        public static RoutedCommand Upload = new RoutedCommand("Upload", typeof(Control));
        public static RoutedCommand Download = new RoutedCommand("Download", typeof(Control));

        public static RoutedCommand UploadRelated = new RoutedCommand("UploadRelated", typeof(Control));
        public static RoutedCommand DownloadRelated = new RoutedCommand("DownloadRelated", typeof(Control));

        public static RoutedCommand Open = new RoutedCommand("Open", typeof(Control));
        public static RoutedCommand Close = new RoutedCommand("Close", typeof(Control));

        public static RoutedCommand Add = new RoutedCommand("Add", typeof(Control));
        public static RoutedCommand AddConnection = new RoutedCommand("AddConnection", typeof(Control));

        /// <summary>
        /// Each Assign command needs its own CommandBinding; sharing the owner type Control does
        /// not let one handler catch them all.
        /// </summary>
        public static RoutedCommand AssignForm = new RoutedCommand("AssignForm", typeof(Control));
        public static RoutedCommand AssignUser = new RoutedCommand("AssignUser", typeof(Control));
        public static RoutedCommand AssignPermission = new RoutedCommand("AssignPermission", typeof(Control));
        public static RoutedCommand AssignGroup = new RoutedCommand("AssignGroup", typeof(Control));

        public static RoutedCommand AssignExtensibilityControl = new RoutedCommand("AssignExtensibilityControl", typeof(Control));
        public static RoutedCommand AssignExtensibilityEvent = new RoutedCommand("AssignExtensibilityEvent", typeof(Control));

        public static RoutedCommand AssignMasterControl = new RoutedCommand("AssignMasterControl", typeof(Control));
        public static RoutedCommand AssignPageControl = new RoutedCommand("AssignPageControl", typeof(Control));

        /// <summary>
        /// RunRelatedTask is routed separately from RunTask, so both can be handled in the same
        /// view.
        /// </summary>
        public static RoutedCommand RunTask = new RoutedCommand("RunTask", typeof(Control));
        public static RoutedCommand RunRelatedTask = new RoutedCommand("RunRelatedTask", typeof(Control));

        public static RoutedCommand Insert = new RoutedCommand("Insert", typeof(Control));

        public static RoutedCommand Assign = new RoutedCommand("Assign", typeof(Control));
        public static RoutedCommand Remove = new RoutedCommand("Remove", typeof(Control));

        public static RoutedCommand Choose = new RoutedCommand("Choose", typeof(Control));
        public static RoutedCommand Edit = new RoutedCommand("Edit", typeof(Control));

        public static RoutedCommand Select = new RoutedCommand("Select", typeof(Control));

        public static RoutedCommand Accept = new RoutedCommand("Accept", typeof(Control));
        public static RoutedCommand Reject = new RoutedCommand("Reject", typeof(Control));

        /// <summary>
        /// LogIn and LogOut stay enabled or disabled only as their CanExecute handlers report;
        /// nothing here tracks session state.
        /// </summary>
        public static RoutedCommand LogIn = new RoutedCommand("LogIn", typeof(Control));
        public static RoutedCommand LogOut = new RoutedCommand("LogOut", typeof(Control));

        public static RoutedCommand Show = new RoutedCommand("Show", typeof(Control));
        public static RoutedCommand Hide = new RoutedCommand("Hide", typeof(Control));

        public static RoutedCommand Exit = new RoutedCommand("Exit", typeof(Control));

        public static RoutedCommand Start = new RoutedCommand("Start", typeof(Control));
        public static RoutedCommand Info = new RoutedCommand("Info", typeof(Control));

        /// <summary>
        /// Min and Max are ordinary routed commands, unrelated to the built-in SystemCommands for
        /// window sizing.
        /// </summary>
        public static RoutedCommand Min = new RoutedCommand("Min", typeof(Control));
        public static RoutedCommand Max = new RoutedCommand("Max", typeof(Control));

        public static RoutedCommand Export = new RoutedCommand("Export", typeof(Control));
        public static RoutedCommand Import = new RoutedCommand("Import", typeof(Control));

        public static RoutedCommand Up = new RoutedCommand("Up", typeof(Control));
        public static RoutedCommand Down = new RoutedCommand("Down", typeof(Control));

        public static RoutedCommand Help = new RoutedCommand("Help", typeof(Control));
        public static RoutedCommand Bugs = new RoutedCommand("Bugs", typeof(Control));

        public static RoutedCommand Store = new RoutedCommand("Store", typeof(Control));
        
        public static RoutedCommand ControlsCollection = new RoutedCommand("ControlsCollection", typeof(Control));

        /// <summary>
        /// SearchGlobal and SearchLocal differ only by instance, so the scope of a search is chosen
        /// by which one a control raises.
        /// </summary>
        public static RoutedCommand SearchGlobal = new RoutedCommand("SearchGlobal", typeof(Control));
        public static RoutedCommand SearchLocal = new RoutedCommand("SearchLocal", typeof(Control));

        public static RoutedCommand StartIndexing = new RoutedCommand("StartIndexing", typeof(Control));
        public static RoutedCommand StopIndexing = new RoutedCommand("StopIndexing", typeof(Control));

        /// <summary>
        /// The Options commands are independent; a handler for Options does not receive
        /// ApplicationOptions, FormOptions, ListOptions or ItemOptions.
        /// </summary>
        public static RoutedCommand ApplicationOptions = new RoutedCommand("ApplicationOptions", typeof(Control));
        public static RoutedCommand FormOptions = new RoutedCommand("FormOptions", typeof(Control));
        public static RoutedCommand ListOptions = new RoutedCommand("ListOptions", typeof(Control));
        public static RoutedCommand ItemOptions = new RoutedCommand("ItemOptions", typeof(Control));
        public static RoutedCommand Options = new RoutedCommand("Options", typeof(Control));

        public static RoutedCommand Configuration = new RoutedCommand("Configuration", typeof(Control));
        public static RoutedCommand Profile = new RoutedCommand("Profile", typeof(Control));
        public static RoutedCommand Administration = new RoutedCommand("Administration", typeof(Control));
        
        public static RoutedCommand Extensibility = new RoutedCommand("Extensibility", typeof(Control));
        
        public static RoutedCommand SearchConfiguration = new RoutedCommand("SearchConfiguration", typeof(Control));

        /// <summary>
        /// Today through Month are unrelated commands, so any rule that only one view is active
        /// must come from the handlers or the controls that raise them.
        /// </summary>
        public static RoutedCommand Today = new RoutedCommand("Today", typeof(Control));
        public static RoutedCommand Day = new RoutedCommand("Day", typeof(Control));
        public static RoutedCommand WorkWeek = new RoutedCommand("WorkWeek", typeof(Control));
        public static RoutedCommand FullWeek = new RoutedCommand("FullWeek", typeof(Control));
        public static RoutedCommand Month = new RoutedCommand("Month", typeof(Control));
        
        public static RoutedCommand EventOverview = new RoutedCommand("EventOverview", typeof(Control));
        
        /// <summary>
        /// Forward and Backward carry no step size; a CommandParameter or the handler supplies it.
        /// </summary>
        public static RoutedCommand Forward = new RoutedCommand("Forward", typeof(Control));
        public static RoutedCommand Backward = new RoutedCommand("Backward", typeof(Control));

        /// <summary>
        /// TestLink is declared like the others and only acts once some element binds a handler to
        /// it.
        /// </summary>
        public static RoutedCommand TestLink = new RoutedCommand("TestLink", typeof(Control));
        
    }
}
