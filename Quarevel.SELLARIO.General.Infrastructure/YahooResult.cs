/*
 * Queries web search and RSS endpoints over HTTP GET and loads each XML response into a DataSet,
 * where ReadXml infers tables from element names. Every method builds its URL by string
 * concatenation, blocks on GetResponse and parses through CreateSafeReader. No method catches
 * request or parse failures, so they reach the caller. YahooNewsSearch writes the inferred schema
 * to debug output, while the other three walk the rows of the "item" table.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;

namespace Quarevel.SELLARIO.General.Infrastructure
{
  public class YahooResult
  {
    static string key = "YOUR_YAHOO_APP_ID";
    static string secret = "YOUR_YAHOO_SECRET";

    public static void YahooNewsSearch()
    {
      string urlWeather = "http://search.yahooapis.com/WebSearchService/V1/webSearch?appid=" + key + "&query=finances";
      string url = "http://search.yahooapis.com/NewsSearchService/V1/newsSearch";
      // The as-cast yields a request because the URL uses the http scheme, for which
      // WebRequest.Create returns an HttpWebRequest.
      var webRequest = WebRequest.Create(urlWeather) as HttpWebRequest;

      using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
      {
        DataSet objDataSet = new DataSet();
        // For each table the output gives its name, its row count and a separator, then each
        // column with its type, then a blank line.
        objDataSet.ReadXml(CreateSafeReader(webResponse.GetResponseStream()));
        //Output each table 
        foreach (DataTable objTable in objDataSet.Tables)
        {
          System.Diagnostics.Debug.WriteLine("TABLE '{0}'", new object[] { objTable.TableName });
          System.Diagnostics.Debug.WriteLine("Total # of rows: {0}", objTable.Rows.Count);
          System.Diagnostics.Debug.WriteLine("---------------------------------------------------------------");
          //Output each table's column's name 
          foreach (DataColumn objColum in objTable.Columns)
          {
            System.Diagnostics.Debug.WriteLine("- {0} ({1})", new object[] { objColum.ColumnName, objColum.DataType.ToString() });
          }
          System.Diagnostics.Debug.WriteLine(Environment.NewLine);
        }
      }
    }

    public static string YahooFinanceSearch(string ticker)
    {
      string urlWeather = "http://finance.yahoo.com/rss/headline?s="+ticker;
      var webRequest = WebRequest.Create(urlWeather) as HttpWebRequest;

      using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
      {
        DataSet objDataSet = new DataSet();
        objDataSet.ReadXml(CreateSafeReader(webResponse.GetResponseStream()));
        // ReadXml turns each RSS item element into a row of a table named "item" and its child
        // elements into columns. A feed with no items has no such table, so the lookup returns
        // null and the loop is skipped.
        DataTable dtItems = objDataSet.Tables["item"];
        if (null!=dtItems)
        {
          foreach (DataRow dataRow in dtItems.Rows)
          {
            // Indexing by column name throws ArgumentException when no item in the feed had that
            // element, because the column was then never inferred.
            var title = dataRow["title"].ToString();
            var link = dataRow["link"].ToString();
            var des = dataRow["description"].ToString();
            var pubDate = dataRow["pubDate"].ToString();
          }
        }
        return "woeid";
      }
    }
    
    
    
    public static string YahooCompanySearch(string ticker)
    {
      // The ticker is appended to the query string exactly as given.
      var urlWeather = "http://finance.yahoo.com/rss/industry?s="+ticker;
      var webRequest = WebRequest.Create(urlWeather) as HttpWebRequest;

      using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
      {
        DataSet objDataSet = new DataSet();
        objDataSet.ReadXml(CreateSafeReader(webResponse.GetResponseStream()));
        DataTable dtItems = objDataSet.Tables["item"];
        if (null!=dtItems)
        {
          foreach (DataRow dataRow in dtItems.Rows)
          {
            var title = dataRow["title"].ToString();
            var link = dataRow["link"].ToString();
            var des = dataRow["description"].ToString();
            var pubDate = dataRow["pubDate"].ToString();
          }
        }
        return "woeid";
      }
    }

    public static string YahooLocalSearch(string query, string zip)
    {
      // These locals hide the static fields of the same names inside this method.
      var key = "YOUR_YAHOO_APP_ID";
      var secret = "YOUR_YAHOO_SECRET";
      var url = "http://local.yahooapis.com/LocalSearchService/V3/localSearch?appid=" + key + "&query=" + query + "&zip=" + zip + "&results=10";
      var webRequest = WebRequest.Create(url) as HttpWebRequest;
      using (HttpWebResponse webResponse = webRequest.GetResponse() as HttpWebResponse)
      {
        DataSet objDataSet = new DataSet();
        objDataSet.ReadXml(CreateSafeReader(webResponse.GetResponseStream()));
        DataTable dtItems = objDataSet.Tables["item"];
        if (null != dtItems)
        {
          foreach (DataRow dataRow in dtItems.Rows)
          {
            var title = dataRow["title"].ToString();
            var link = dataRow["link"].ToString();
            var des = dataRow["description"].ToString();
            var pubDate = dataRow["pubDate"].ToString();
          }
        }
        return "woeid";
      }
    }

    static XmlReader CreateSafeReader(Stream stream)
    {
      // With DtdProcessing.Ignore, a DOCTYPE is skipped instead of making the reader throw, as the
      // default Prohibit setting would. A null XmlResolver keeps the reader from fetching external
      // entities or DTDs.
      var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
      return XmlReader.Create(stream, settings);
    }
  }
}
