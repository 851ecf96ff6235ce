using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Text;
using System.Threading;
using Google.API.Search;

namespace Quarevel.SELLARIO.Series.SearchComponents
{
    /// <summary>
    /// One hit of the Google search services (web, news, blogs, images, videos, books) and the
    /// searches that bring them. The synchronous searches return an empty list when the service
    /// cannot be reached; each asynchronous search raises its own completed event on the context
    /// that started it.
    /// </summary>
    public class GoogleResult
    {
        /// <summary>The services' address; the service name and the query are appended.</summary>
        private const string ServiceAddress = "http://ajax.googleapis.com/ajax/services/search/";

        /// <summary>The services answer at most 8 hits per request and 64 per query.</summary>
        private const int HitsPerRequest = 8;
        private const int MaxHits = 64;

        private string _Title = string.Empty;
        private string _Description = string.Empty;
        private string _Url = string.Empty;
        private string _PlayUrl = string.Empty;

        private List<GoogleResult> _WebSearchItems = new List<GoogleResult>();
        private List<GoogleResult> _NewsSearchItems = new List<GoogleResult>();
        private List<GoogleResult> _BlogSearchItems = new List<GoogleResult>();
        private List<GoogleResult> _ImageSearchItems = new List<GoogleResult>();
        private List<GoogleResult> _VideoSearchItems = new List<GoogleResult>();

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>The hit's address; for an image the picture itself.</summary>
        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>For a video the player's address, for an image the page that shows it.</summary>
        public string PlayUrl
        {
            get { return _PlayUrl; }
            set { _PlayUrl = value; }
        }

        #region Synchronous Search

        public static List<GoogleResult> GoogleGlobalNewsSearch(string matchcode, int count)
        {
            return SearchOrEmpty("news", matchcode, count, string.Empty);
        }

        /// <summary>News of a place (geo) in a language and region (hl), e.g. "munich", "de-de".</summary>
        public static List<GoogleResult> GoogleLocalNewsSearch(string matchcode, int count, string city, string culture)
        {
            return SearchOrEmpty("news", matchcode, count, "&geo=" + Uri.EscapeDataString(city) + "&hl=" + Uri.EscapeDataString(culture));
        }

        /// <summary>The matching news among the top stories (topic "h").</summary>
        public static List<GoogleResult> GoogleTopicNewsSearch(string matchcode, int count)
        {
            return SearchOrEmpty("news", matchcode, count, "&topic=h");
        }

        public static List<GoogleResult> GoogleBlogSearch(string matchcode, int count)
        {
            return SearchOrEmpty("blogs", matchcode, count, string.Empty);
        }

        public static List<GoogleResult> GoogleBookSearch(string matchcode, int count)
        {
            return SearchOrEmpty("books", matchcode, count, string.Empty);
        }

        private static List<GoogleResult> SearchOrEmpty(string service, string matchcode, int count, string parameters)
        {
            try
            {
                return Search(service, matchcode, count, parameters);
            }
            catch (Exception)
            {
                return new List<GoogleResult>();
            }
        }

        /// <summary>
        /// Asks the service page by page until count hits are found, the service has no more or
        /// its limit is reached.
        /// </summary>
        private static List<GoogleResult> Search(string service, string matchcode, int count, string parameters)
        {
            List<GoogleResult> results = new List<GoogleResult>();
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                for (int start = 0; results.Count < count && start < MaxHits; start += HitsPerRequest)
                {
                    List<GoogleResult> page = Parse(client.DownloadString(BuildQuery(service, matchcode, start, parameters)));
                    foreach (GoogleResult item in page)
                    {
                        if (results.Count < count)
                        {
                            results.Add(item);
                        }
                    }
                    if (page.Count < HitsPerRequest)
                    {
                        break;
                    }
                }
            }
            return results;
        }

        private static string BuildQuery(string service, string matchcode, int start, string parameters)
        {
            return ServiceAddress + service + "?v=1.0&q=" + Uri.EscapeDataString(matchcode) + "&rsz=" + HitsPerRequest + "&start=" + start + parameters;
        }

