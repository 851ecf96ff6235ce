using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Base class of a plug-in self-service page: a dropped library lists its direct subclasses that carry an
    /// ExtensibilityExtension attribute, and the self-service host shows them as its content.
    /// </summary>
    public class SeriesCustomSelfService : SeriesControlBase
    {
    }
}
