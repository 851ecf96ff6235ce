namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Values are explicit and not contiguous, so code must not assume consecutive numbers. NULL =
    /// 0 means "unset".
    /// </summary>
    public enum SeriesTypeENUM
    {
        NULL = 0,
        Zune = 1,
        Glass = 3,
        Metro = 5,
        Windows8 = 11,
        Google = 21,
        Slate = 41,
        Transparent = 81,
        Neo = 160,
        light = 321,
        dark = 643,
        Win8 = 1001,
        SeriesSetup = 1002,
        Unknown = 1003,
        ActionTenthWindow = 1004,
        HeaderPopupWindow = 1005,
        ListBackgroundWindow = 1006,
        NavigationHomeWindow = 1007,
        NavigationToolbarWindow = 1008,
        NavigationUnknown = 1009,
        TransparentDesignWindow = 1010,
        TenthDesignWindow = 1011,
        NavigationQuarterWindow = 1012,
        NavigationFullWindow = 1013,
        NonInteractiveAppBackgroundWindow = 1014,
        WIN8STORE = 1015,
        GLASS = 1016,
        GoogleDark = 1017,
        Trans = 1018
    }
}
