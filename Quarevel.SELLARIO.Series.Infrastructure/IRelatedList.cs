/*
 * Three untyped slots, menu, add and content; each takes any object, so readers must cast.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface IRelatedList
    {
     
        Object Menu { get; set; }
        Object Add { get; set; }
        Object Content { get; set; }
    }
}
