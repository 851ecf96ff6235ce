using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Base class of a plug-in control: a dropped library lists its direct subclasses that carry an
    /// ExtensibilityExtension attribute, and the host page loads them as controls into their slot.
    /// </summary>
    public class SeriesCustomControl : SeriesControlBase
    {
    }
}
