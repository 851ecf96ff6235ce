/*
 * Holds one country's Bing homepage data: the page URL given at construction, then the image URL,
 * caption, hot-spot descriptions and hot-spot links that GetBingImageFileAndHotHits parses from
 * the page, and finally the bitmap that DownloadImage fetches from the parsed URL. Parsing
 * searches for fixed text markers, and when a marker is missing, the fields after that point stay
 * unset. Call GetBingImageFileAndHotHits before DownloadImage. The two static helpers build a
 * throwaway object for the German page: one caches the image in a date-named file and wraps it in
 * a WPF ImageBrush, and the other returns only the image URL.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace Quarevel.SELLARIO.Series.Profile
{
    public class SlateBingObject
    {
        Bitmap _bingImage;
        string _bingImageURL;
        string _countryName;
        string _downloadURL;
        /// <summary>
        /// Filled by parsing and read through the one-based GetHotLinkDescription; _hotURLs below
        /// works the same way with GetHotLinkURL.
        /// </summary>
        List<string> _hotDescriptions;
        List<string> _hotURLs;
        string _imageName;

        public Bitmap BingImage
        {
            get { return _bingImage; }
            set { _bingImage = value; }
        }

        public SlateBingObject(string countryName, string downloadURL)
        {
            _countryName = countryName;
            _downloadURL = downloadURL;
            _hotURLs = new List<string>();
            _hotDescriptions = new List<string>();
        }

        internal Bitmap DownloadImage()
        {
            // Reads _bingImageURL, so the page must already have been parsed.
            return _bingImage = SlateBingHelper.RetriveBitmapAtLocation(_bingImageURL);
        }

        internal void GetBingImageFileAndHotHits()
        {
            string htmlsource = SlateBingHelper.RetrieveWebPageAsString(_downloadURL);
            // The image path is the text after this marker up to the next single quote.
            string whatWEAreLookingForString1 = "g_img=" + "{url:'";
            // If the marker is missing, IndexOf returns -1 and parsing stops with the image URL
            // left unset.
            int whereBingImageItActuallyIs = htmlsource.IndexOf(whatWEAreLookingForString1);
            if (whereBingImageItActuallyIs < 0)
                return;
            whereBingImageItActuallyIs += whatWEAreLookingForString1.Length;
            int whereBingImageItActuallyIsEnds = htmlsource.IndexOf('\'', whereBingImageItActuallyIs);
            if (whereBingImageItActuallyIsEnds < 0)
                return;
            // Removing backslashes undoes JavaScript escaping, so "\/az\/x.jpg" becomes
            // "/az/x.jpg".
            string tempBingImageURL = htmlsource.Substring(whereBingImageItActuallyIs, whereBingImageItActuallyIsEnds - whereBingImageItActuallyIs).Replace("\\", "");
            _bingImageURL = SlateBingHelper.bing + tempBingImageURL;
            
            // The caption is the text between this marker and the next </span>.
            string whatWEAreLookingForString2 = "&copy;</div><span>";
            whereBingImageItActuallyIs = htmlsource.IndexOf(whatWEAreLookingForString2);
            if (whereBingImageItActuallyIs < 0)
                return;
            whereBingImageItActuallyIs += whatWEAreLookingForString2.Length;
            whereBingImageItActuallyIsEnds = htmlsource.IndexOf("</span>", whereBingImageItActuallyIs);
            if (whereBingImageItActuallyIsEnds < 0)
                return;
            _imageName = htmlsource.Substring(whereBingImageItActuallyIs, whereBingImageItActuallyIsEnds - whereBingImageItActuallyIs);
            // From here on, markers are not checked for -1. An ArgumentOutOfRangeException from
            // Substring or Remove ends parsing and keeps any entries already added.
            try
            {
                string whatWEAreLookingForString3 = "g_hot=";
                whereBingImageItActuallyIs = htmlsource.IndexOf(whatWEAreLookingForString3) + whatWEAreLookingForString3.Length;
                whereBingImageItActuallyIsEnds = htmlsource.IndexOf("}};;", whereBingImageItActuallyIs);
                string finalHotInformation = htmlsource.Substring(whereBingImageItActuallyIs, whereBingImageItActuallyIsEnds - whereBingImageItActuallyIs);
                string[] stringSeparators = new string[] { "}" };
                // Each piece between closing braces is one hot-spot record.
                string[] result = finalHotInformation.Split(stringSeparators, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < result.Length; i++)
                {
                    string str = result[i];
                    // Drops the first 7 characters and the last one, so a 20-character piece keeps
                    // characters 7 through 18. The first ",1:" is then removed along with all
                    // single quotes, and if ",1:" is absent, Remove throws and the catch below
                    // ends parsing.
                    string restrictedURL = str.Substring(7, str.Length - 8);
                    int orderIndex = restrictedURL.IndexOf(",1:");
                    restrictedURL = restrictedURL.Remove(orderIndex, 3).Replace("'", "");
                    _hotDescriptions.Add(restrictedURL);
                }
                string whatWEAreLookingForString4 = "<a href=\"";
                        // Collects up to four links, for hotnum 1 to 4. Each link is the text from
                        // the last <a href=" before ";form=hphotN" through the end of that suffix.
                        for (int hotnum = 1; hotnum < 5; hotnum++)
                {
                    string whatWEAreLookingForString5 = ";form=hphot" + hotnum;
                    whereBingImageItActuallyIsEnds = htmlsource.IndexOf(whatWEAreLookingForString5) + whatWEAreLookingForString5.Length;
                    whereBingImageItActuallyIs = htmlsource.LastIndexOf(whatWEAreLookingForString4, whereBingImageItActuallyIsEnds) + whatWEAreLookingForString4.Length;
                    _hotURLs.Add(htmlsource.Substring(whereBingImageItActuallyIs, whereBingImageItActuallyIsEnds - whereBingImageItActuallyIs));
                }
            }
            catch (ArgumentOutOfRangeException)
            { }
        }

        internal string GetHotLinkDescription(int p)
        {
            // p is one-based, so p=1 returns the first entry; any p above the count returns null.
            if (_hotDescriptions.Count < p)
                return null;
            else
                return _hotDescriptions[p - 1];
        }

        internal string GetHotLinkURL(int p)
        {
            if (_hotURLs.Count < p)
                return null;
            else
                return _hotURLs[p - 1];
        }

        public string CountryCode
        {
            get { return _downloadURL.Substring(_downloadURL.Length - 2, 2).ToUpper(); }
        }
        public string CountryName
        {
            get { return _countryName; }
        }
        public string DownloadURL
        {
            get { return _downloadURL; }
        }
        /// <summary>
        /// Same field as BingImage.
        /// </summary>
        public Bitmap Image
        {
            get { return _bingImage; }
            set { _bingImage = value; }
        }
        public string ImageName
        {
            get { return _imageName; }
            set { _imageName = value; }
        }
        public string ImageURL
        {
            get { return _bingImageURL; }
            set { _bingImageURL = value; }
        }
        public static System.Windows.Media.ImageBrush GetBingImage()
        {
            SlateBingObject bo = new SlateBingObject("Germany (Deutschland)", "http://www.bing.com/?cc=de");
            string fileName;


            // ToShortDateString follows the current culture, and only '.' and '/' are stripped.
            // The page is fetched only when today's file is missing in the working directory.
            fileName = DateTime.Now.Date.ToShortDateString().Replace(".", string.Empty).Replace("/", string.Empty);
            if (!File.Exists(fileName + "_bing.hpc"))
            {
                bo.GetBingImageFileAndHotHits();
                bo.DownloadImage();
            }
            // Save errors are swallowed, and the brush is still built from the file path whether
            // or not the file exists.
            try
            {
                if (!File.Exists(fileName + "_bing.hpc"))
                {
                    var ourBitmap = bo.BingImage;
                    ourBitmap.Save(fileName + "_bing.hpc");
                    ourBitmap.Dispose();
                }
            }
            catch { }
            return new System.Windows.Media.ImageBrush(
                
                 new System.Windows.Media.Imaging.BitmapImage( new Uri(Path.GetFullPath(fileName + "_bing.hpc"), UriKind.RelativeOrAbsolute)) );
        }

        /// <summary>
        /// Parses the page without downloading; returns null if the image marker is missing.
        /// </summary>
        public static string GetBingImageUrl()
        {
            SlateBingObject bo = new SlateBingObject("Germany (Deutschland)", "http://www.bing.com/?cc=de");
            bo.GetBingImageFileAndHotHits();

            return bo._bingImageURL;
        }
    }
}
