/*
 * Holds one contact's name, company, business address, phone, fax, mobile, web page and e-mail
 * values as plain strings. Each property reads and writes only its own backing field, with no
 * checks, trimming or conversion, so null or empty input is stored and returned as given. No
 * property derives its value from another one.
 */
using Microsoft.Office.Interop.Outlook;

namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class MBSMSSOutlookContact
    {
        #region Fields
        /// <summary>
        /// First and last names are stored separately, and no combined display name is built from
        /// them here.
        /// </summary>
        private string _FirstName;
        private string _LastName;
        private string _BusinessHomePage;
        private string _BusinessTelephone;
        /// <summary>
        /// The business address is kept as one string rather than split into street, city and
        /// postal code parts.
        /// </summary>
        private string _BusinessAddress;
        private string _BusinessCompanyName;
        /// <summary>
        /// The three business e-mail slots are independent: setting one never shifts, fills or
        /// clears the others.
        /// </summary>
        private string _BusinessEMail1;
        private string _BusinessEMail2;
        private string _BusinessEMail3;
        private string _BusinessFax;
        /// <summary>
        /// Home and business numbers are kept in separate fields, so a value set on one side is
        /// never copied to the other.
        /// </summary>
        private string _HomeTelephone;
        private string _HomeFax;
        private string _PersonalHomePage;
        /// <summary>
        /// Business and personal mobile numbers are also kept apart.
        /// </summary>
        private string _BusinessMobile;
        private string _PersonalMobile;



        #endregion

        #region Properties

        public string FirstName
        {
            get { return _FirstName; }
            set { _FirstName = value; }
        }

        public string LastName
        {
            get { return _LastName; }
            set { _LastName = value; }
        }

        public string BusinessHomePage
        {
            get { return _BusinessHomePage; }
            set { _BusinessHomePage = value; }
        }

        public string BusinessTelephone
        {
            get { return _BusinessTelephone; }
            set { _BusinessTelephone = value; }
        }

        public string BusinessAddress
        {
            get { return _BusinessAddress; }
            set { _BusinessAddress = value; }
        }

        public string BusinessCompanyName
        {
            get { return _BusinessCompanyName; }
            set { _BusinessCompanyName = value; }
        }

        public string BusinessEMail1
        {
            get { return _BusinessEMail1; }
            set { _BusinessEMail1 = value; }
        }

        public string BusinessEMail2
        {
            get { return _BusinessEMail2; }
            set { _BusinessEMail2 = value; }
        }

        public string BusinessEMail3
        {
            get { return _BusinessEMail3; }
            set { _BusinessEMail3 = value; }
        }

        public string BusinessFax
        {
            get { return _BusinessFax; }
            set { _BusinessFax = value; }
        }

        public string HomeTelephone
        {
            get { return _HomeTelephone; }
            set { _HomeTelephone = value; }
        }

        public string HomeFax
        {
            get { return _HomeFax; }
            set { _HomeFax = value; }
        }

        public string PersonalHomePage
        {
            get { return _PersonalHomePage; }
            set { _PersonalHomePage = value; }
        }

        public string BusinessMobile
        {
            get { return _BusinessMobile; }
            set { _BusinessMobile = value; }
        }

        public string PersonalMobile
        {
            get { return _PersonalMobile; }
            set { _PersonalMobile = value; }
        }



        #endregion
    }
}
