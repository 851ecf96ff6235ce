/*
 * Holds an IContextMinimal both as a settable property and through SetContext and GetContext. The
 * replace flag of SetContext defaults to false.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface ISeriesFrame
    {
        IContextMinimal Context { get; set; }

        void SetContext(IContextMinimal ctx, Boolean replace = false);
        IContextMinimal GetContext();
    }
}
