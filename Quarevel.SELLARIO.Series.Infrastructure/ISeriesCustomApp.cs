/*
 * A custom application identified by a read-only ApplicationGUID, with one Update call.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesCustomApp
    {
        Guid ApplicationGUID { get; }
        void Update();
    }
}
