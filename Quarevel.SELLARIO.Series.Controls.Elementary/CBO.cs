/*
 * Pairs a Guid with a display title, and ToString returns that title so list controls show it.
 */
using System;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class CBO
    {
        /// <summary>
        /// Each new instance draws a fresh random Guid, but the GUID setter can overwrite it with
        /// any value.
        /// </summary>
        Guid _guid = Guid.NewGuid();
        /// <summary>
        /// Title reads "empty" until it is set.
        /// </summary>
        string _Title = @"empty";

        public CBO()
        {
        }

        public Guid GUID
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        public String Title
        {
            get
            {
                return _Title;
            }
            set
            {
                _Title = value;
            }
        }

        public override string ToString()
        {
            // Lists and drop-downs show this text; a null Title shows as
            // an empty string.
            return this.Title ?? string.Empty;
        }
    }
}
