using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public class SELLARIO5BingObject
    {
        private Bitmap _bingImage;
        private string _bingImageURL;
        private string _countryName;
        private string _downloadURL;
        private List<string> _hotDescriptions;
        private List<string> _hotURLs;
        private string _imageName;

        public SELLARIO5BingObject(string countryName, string downloadURL)
        {
            _countryName = countryName;
            _downloadURL = downloadURL;
            _hotURLs = new List<string>();
            _hotDescriptions = new List<string>();
        }

        /// <summary>
        /// Shares its backing field with Image, so setting either property changes both.
        /// </summary>
        public Bitmap BingImage
        {
            get { return _bingImage; }
            set { _bingImage = value; }
        }

        internal Bitmap DownloadImage()
        {
            Bitmap imgTemp = SELLARIO5BingHelper.RetriveBitmapAtLocation(this._bingImageURL);
            _bingImage = imgTemp;

            return imgTemp;
        }

        /// <summary>
        /// Retrieve the Bing Image
        /// </summary>
        internal void GetBingImageFileAndHotHits()
        {
            string strHtmlPage = SELLARIO5BingHelper.RetrieveWebPageAsString(_downloadURL);
            string strFindThis;
            int i1, i2;
            string strSub;

            //Get image url
            strFindThis = "g_img={url:'";
            // i1 lands just past the marker and i2 on the next single quote, so the text between
            // them is the quoted path. Backslashes are stripped from it before it is appended to
            // the base address.
            i1 = strHtmlPage.IndexOf(strFindThis) + strFindThis.Length;
            i2 = strHtmlPage.IndexOf('\'', i1);
            strSub = strHtmlPage.Substring(i1, i2 - i1).Replace(@"\", "");
            _bingImageURL = SELLARIO5BingHelper.bing + strSub;

            //Find copyright information
            strFindThis = "&copy;</div><span>";
            i1 = strHtmlPage.IndexOf(strFindThis) + strFindThis.Length;
            i2 = strHtmlPage.IndexOf("</span>", i1);
            // The caption runs from just past the marker up to the next closing span tag.
            _imageName = strHtmlPage.Substring(i1, i2 - i1);

            // Only the hot section is guarded. A page without hot entries leaves the lists partly
            // or wholly empty, while a missing image or caption marker throws out to the caller.
            try
            {
                //Get Hots
                strFindThis = "g_hot=";
                i1 = strHtmlPage.IndexOf(strFindThis) + strFindThis.Length;
                i2 = strHtmlPage.IndexOf("}};;", i1);
                strSub = strHtmlPage.Substring(i1, i2 - i1);
                string[] delimiter = { "}" };
                // Splitting on the closing brace gives one chunk per entry. Each chunk loses a
                // 7-character prefix and its last character, then its first ",1:" is removed and
                // all single quotes are stripped.
                foreach (string strHot in strSub.Split(delimiter, StringSplitOptions.RemoveEmptyEntries))
                {
                    string newStr = strHot.Substring(7, strHot.Length - 7 - 1);
                    int i3 = newStr.IndexOf(",1:");
                    newStr = newStr.Remove(i3, 3);
                    newStr = newStr.Replace("'", "");
                    _hotDescriptions.Add(newStr);
                }

                string anchor = "<a href=\"";

                // Looks for four numbered link markers. Each URL runs from just after the nearest
                // preceding anchor opening up to and including its marker.
                for (int i = 1; i < 5; i++)
                {
                    string txt = ";form=hphot" + i;
                    i2 = strHtmlPage.IndexOf(txt) + txt.Length;
                    i1 = strHtmlPage.LastIndexOf(anchor, i2) + anchor.Length;
                    _hotURLs.Add(strHtmlPage.Substring(i1, i2 - i1));
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                //maybe that page doesn't have some hots
            }
            
        }

        internal string GetHotLinkDescription(int p)
        {
            // p is one-based: p = 1 reads element 0, and a p above the count returns null instead
            // of throwing.
            if (_hotDescriptions.Count < p)
                return null;
            return _hotDescriptions[p - 1];
        }

        internal string GetHotLinkURL(int p)
        {
            if (_hotURLs.Count < p)
                return null;
            return _hotURLs[p - 1];
        }


        public string CountryCode
        {
            // Returns the last two characters of the download URL in upper case, so one ending in
            // "cc=de" gives "DE".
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

        public static ImageBrush GetBingImage()
        {
            SELLARIO5BingObject bo = new SELLARIO5BingObject("Germany (Deutschland)", "http://www.bing.com/?cc=de");
            bo.GetBingImageFileAndHotHits();
            bo.DownloadImage();
            
            // The bitmap is saved to a file whose relative name is resolved against the current
            // directory, and an older copy is deleted first. BitmapImage then loads the file
            // through an absolute URI.
            if (File.Exists("bit.hpc"))
                File.Delete("bit.hpc");

            Bitmap bi = bo.BingImage;
            bi.Save("bit.hpc");

            return new ImageBrush(new BitmapImage(new Uri(Path.GetFullPath("bit.hpc"), UriKind.Absolute)));
        }
 
    }
}
