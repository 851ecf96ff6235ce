using System.IO;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Image that shows the picture file named by FullFileName once LoadImage is called.
    /// </summary>
    public class SELLARIOImage : Image
    {
        private string _fullFileName;

        /// <summary>
        /// Path of the picture; a relative path is taken from the program folder.
        /// </summary>
        public string FullFileName
        {
            get { return _fullFileName; }
            set { _fullFileName = value; }
        }

        /// <summary>
        /// Shows the picture of FullFileName. When the file does not exist the image is left empty.
        /// </summary>
        public void LoadImage()
        {
            string path = FullFileName;
            if (!string.IsNullOrEmpty(path) && !Path.IsPathRooted(path))
            {
                path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, path);
            }

            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                Source = null;
                return;
            }

            Source = SELLARIO5Image.GetBitmapImage(path);
        }
    }
}
