/*
 * A custom self-service identified by a read-only SelfServiceGUID, with one Update call.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesCustomSelfService
    {
        Guid SelfServiceGUID { get; }
        void Update();
    }
}
