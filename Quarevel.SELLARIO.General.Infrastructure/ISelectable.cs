using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// An item that an ISelectableContainer can select. The container tells items apart by GUID.
    /// </summary>
    public interface ISelectable
    {
        Guid GUID { get; set; }

        bool IsSelected { get; set; }
    }
}
