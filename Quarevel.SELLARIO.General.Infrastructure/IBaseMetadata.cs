using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Who created and changed an object, and when.
    /// </summary>
    public interface IBaseMetadata
    {
        Guid CreatedBy { get; set; }

        DateTime CreatedAt { get; set; }

        Guid ModifiedBy { get; set; }

        DateTime ModifiedAt { get; set; }
    }
}
