/*
 * Event kinds, mostly pairs in which an -ing name marks the moment before an action and an -ed
 * name the moment after. They cover options, application lifecycle, master page and page layout
 * loading, list operations, item operations, tree and tab changes, related items, paging,
 * navigation and menus, plus single events for messages, tasks, language, initialization and
 * refresh. Values run from 0 without gaps, so inserting a member in the middle renumbers every
 * later one. Aliases follow their target by name, but stored numbers do not.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum WorkerType
    {
        AppOptions = 0,
        ModulOptions,
        FormOptions,
        ListOptions,
        ItemOptions,
        /// <summary>
        /// AppStarting through PLLoaded pair application start and end with the loading of the
        /// master page and the page layout.
        /// </summary>
        AppStarting,
        AppStarted,
        AppEnding,
        AppEnded,
        MPLoading,
        MPLoaded,
        PLLoading,
        PLLoaded,
        ListSearching,
        ListSearched,
        ListFiltering,
        ListFiltered,
        ListGrouping,
        ListGrouped,
        ListSorting,
        ListSorted,
        ListLoading,
        ListLoaded,
        ListTaxonomyFiltering,
        ListTaxonomyFiltered,
        ListTaxonomyLoading,
        ListTaxonomyLoaded,
        ItemAdding,
        ItemAdded,
        ItemUpdating,
        ItemUpdated,
        ItemDeleting,
        ItemDeleted,
        /// <summary>
        /// Here the -ed name comes before the -ing name, the reverse of the pairs around it, so
        /// ItemSelected has the lower value.
        /// </summary>
        ItemSelected,
        ItemSelecting,
        ItemEditing,
        ItemEdited,
        ItemCheckingIn,
        ItemCheckedIn,
        ItemCheckingOut,
        ItemCheckedOut,
        ItemDownloading,
        ItemDownloaded,
        TreeViewItemSelecting,
        TreeViewItemSelected,
        TabPageChanging,
        TabPageChanged,
        RelatedItemAdding,
        RelatedItemAdded,
        RelatedItemUpdating,
        RelatedItemUpdated,
        RelatedItemDeleting,
        RelatedItemDeleted,
        RelatedItemSelecting,
        RelatedItemSelected,
        RelatedItemDownloading,
        RelatedItemDownloaded,
        NextPaging,
        NextPaged,
        PrePaging,
        PrePaged,
        PageSizeChanging,
        PageSizeChanged,
        PageChanging,
        PageChanged,
        PageChoosing,
        PageChoosed,
        PageClicking,
        PageClicked,
        NavigationSelecting,
        NavigationSelected,
        MenuSelecting,
        MenuSelected,
        AppMessage,
        RunTask,
        RunRelatedTask,
        RunDimension,
        RunButtonClick,
        LanguageSelecting,
        LanguageSelected,
        ComponentInitialized,
        RefreshMessage,
        /// <summary>
        /// Other names of the members above, so they raise the same events. The messages the
        /// controls send (SimpleMessage, ShowErrorMsgWindow, AppHostWriteLog) are application
        /// messages; the task bar's options button raises the ItemOptions that it answers.
        /// </summary>
        SimpleMessage = AppMessage,
        ShowErrorMsgWindow = AppMessage,
        AppHostWriteLog = AppMessage,
        /// <summary>
        /// The previous-page and next-page aliases map to the -ing stage, but the click alias maps
        /// to PageClicked, the after stage.
        /// </summary>
        LogicPrePage = PrePaging,
        LogicNextPage = NextPaging,
        LogicClickPage = PageClicked,
        /// <summary>
        /// The new-form and the two service-operation aliases map to the -ing stage of add, update
        /// and delete.
        /// </summary>
        Service_ORGA_NewForm = ItemAdding,
        ProcessHost_ServiceOperation_Update = ItemUpdating,
        ProcessHost_ServiceOperation_Delete = ItemDeleting,
        Process_StateMachine_StateServiceConfig = ItemOptions,
        ListBusinessRunner = ListFiltering,
        ConfigCheck = AppMessage,
        BusyError = AppMessage,
        /// <summary>
        /// These two map display actions to RunButtonClick and RunDimension, and the last maps form
        /// display to MenuSelected.
        /// </summary>
        DisplayResetPasswordInMasterPage = RunButtonClick,
        ProfileDisplayInMasterPage = RunDimension,
        Display_Form = MenuSelected
    }
}
