using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Image control of the series; LoadImageAsBitmap turns stored image bytes into an image source.
    /// </summary>
    public class SeriesImageBase : Image
    {
        /// <summary>
        /// Decodes the bytes at once (OnLoad), so the stream can be closed and the bitmap frozen
        /// for use on any thread.
        /// </summary>
        public static BitmapImage LoadImageAsBitmap(byte[] imageData)
        {
            BitmapImage image = new BitmapImage();
            using (MemoryStream stream = new MemoryStream(imageData))
            {
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
            image.Freeze();
            return image;
        }
    }
}
