/*
 * Loads each SELLARIO5BingObject registered in the static constructor on a background thread and
 * reports each one through the ObjectFound delegate. BeginGettingBingImages starts the worker. For
 * each entry the worker parses the page, downloads the bitmap and notifies the delegate, unless
 * StopGettingBingImages has set the shared stop flag. The two internal retrieval methods send HTTP
 * requests through the system proxy with the default credentials, for the page and image downloads
 * of SELLARIO5BingObject.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.Drawing;
using System.IO;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public static class SELLARIO5BingHelper
    {
        /// <summary>
        /// Base address that the relative image path parsed from a page is appended to.
        /// </summary>
        internal static string bing = "http://www.bing.com/";
        private static System.Threading.Thread bingFileURLGetterThread;
        private static List<SELLARIO5BingObject> bingObjects = new List<SELLARIO5BingObject>();

        /// <summary>
        /// Invoked on the worker thread, so a handler that updates WPF controls has to dispatch
        /// back to the UI thread.
        /// </summary>
        public static BingObjectFoundDelegate ObjectFound;
        public delegate void BingObjectFoundDelegate(SELLARIO5BingObject bo);
        /// <summary>
        /// Nothing here resets the flag, so after a stop any later run returns right after parsing
        /// its first entry.
        /// </summary>
        private static bool stopRequested = false;

        static SELLARIO5BingHelper()
        {
            bingObjects.Add(new SELLARIO5BingObject("Germany (Deutschland)", "http://www.bing.com/?cc=de"));
                  
        }

        public static int BingImagesCount
        {
            get { return bingObjects.Count; }
        }

        public static void BeginGettingBingImages()
        {
            // Each call starts a new thread and overwrites the stored reference to the previous
            // one.
            bingFileURLGetterThread = new Thread(GetBingImageURLs);
            bingFileURLGetterThread.Start();
        }

        private static void GetBingImage(object objParameter)
        {
            SELLARIO5BingObject bo = objParameter as SELLARIO5BingObject;
            bo.DownloadImage();

            if (!stopRequested)
                ObjectFound(bo);
        }

        public static void GetBingImageURLs()
        {
            foreach (SELLARIO5BingObject bo in bingObjects)
            {
                try
                {
                    // Parsing has to come first, because it sets the image URL that DownloadImage
                    // reads.
                    bo.GetBingImageFileAndHotHits();

                    // Stop is checked between parsing and downloading, and GetBingImage checks it
                    // again before notifying.
                    if (stopRequested)
                        return;

                    GetBingImage(bo);
                }
                catch (Exception)
                {
                    // An entry that cannot be loaded is skipped; the rest are still tried.
                }
            }

            return;
        }

        /// <summary>
        /// p is a zero-based index into the registered entries, and an out-of-range value throws
        /// from the list.
        /// </summary>
        public static SELLARIO5BingObject GetBingObject(int p)
        {
            return bingObjects[p];
        }
        /// <summary>
        /// Retrieve Web Page and return as String
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static string RetrieveWebPageAsString(string query)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(query);
            req.Proxy = WebRequest.GetSystemWebProxy();
            req.Proxy.Credentials = CredentialCache.DefaultCredentials;

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception)
            {
                // Any failure of the request, including an HTTP error status, surfaces as this
                // single ApplicationException.
                throw new ApplicationException("Internet Access is not available or your computer is behind a firewall!");
            }

            using (StreamReader sr = new StreamReader(response.GetResponseStream()))
            {
                return sr.ReadToEnd();
            }
        }

        /// <summary>
        /// Retrieve Jpeg image and return as bitmap
        /// </summary>
        /// <param name="query"></param>
        /// <returns></returns>
        internal static Bitmap RetriveBitmapAtLocation(string query)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(query);
            req.Proxy = WebRequest.GetSystemWebProxy();
            req.Proxy.Credentials = CredentialCache.DefaultCredentials;

            HttpWebResponse response = null;
            try
            {
                response = (HttpWebResponse)req.GetResponse();
            }
            catch (Exception)
            {
                throw new ApplicationException("Internet Access is not available or your computer is behind a firewall!");
            }

            return new Bitmap(response.GetResponseStream());
        }

        public static void StopGettingBingImages()
        {
            // Only sets the flag. A download already in progress still finishes, but its
            // ObjectFound call is skipped.
            stopRequested = true;
        }
    }
}