        /// <summary>Reads responseData.results[] of an answer of any of the services.</summary>
        private static List<GoogleResult> Parse(string json)
        {
            List<GoogleResult> results = new List<GoogleResult>();
            foreach (IDictionary<string, object> fields in GoogleSearchAnswer.Results(json))
            {
                GoogleResult result = new GoogleResult();
                result.Title = Field(fields, "titleNoFormatting", "title");
                result.Description = Field(fields, "contentNoFormatting", "content");
                result.Url = Field(fields, "unescapedUrl", "url", "postUrl");
                result.PlayUrl = Field(fields, "playUrl", "originalContextUrl");
                results.Add(result);
            }
            return results;
        }

        private static string Field(IDictionary<string, object> fields, params string[] names)
        {
            object value;
            foreach (string name in names)
            {
                if (fields.TryGetValue(name, out value) && value != null && Convert.ToString(value).Length > 0)
                {
                    return Convert.ToString(value);
                }
            }
            return string.Empty;
        }

        #endregion

        #region Asynchronous Search

        public event AsyncCompletedEventHandler OnWebSearchCompleted;
        public event AsyncCompletedEventHandler OnNewsSearchCompleted;
        public event AsyncCompletedEventHandler OnBlogSearchCompleted;
        public event AsyncCompletedEventHandler OnImageSearchCompleted;
        public event AsyncCompletedEventHandler OnVideoSearchCompleted;

        public List<GoogleResult> WebSearchItems
        {
            get { return _WebSearchItems; }
        }

        public List<GoogleResult> NewsSearchItems
        {
            get { return _NewsSearchItems; }
        }

        public List<GoogleResult> BlogSearchItems
        {
            get { return _BlogSearchItems; }
        }

        public List<GoogleResult> ImageSearchItems
        {
            get { return _ImageSearchItems; }
        }

        public List<GoogleResult> VideoSearchItems
        {
            get { return _VideoSearchItems; }
        }

        public void WebSearchAsync(string matchcode, int count)
        {
            SearchAsync("web", matchcode, count, _WebSearchItems, delegate(AsyncCompletedEventArgs e)
            {
                if (OnWebSearchCompleted != null) OnWebSearchCompleted(this, e);
            });
        }

        public void NewsSearchAsync(string matchcode, int count)
        {
            SearchAsync("news", matchcode, count, _NewsSearchItems, delegate(AsyncCompletedEventArgs e)
            {
                if (OnNewsSearchCompleted != null) OnNewsSearchCompleted(this, e);
            });
        }

        public void BlogSearchAsync(string matchcode, int count)
        {
            SearchAsync("blogs", matchcode, count, _BlogSearchItems, delegate(AsyncCompletedEventArgs e)
            {
                if (OnBlogSearchCompleted != null) OnBlogSearchCompleted(this, e);
            });
        }

        public void ImageSearchAsync(string matchcode, int count)
        {
            SearchAsync("images", matchcode, count, _ImageSearchItems, delegate(AsyncCompletedEventArgs e)
            {
                if (OnImageSearchCompleted != null) OnImageSearchCompleted(this, e);
            });
        }

        public void VideoSearchAsync(string matchcode, int count)
        {
            SearchAsync("video", matchcode, count, _VideoSearchItems, delegate(AsyncCompletedEventArgs e)
            {
                if (OnVideoSearchCompleted != null) OnVideoSearchCompleted(this, e);
            });
        }

        /// <summary>
        /// Searches on a pool thread, replaces the items and raises the completed event on the
        /// synchronization context of the caller (the UI thread); a failure is passed as the
        /// event's Error and leaves the items empty.
        /// </summary>
        private void SearchAsync(string service, string matchcode, int count, List<GoogleResult> items, Action<AsyncCompletedEventArgs> raise)
        {
            AsyncOperation async = AsyncOperationManager.CreateOperation(null);
            ThreadPool.QueueUserWorkItem(delegate(object state)
            {
                Exception error = null;
                items.Clear();
                try
                {
                    items.AddRange(Search(service, matchcode, count, string.Empty));
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                async.PostOperationCompleted(delegate(object arg)
                {
                    raise((AsyncCompletedEventArgs)arg);
                }, new AsyncCompletedEventArgs(error, false, null));
            });
        }

        #endregion
    }
}
