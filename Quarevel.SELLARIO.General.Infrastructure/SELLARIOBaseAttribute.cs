/*
 * Empty attribute usable only on properties, once per property, and not passed on to overriding
 * properties in derived classes.
 */
using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    [AttributeUsage(AttributeTargets.Property,  
        AllowMultiple = false, Inherited = false)]
    public class SELLARIOBaseAttribute : System.Attribute
    {
        public SELLARIOBaseAttribute()
        {

        }
    }
}
