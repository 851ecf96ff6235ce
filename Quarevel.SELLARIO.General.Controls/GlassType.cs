namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Glass item type.
    /// </summary>
    public enum GlassType
    {
        /// <summary>
        /// Background Glassitem. Use this as background glassitem.
        /// </summary>
        Background,

        /// <summary>
        /// Normal glassitem type. Glass color for normal state.
        /// </summary>
        Normal,
        
        /// <summary>
        /// Highlight glassitem type. Glass color for mouse over state.
        /// </summary>
        MouseOver,

        /// <summary>
        /// Selected glassitem type. Glass color for selected state.
        /// </summary>
        Selected
    }
}
