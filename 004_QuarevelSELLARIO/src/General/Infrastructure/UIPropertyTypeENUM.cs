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
    }
}
