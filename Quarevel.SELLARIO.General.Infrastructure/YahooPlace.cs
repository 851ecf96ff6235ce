/*
 * Looks up a place with the Yahoo geocoding service and returns the first match as a YahooPlace
 * whose fields are all strings. GetYahooPlace builds the request from the caller's text, loads the
 * XML reply into a DataSet and copies the columns of the first Result row into a new instance.
 * When the reply has no Result table it returns a default instance instead.
 */
using System.Data;
using System.IO;
using System.Net;
using System.Xml;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Summary description for YahooPlace.
    /// </summary>
    public class YahooPlace
    {
        /// <summary>
        /// WOEID and Quality start as empty strings while the other fields start null, so an
        /// instance returned for a reply with no Result table has empty WOEID and Quality but null
        /// name and address fields.
        /// </summary>
        private string _WOEID = string.Empty;
        private string _Quality = string.Empty;
        private string _Name;
        private string _Street;
        private string _House;
        private string _Postal;
        private string _City;
        private string _State;
        private string _County;
        private string _Longitude;
        private string _Latitude;
        private string _Country;

        #region Properties

        public string WOEID
        {
            get { return _WOEID; }
            set { _WOEID = value; }
        }
        public string Quality
        {
            get { return _Quality; }
            set { _Quality = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string Street
        {
            get { return _Street; }
            set { _Street = value; }
        }
        public string House
        {
            get { return _House; }
            set { _House = value; }
        }
        public string Postal
        {
            get { return _Postal; }
            set { _Postal = value; }
        }
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }
        public string County
        {
            get { return _County; }
            set { _County = value; }
        }
        public string Longitude
        {
            get { return _Longitude; }
            set { _Longitude = value; }
        }
        public string Latitude
        {
            get { return _Latitude; }
            set { _Latitude = value; }
        }
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        #endregion //properties

        /// <summary>
        /// Return Yahoo Place
        /// </summary>
        /// <param name="place"></param>
        /// <returns></returns>
        public static YahooPlace GetYahooPlace(string place)
        {
            YahooPlace yp = new YahooPlace();
            string WOEID = string.Empty;

            // The place text is appended to the query unchanged, so it must already be in query
            // form, for example with a plus sign between words.
            string _Url = "http://where.yahooapis.com/geocode?location=" + place;

            //Setup Request/response
            HttpWebRequest Request = WebRequest.Create(_Url) as HttpWebRequest;

            // GetResponse throws a WebException for a failed request or an error status, and that
            // exception reaches the caller; the using block disposes the response on every return
            // path.
            using (HttpWebResponse Response = Request.GetResponse() as HttpWebResponse)
            {
                DataSet ds = new DataSet();
                // ReadXml infers a table for each nested element name, so the reply's Result
                // elements become the Result table. The reader settings make a DTD in the reply
                // throw instead of being processed, and stop any external resource from being
                // fetched.
                ds.ReadXml(XmlReader.Create(Response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                DataTable resultTable = ds.Tables["Result"];
                if (resultTable != null)
                {
                    WOEID = resultTable.Rows[0]["woeid"].ToString();
                }
                if (resultTable == null)
                {
                    return yp;
                }
                // Only the first Result row is read, so the first match the service lists wins. A
                // Result table with no rows throws, and a column name absent from the reply makes
                // the indexer throw rather than leave the field empty.
                yp = new YahooPlace
                     {
                         WOEID = resultTable.Rows[0]["woeid"].ToString(),
                         Quality = resultTable.Rows[0]["quality"].ToString(),
                         Name = resultTable.Rows[0]["name"].ToString(),
                         Street = resultTable.Rows[0]["street"].ToString(),
                         House = resultTable.Rows[0]["house"].ToString(),
                         Postal = resultTable.Rows[0]["postal"].ToString(),
                         City = resultTable.Rows[0]["city"].ToString(),
                         County = resultTable.Rows[0]["county"].ToString(),
                         State = resultTable.Rows[0]["state"].ToString(),
                         Country = resultTable.Rows[0]["country"].ToString(),
                         Longitude = resultTable.Rows[0]["longitude"].ToString(),
                         Latitude = resultTable.Rows[0]["latitude"].ToString()
                     };

                return yp;
            }
        }

        static string key = "YOUR_CONSUMER_KEY";
        static string secret = "YOUR_CONSUMER_SECRET";
        
    }
}
