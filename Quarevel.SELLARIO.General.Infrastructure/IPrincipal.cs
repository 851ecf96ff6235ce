using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// An object that belongs to one principal (mandant).
    /// </summary>
    public interface IPrincipal
    {
        Guid MandantGUID { get; set; }
    }
}
