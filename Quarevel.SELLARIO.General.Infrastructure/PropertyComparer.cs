/*
 * Compares two objects of type T by the value of one public instance property, which the
 * constructor looks up once by name and which Equals and GetHashCode then read through reflection
 * on every call.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class PropertyComparer<T> : IEqualityComparer<T>
    {
        private PropertyInfo _PropertyInfo;

        public PropertyComparer(string propertyName)
        {
            _PropertyInfo = typeof(T).GetProperty(
                    propertyName, BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public);

            // An unknown name, or a property that is not public and instance, fails here at
            // construction rather than on the first comparison.
            if (_PropertyInfo == null)
            {
                throw new ArgumentException(String.Format("{0} is not a property of type {1}.", propertyName, typeof(T)));
            }
        }

        public bool Equals(T x, T y)
        {
            object xValue = _PropertyInfo.GetValue(x, null);
            object yValue = _PropertyInfo.GetValue(y, null);
            // Two null property values count as equal, but a null against a non-null value does
            // not.
            if (xValue == null)
                return yValue == null;
            return xValue.Equals(yValue);
        }

        public int GetHashCode(T obj)
        {
            object propertyValue = _PropertyInfo.GetValue(obj, null);
            // Null maps to 0, so two objects that Equals treats as equal because both values are
            // null also share a hash code.
            if (propertyValue == null)
                return 0;
            else
                return propertyValue.GetHashCode();
        }
    }
}
