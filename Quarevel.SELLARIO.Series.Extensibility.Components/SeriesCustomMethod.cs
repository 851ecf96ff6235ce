namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Base class of a plug-in method: a dropped library lists the public methods of its direct
    /// subclasses that carry an ExtensibilityExtension attribute; they are run by name, so each
    /// must be public and take no arguments, and the subclass needs a public parameterless
    /// constructor.
    /// </summary>
    public class SeriesCustomMethod
    {
    }
}
