/*
 * Attribute that carries descriptive metadata (title, description, category, type, date and
 * version) for whatever it is applied to. Its single constructor takes every value as an optional
 * string and converts the date text into a DateTime. The read/write properties then expose the
 * stored values. No AttributeUsage is declared, so the compiler's default targets and multiplicity
 * apply.
 */
using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class ExtensibilityExtension : Attribute
    {
        String _Title = String.Empty;
        String _Description = String.Empty;

        String _Category = String.Empty;
        String _Type = String.Empty;

        /// <summary>
        /// The constructor assigns _Date on every path, so this initializer value is always
        /// replaced.
        /// </summary>
        DateTime _Date = DateTime.Now;
        String _Version = String.Empty;

        /// <summary>
        /// Every parameter has a default, so the attribute can be applied with no arguments or with
        /// named ones. Date is a string because attribute arguments must be constants of primitive,
        /// string, Type or enum types, and DateTime is none of these.
        /// </summary>
        public ExtensibilityExtension(String Title = "Title", String Description = "Description", String Category = "Category", String Type = "Type", String Date = "12.12.2012", String Version = "0.1")
        {
            this._Title = Title;
            this._Description = Description;

            this._Category = Category;
            this._Type = Type;

            try
            {
                DateTime _DateTest;
                // The boolean result is not checked. Text that does not parse under the current
                // culture leaves _DateTest at DateTime.MinValue, and that value is what gets
                // stored.
                DateTime.TryParse(Date, out _DateTest);

                this._Date = _DateTest;
            }
            catch
            {
                this._Date = DateTime.Now.Date;
            }

            this._Version = Version;
        }

        public String Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                this._Title = value;
            }
        }

        public String Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        public String Category
        {
            get
            {
                return this._Category;
            }
            set
            {
                this._Category = value;
            }
        }

        public String Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        public DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                this._Date = value;
            }
        }

        public String Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
            }
        }
    }
}
