namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// NULL = 0 means "unset". The values are implicit, so their order matters.
    /// </summary>
    public enum SeriesMasterPageType
    {
        NULL = 0,
        Series,
        Mono,
        Slate,
        Metro,
        Zune,
        Windows8,
        Neo,
        Google,
        MasterPageWithoutSecurity,

        /// <summary>
        /// Other names of the master pages above, under which the programs and components test
        /// them: the page layout of the consoles (TechL5, TechL6), the margin of add forms
        /// (SeriesEditContainer), and the master pages that show add forms in their own action
        /// area, named by the organizer and by the business hierarchy in the same order. They
        /// are declared after the master pages, so a list of one name per value
        /// (SeriesHelper.GetEnumNames) shows the master page names.
        /// </summary>
        TechL5 = Neo,
        TechL6 = Google,
        PopupEditor = Slate,
        PopupWindow = Slate,
        DockableMberEditor = Neo,
        AppWindow = Google,
        StandardMaster = Series,
        WindowLessMaster = Mono,
        BorderlessHomescreenMasterX = Windows8,
        StandardHomescreenMasterX = Metro,
        CinematicMaster = Zune,
        Master = Series,
        DoubleContent = Mono,
        TripleContent = Windows8,
        StandardChart = Metro,
        StandardList = Zune
    }
}
