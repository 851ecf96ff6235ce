// Stand-in for the Google.API.Search client library (GimageSearchClient), which no package registry
// serves. Only the members that the project calls; it asks the image search service over HTTP and
// reads the thumbnail addresses from its JSON answer. GoogleSearchAnswer reads that answer, the
// same for every search service: GoogleResult (023) reads the other services' answers with it.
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
        private const string ServiceAddress = "http://ajax.googleapis.com/ajax/services/search/images";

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

        /// <summary>The thumbnails (tbUrl) of at most resultCount hits.</summary>
        public IList<IImageResult> Search(string keyword, int resultCount)
        {
            List<IImageResult> results = new List<IImageResult>();
            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.Referer] = _Referrer;
                string json = client.DownloadString(ServiceAddress + "?v=1.0&q=" + Uri.EscapeDataString(keyword) + "&rsz=" + resultCount);
                foreach (IDictionary<string, object> fields in GoogleSearchAnswer.Results(json))
                {
                    object url;
                    if (fields.TryGetValue("tbUrl", out url) && results.Count < resultCount)
                    {
                        results.Add(new ImageResult(new ThumbnailImage(Convert.ToString(url))));
                    }
                }
            }
            return results;
        }
    }

    /// <summary>The answer of the search services (web, news, blogs, books, images, video).</summary>
    public static class GoogleSearchAnswer
    {
        /// <summary>The fields of each hit in responseData.results[]; none when the answer has no results.</summary>
        public static List<IDictionary<string, object>> Results(string json)
        {
            List<IDictionary<string, object>> results = new List<IDictionary<string, object>>();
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
                if (fields != null)
                {
                    results.Add(fields);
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
        internal ThumbnailImage(string url)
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
