/*
 * Holds seven strings for one party record: account number, company, contact, address, city line,
 * an extra line and country. Each starts with a default and is set through a plain property
 * without checks, so null or empty values pass straight through.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public class Empfaenger
    {
        /// <summary>
        /// The account number is a string, so leading zeros and non-digit characters are kept, and
        /// nothing here parses it.
        /// </summary>
        private string _AccountNo = "234234";
        public string AccountNo
        {
            get
            {
                return _AccountNo;
            }
            set
            {
                _AccountNo = value;
            }
        }

        private string _Company = "Firma";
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

        private string _Contact = "Ansprechpartner";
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
        /// ADDOn is the only property that starts as an empty string instead of text.
        /// </summary>
        private string _ADDOn = "";
        public string ADDOn
        {
            get
            {
                return _ADDOn;
            }
            set
            {
                _ADDOn = value;
            }
        }

        /// <summary>
        /// Country defaults to Germany; Aussteller has no country property at all.
        /// </summary>
        private string _Country = "Germany";
        public string Country
        {
            get
            {
                return _Country;
            }
            set
            {
                _Country = value;
            }
        }
    }
}
