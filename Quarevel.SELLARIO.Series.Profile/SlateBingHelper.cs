/*
 * Fetches the Bing homepage for each configured country on a background thread, parses it into a
 * SlateBingObject, downloads that object's bitmap and reports the object through ObjectFound. The
 * country list is filled once by the static constructor, which adds a single German entry. The
 * worker thread and StopGettingBingImages share the stopRequested flag, which is checked after
 * each page is parsed and again after each download. Subscribe to ObjectFound before calling
 * BeginGettingBingImages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Drawing;
using System.Threading;

namespace Quarevel.SELLARIO.Series.Profile
{
    // This utility class is used for retrieving the live Bing site images for various countries.  
    // It opens the actual website, goes through the HTML and figures out what the correct hot spurs look like.
    static class SlateBingHelper
    {
        /// <summary>
        /// Prefixed to the relative image path that SlateBingObject parses from the page.
        /// </summary>
        internal static string bing = "http://www.bing.com/";
        static Thread bingFileURLGetterThread = null;
        static List<SlateBingObject> bingObjects = new List<SlateBingObject>();
        /// <summary>
        /// When the work runs through BeginGettingBingImages, handlers are invoked on that worker
        /// thread, not the caller's.
        /// </summary>
        public static BingObjectFoundDelegate ObjectFound;
        /// <summary>
        /// Nothing here resets it, so once it is set, a later run parses the first entry and then
        /// stops.
        /// </summary>
        static bool stopRequested = false;
        
        static SlateBingHelper()
        {
            bingObjects.Add(new SlateBingObject("Germany (Deutschland)", "http://www.bing.com/?cc=de"));
        }

        public static void BeginGettingBingImages()
        {
            // Each call starts a new thread and overwrites the reference to any earlier one.
            bingFileURLGetterThread = new Thread(GetBingImageURLs);
            bingFileURLGetterThread.Start();

        }
        
        /// <summary>
        /// The download runs even if a stop arrives meanwhile; only the callback is suppressed.
        /// </summary>
        private static void GetBingImage(object objParameter)
        {
            SlateBingObject bo = (SlateBingObject)objParameter;
            bo.DownloadImage();
            if (!stopRequested)
                ObjectFound(bo);
        }

        /// <summary>
        /// Exceptions are caught per entry, so one failing country does not end the loop.
        /// </summary>
        public static void GetBingImageURLs()
        {
            foreach (SlateBingObject bo in bingObjects)
            {
                try
                {
                    bo.GetBingImageFileAndHotHits();
                    if (stopRequested)
                        break;
                    else
                        GetBingImage(bo);
                }
                catch (Exception)
                {
                    // An entry that cannot be loaded is skipped; the rest are still tried.
                }
            }
        }

        /// <summary>
        /// p is a zero-based index into the country list, unlike the one-based hot-link getters.
        /// </summary>
        public static SlateBingObject GetBingObject(int p)
        {
            return bingObjects[p];
        }
        
        internal static string RetrieveWebPageAsString(string query)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(query);
           
            // Uses the system proxy with the current user's default credentials.
            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse response = null;

            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception)
            {
                // Any request failure, including HTTP error statuses that GetResponse throws, is
                // replaced by this message, and the original exception is dropped.
                throw new ApplicationException("Internet Access is not available or your computer is behind a firewall!");
            }

            using (StreamReader stream = new StreamReader(response.GetResponseStream()))
            {
                return stream.ReadToEnd();
            }
        }
        internal static Bitmap RetriveBitmapAtLocation(string query)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(query);

            request.Proxy = WebRequest.GetSystemWebProxy();
            request.Proxy.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse response = null;

            try
            {
                response = (HttpWebResponse)request.GetResponse();
            }
            catch (Exception)
            {
                throw new ApplicationException("Internet Access is not available or your computer is behind a firewall!");
            }
            
            // GDI+ decodes the image directly from the response stream.
            return new Bitmap(response.GetResponseStream());
        }
        public static void StopGettingBingImages()
        {
            stopRequested = true;
        }

        public static int BingImagesCount
        {
            get { return SlateBingHelper.bingObjects.Count; }
        }

        public delegate void BingObjectFoundDelegate(SlateBingObject bo);
        
    }
}
