namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Field access modes with explicit odd values, so stored numbers stay fixed if members are
    /// reordered.
    /// </summary>
    public enum UIPropertyTypeENUM
    {
        /// <summary>
        /// Zero is the default for an unset field.
        /// </summary>
        None = 0,
        ReadOnly = 1,
        Edit = 3,
        InVisible = 5,
        Add = 7,
        OnlyAdd = 9,
        /// <summary>
        /// Shown in Edit mode, but not editable.
        /// </summary>
        Output = 11,

        /// <summary>
        /// The names SeriesEditHelper filters by, kept on the values above so that attributes
        /// and stored columns mean the same: AUTO is shown in Edit mode only, BOTH in Edit and
        /// Add mode, REQUIRITE in Add mode only, RESPONSE in Read mode.
        /// </summary>
        AUTO = Edit,
        BOTH = Add,
        REQUIRITE = OnlyAdd,
        RESPONSE = ReadOnly,
    }
}
