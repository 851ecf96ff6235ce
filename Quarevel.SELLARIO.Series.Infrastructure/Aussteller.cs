/*
 * Holds six strings for one party of a document: company, contact, street address, city line,
 * phone and e-mail. Each starts with a preset default and is set through a plain property with no
 * checks, so null or empty values are stored as given, and a new instance is never blank.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public class Aussteller
    {
        private string _Company = "Series";
        public string Company
        {
            get
            {
                return _Company;
            }
            set
            {
                _Company = value;
            }
        }

        private string _Contact = "Inhaber: Max Muster";
        public string Contact
        {
            get
            {
                return _Contact;
            }
            set
            {
                _Contact = value;
            }
        }

        private string _Address = "Strasse Nr";
        public string Address
        {
            get
            {
                return _Address;
            }
            set
            {
                _Address = value;
            }
        }

        /// <summary>
        /// City keeps the postal code and the town together in one string, as the default shows.
        /// </summary>
        private string _City = "12345 Musterstadt";
        public string City
        {
            get
            {
                return _City;
            }
            set
            {
                _City = value;
            }
        }

        /// <summary>
        /// Phone is free text, not a number, so spaces and separators are kept as typed.
        /// </summary>
        private string _Phone = "000 / 000000";
        public string Phone
        {
            get
            {
                return _Phone;
            }
            set
            {
                _Phone = value;
            }
        }

        private string _EMail = "mail@mail.example";
        public string EMail
        {
            get
            {
                return _EMail;
            }
            set
            {
                _EMail = value;
            }
        }
    }
}
