/*
 * Fetches current conditions and one forecast entry from the Yahoo weather feed and returns them
 * as a YahooWeather whose fields are all strings. A place is first turned into a WOEID through the
 * geocoding service. This is done either separately with YahooWOEIDSearch, whose result is then
 * passed to YahooWeatherForecastSearch, or in one call with YahooWeatherForecastSearchbyPlace,
 * which runs both requests in sequence. Each reply is read into a DataSet and the first row of
 * each needed table is copied into the result. Missing channel, location or condition data yields
 * null, while missing forecast data leaves the forecast fields empty.
 */
using System.Data;
using System.IO;
using System.Net;
using System.Xml;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class YahooWeather
    {
        /// <summary>
        /// Every field starts as an empty string, so on a new instance a property that is never
        /// assigned reads as empty rather than null.
        /// </summary>
        private string _Title = string.Empty;
        private string _City = string.Empty;
        private string _Region = string.Empty;
        private string _Country = string.Empty;
        private string _ImageUrl = string.Empty;
        private string _Text = string.Empty;
        private string _Temperature = string.Empty;
        private string _Date = string.Empty;
        private string _ForecastHigh = string.Empty;
        private string _ForecastLow = string.Empty;
        private string _ForecastDate = string.Empty;
        private string _ForecastImageUrl = string.Empty;

        #region Properties
        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        public string City
        {
            get { return _City; }
            set { _City = value; }
        }
        public string Region
        {
            get { return _Region; }
            set { _Region = value; }
        }
        public string Country
        {
            get { return _Country; }
            set { _Country = value; }
        }
        public string ImageUrl
        {
            get { return _ImageUrl; }
            set { _ImageUrl = value; }
        }
        public string Text
        {
            get { return _Text; }
            set { _Text = value; }
        }
        public string Temperature
        {
            get { return _Temperature; }
            set { _Temperature = value; }
        }
        public string Date
        {
            get { return _Date; }
            set { _Date = value; }
        }
        public string ForecastHigh
        {
            get { return _ForecastHigh; }
            set { _ForecastHigh = value; }
        }
        public string ForecastLow
        {
            get { return _ForecastLow; }
            set { _ForecastLow = value; }
        }
        public string ForecastDate
        {
            get { return _ForecastDate; }
            set { _ForecastDate = value; }
        }
        public string ForecastImageUrl
        {
            get { return _ForecastImageUrl; }
            set { _ForecastImageUrl = value; }
        }
        #endregion //properties

        /// <summary>
        /// Return WOEID from Yahoo
        ///http://where.yahooapis.com/geocode?location=US+San+Francisco
        ///http://where.yahooapis.com/geocode?location=La+Jolla+CA
        ///http://where.yahooapis.com/geocode?location=31,-100
        /// </summary>
        /// <param name="place"></param>
        /// <returns>WOEID</returns>
        public static string YahooWOEIDSearch(string place)
        {
            // Stays empty when the reply has no Result table, which is how a caller can tell that
            // no place matched.
            string WOEID = string.Empty;

            // The place is appended to the query unchanged, so the caller supplies it already in
            // query form.
            string _Url = "http://where.yahooapis.com/geocode?location=" + place;

            //Setup Request/response
            HttpWebRequest Request = WebRequest.Create(_Url) as HttpWebRequest;

            // A failed request or an error status makes GetResponse throw a WebException, which is
            // not caught here.
            using (HttpWebResponse Response = Request.GetResponse() as HttpWebResponse)
            {
                DataSet ds = new DataSet();
                // DTD processing is prohibited and no resolver is set, so the reply cannot pull in
                // outside content; each nested element name becomes a table of the DataSet.
                ds.ReadXml(XmlReader.Create(Response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                DataTable resultTable = ds.Tables["Result"]; //good
                if (resultTable != null)
                {
                    // Only the first match's WOEID is taken; a Result table with no rows would
                    // throw here.
                    WOEID = resultTable.Rows[0]["woeid"].ToString();
                }

                return WOEID;
            }
        }

        /// <summary>
        /// Return Yahoo Weather Information by WOEID
        /// </summary>
        /// <param name="WOEID"></param>
        /// <returns>YahooWeather</returns>
        public static YahooWeather YahooWeatherForecastSearch(string WOEID)
        {
            // The WOEID is appended unchanged after the fixed unit parameter, so an empty WOEID
            // still sends a request.
            string _Url = "http://weather.yahooapis.com/forecastrss?u=c&w=" + WOEID;

            //Setup Request/response
            HttpWebRequest Request = WebRequest.Create(_Url) as HttpWebRequest;

            using (HttpWebResponse Response = Request.GetResponse() as HttpWebResponse)
            {

                DataSet ds = new DataSet();
                ds.ReadXml(XmlReader.Create(Response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                // The channel, location and condition tables are required: if any one is absent
                // the method returns null instead of a partly filled result, so callers must check
                // for null.
                DataTable channelTable = ds.Tables["channel"];
                if (channelTable == null) return null;

                DataTable locationTable = ds.Tables["location"];
                if (locationTable == null) return null;

                DataTable conditionTable = ds.Tables["condition"];
                if (conditionTable == null) return null;

                // The forecast table is optional; when it is missing, every forecast property is
                // set to an empty string.
                DataTable forecastTable = ds.Tables["forecast"];
                string forecast_day;
                string forecast_text;
                string forecast_item_Id;
                if (forecastTable != null)
                {
                    forecast_day = forecastTable.Rows[0]["day"].ToString();
                    forecast_text = forecastTable.Rows[0]["text"].ToString();
                    forecast_item_Id = forecastTable.Rows[0]["item_Id"].ToString();
                }

                // Each value comes from row 0 of its table, so when several forecast elements
                // arrive only the first listed is used. The image addresses are built by putting
                // the reply's code value between a fixed prefix and a .gif suffix, so a code of 32
                // gives an address ending in 32.gif.
                return new YahooWeather
                {
                    Title = channelTable.Rows[0]["title"].ToString(),
                    City = locationTable.Rows[0]["city"].ToString(),
                    Region = locationTable.Rows[0]["region"].ToString(),
                    Country = locationTable.Rows[0]["country"].ToString(),
                    Text = conditionTable.Rows[0]["text"].ToString(),
                    Temperature = conditionTable.Rows[0]["temp"].ToString(),
                    Date = conditionTable.Rows[0]["date"].ToString(),
                    ImageUrl = "http://l.yimg.com/a/i/us/we/52/" + conditionTable.Rows[0]["code"].ToString() + ".gif",
                    ForecastDate = forecastTable != null ? forecastTable.Rows[0]["date"].ToString() : string.Empty,
                    ForecastLow = forecastTable != null ? forecastTable.Rows[0]["low"].ToString() : string.Empty,
                    ForecastHigh = forecastTable != null ? forecastTable.Rows[0]["high"].ToString() : string.Empty,
                    ForecastImageUrl = forecastTable != null ? "http://l.yimg.com/a/i/us/we/52/" + forecastTable.Rows[0]["code"].ToString() + ".gif" : string.Empty
                };
            }
        }

        /// <summary>
        /// Runs the geocoding lookup and then the weather request in one call. It repeats the steps
        /// of YahooWOEIDSearch and YahooWeatherForecastSearch inline rather than calling them, so a
        /// change to either request must be made here too.
        /// </summary>
        public static YahooWeather YahooWeatherForecastSearchbyPlace(string place)
        {
            // Left empty when geocoding finds no Result table; the weather request is still sent
            // with that empty value, and the result then depends on what the feed returns for it.
            string WOEID = string.Empty;

            string _Url = "http://where.yahooapis.com/geocode?location=" + place;

            //Setup Request/response
            HttpWebRequest Request = WebRequest.Create(_Url) as HttpWebRequest;

            // The first response is disposed before the second request starts, because its using
            // block closes as soon as the WOEID has been copied out.
            using (HttpWebResponse Response = Request.GetResponse() as HttpWebResponse)
            {
                DataSet ds = new DataSet();
                ds.ReadXml(XmlReader.Create(Response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                DataTable resultTable = ds.Tables["Result"]; //good
                if (resultTable != null)
                {
                    WOEID = resultTable.Rows[0]["woeid"].ToString();
                }
            }

            string _Url1 = "http://weather.yahooapis.com/forecastrss?u=c&w=" + WOEID;

            //Setup Request/response
            HttpWebRequest Request1 = WebRequest.Create(_Url1) as HttpWebRequest;

            // From here the handling matches YahooWeatherForecastSearch: null when channel,
            // location or condition is missing, and empty forecast fields when the forecast table
            // is missing.
            using (HttpWebResponse Response1 = Request1.GetResponse() as HttpWebResponse)
            {

                DataSet ds1 = new DataSet();
                ds1.ReadXml(XmlReader.Create(Response1.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }));

                DataTable channelTable = ds1.Tables["channel"];
                if (channelTable == null) return null;

                DataTable locationTable = ds1.Tables["location"];
                if (locationTable == null) return null;

                DataTable conditionTable = ds1.Tables["condition"];
                if (conditionTable == null) return null;

                DataTable forecastTable = ds1.Tables["forecast"];
                string forecast_day;
                string forecast_text;
                string forecast_item_Id;
                if (forecastTable != null)
                {
                    forecast_day = forecastTable.Rows[0]["day"].ToString();
                    forecast_text = forecastTable.Rows[0]["text"].ToString();
                    forecast_item_Id = forecastTable.Rows[0]["item_Id"].ToString();
                }

                return new YahooWeather
                {
                    Title = channelTable.Rows[0]["title"].ToString(),
                    City = locationTable.Rows[0]["city"].ToString(),
                    Region = locationTable.Rows[0]["region"].ToString(),
                    Country = locationTable.Rows[0]["country"].ToString(),
                    Text = conditionTable.Rows[0]["text"].ToString(),
                    Temperature = conditionTable.Rows[0]["temp"].ToString(),
                    Date = conditionTable.Rows[0]["date"].ToString(),
                    ImageUrl = "http://l.yimg.com/a/i/us/we/52/" + conditionTable.Rows[0]["code"].ToString() + ".gif",
                    ForecastDate = forecastTable != null ? forecastTable.Rows[0]["date"].ToString() : string.Empty,
                    ForecastLow = forecastTable != null ? forecastTable.Rows[0]["low"].ToString() : string.Empty,
                    ForecastHigh = forecastTable != null ? forecastTable.Rows[0]["high"].ToString() : string.Empty,
                    ForecastImageUrl = forecastTable != null ? "http://l.yimg.com/a/i/us/we/52/" + forecastTable.Rows[0]["code"].ToString() + ".gif" : string.Empty
                };
            }

        }

        static string key = "YOUR_CONSUMER_KEY";
        static string secret = "YOUR_CONSUMER_SECRET";

    }
}
