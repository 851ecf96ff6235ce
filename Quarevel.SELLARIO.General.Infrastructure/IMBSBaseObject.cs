using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// The identity and captions that every business object carries (SELLARIOBaseObject implements it).
    /// </summary>
    public interface IMBSBaseObject
    {
        Guid GUID { get; set; }

        string Title { get; set; }

        string Description { get; set; }
    }
}
