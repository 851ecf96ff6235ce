// Stand-in for the Google.API.Search client library (GimageSearchClient), which no package registry
// serves. Only the members that the project calls; it asks an image search service over HTTP and
// reads the thumbnail addresses from its JSON answer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Web.Script.Serialization;

namespace Google.API.Search
{
    public class GimageSearchClient
    {
        /// <summary>The search service's address; the query is appended as ?v=1.0&amp;q=...&amp;rsz=...</summary>
        public static string ServiceAddress = "http://ajax.googleapis.com/ajax/services/search/images";

        private readonly string _Referrer;

        public GimageSearchClient(string referrer)
        {
            _Referrer = referrer;
        }

        public IAsyncResult BeginSearch(string keyword, int resultCount, AsyncCallback callback, object state)
        {
            Func<string, int, IList<IImageResult>> search = Search;
            return search.BeginInvoke(keyword, resultCount, callback, search);
        }

        public IList<IImageResult> EndSearch(IAsyncResult asyncResult)
        {
            Func<string, int, IList<IImageResult>> search = (Func<string, int, IList<IImageResult>>)asyncResult.AsyncState;
            return search.EndInvoke(asyncResult);
        }

        public IList<IImageResult> Search(string keyword, int resultCount)
        {
            List<IImageResult> results = new List<IImageResult>();
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Referer] = _Referrer;
                string json = client.DownloadString(ServiceAddress + "?v=1.0&q=" + Uri.EscapeDataString(keyword) + "&rsz=" + resultCount);
                results.AddRange(Parse(json, resultCount));
            }
            return results;
        }

        /// <summary>Reads responseData.results[].tbUrl of the service's answer.</summary>
        public static IList<IImageResult> Parse(string json, int resultCount)
        {
            List<IImageResult> results = new List<IImageResult>();
            IDictionary<string, object> answer = new JavaScriptSerializer().DeserializeObject(json) as IDictionary<string, object>;
            object data;
            if (answer == null || !answer.TryGetValue("responseData", out data) || !(data is IDictionary<string, object>))
            {
                return results;
            }
            object items;
            if (!((IDictionary<string, object>)data).TryGetValue("results", out items) || !(items is IEnumerable))
            {
                return results;
            }
            foreach (object item in (IEnumerable)items)
            {
                IDictionary<string, object> fields = item as IDictionary<string, object>;
                object url;
                if (fields != null && fields.TryGetValue("tbUrl", out url) && results.Count < resultCount)
                {
                    results.Add(new ImageResult(new ThumbnailImage(Convert.ToString(url))));
                }
            }
            return results;
        }
    }

    public interface IImageResult
    {
        ThumbnailImage TbImage { get; }
    }

    public class ThumbnailImage
    {
        public ThumbnailImage(string url)
        {
            Url = url;
        }

        public string Url { get; private set; }
    }

    internal class ImageResult : IImageResult
    {
        public ImageResult(ThumbnailImage image)
        {
            TbImage = image;
        }

        public ThumbnailImage TbImage { get; private set; }
    }
}
