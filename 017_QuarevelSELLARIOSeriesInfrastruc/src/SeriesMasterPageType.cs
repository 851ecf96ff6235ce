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
        TechL5,
        TechL6,
        PopupEditor,
        DockableMberEditor,
        AppWindow,
        PopupWindow,
        StandardMaster,
        WindowLessMaster,
        BorderlessHomescreenMasterX,
        StandardHomescreenMasterX,
        CinematicMaster,
        Master,
        DoubleContent,
        TripleContent,
        StandardChart,
        StandardList
    }
}
