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
        SeriesSetup = 1002,
        /// <summary>
        /// The type of a control until it reads the application's type.
        /// </summary>
        Unknown = 1003,

        /// <summary>
        /// Other names of the types above. The controls name some types differently (Win8,
        /// WIN8STORE, GLASS, GoogleDark, Trans), and SeriesControlBase.Show names each type by the
        /// window it opens: the glass window for Glass, the transparent window for Transparent,
        /// the white one for light, NavigationUnknown (which opens none) for Unknown, and the
        /// other cases in the order of the types. They are declared after the types, so a list
        /// of one name per value (SeriesHelper.GetEnumNames) shows the type names.
        /// </summary>
        Win8 = Windows8,
        WIN8STORE = Windows8,
        GLASS = Glass,
        GoogleDark = Google,
        Trans = Transparent,
        ActionTenthWindow = NULL,
        HeaderPopupWindow = Zune,
        ListBackgroundWindow = Glass,
        NavigationHomeWindow = Metro,
        NavigationToolbarWindow = Windows8,
        NavigationUnknown = Unknown,
        TransparentDesignWindow = Transparent,
        TenthDesignWindow = Google,
        NavigationQuarterWindow = Slate,
        NavigationFullWindow = Neo,
        NonInteractiveAppBackgroundWindow = light
    }
}
