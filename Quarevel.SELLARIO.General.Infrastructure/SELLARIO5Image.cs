/*
 * Loads WPF images from disk and writes byte arrays to files. GetWallpaper collects image files
 * from the direct subfolders of DirectoryPath, picks one at random and wraps it in a stretched
 * Image control. GetImage and GetBitmapImage load a single given path the same way. Load errors
 * are swallowed, so callers get an Image without a Source rather than an exception. The two save
 * methods create or overwrite a file named by simple concatenation of name and extension.
 */
using Google.API.Search;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Quarevel.SELLARIO.General.Infrastructure
{
   
 public static class SELLARIO5Image
    {
      /// <summary>
      /// Public and mutable, so callers can point the scan elsewhere; only its subfolders are
      /// searched, not files lying directly in it.
      /// </summary>
      public static string DirectoryPath = @"C:\Windows\Web\Wallpaper";
        public static Image GetWallpaper()
        {
            List<string> ImagesPaths = new List<string>();
          

            if (Directory.Exists(DirectoryPath))
            {
                DirectoryInfo dirInfo = new DirectoryInfo(DirectoryPath);
                if (dirInfo != null)
                {
                    foreach (DirectoryInfo folderInfo in dirInfo.GetDirectories())
                    {
                        foreach (FileInfo fileInfo in folderInfo.GetFiles())
                        {
                            // Matching is case-sensitive and needs no dot, so "a.JPG" is skipped
                            // while any name ending in "png" is taken.
                            if (fileInfo.FullName.EndsWith("jpg") || fileInfo.FullName.EndsWith("bmp") || fileInfo.FullName.EndsWith("gif") || fileInfo.FullName.EndsWith("png") || fileInfo.FullName.EndsWith("jpeg"))
                            {
                                ImagesPaths.Add(fileInfo.FullName);
                            }
                        }
                    }
                }
            }
            Image img = new Image();
            // With no matching files, the returned Image keeps a null Source.
            if (ImagesPaths.Count >= 1)
            {
                try
                {



                    Random ran = new Random();
                    // Next(n) yields 0 to n-1, so with three paths pos is 0, 1 or 2.
                    int pos = ran.Next(ImagesPaths.Count);
                    img.Stretch = Stretch.Fill;
                    BitmapImage Myimage = new BitmapImage();
                    Myimage.BeginInit();
                    Myimage.UriSource = new Uri(ImagesPaths[pos].ToString(), UriKind.RelativeOrAbsolute);
                    Myimage.EndInit();
                    img.Source = Myimage;
                }
                catch
                {
                }
               
            }
            return img;
        }
        public static Image GetImage(string Path)
        {
            Image img = new Image();
            try
            {
                img.Stretch = Stretch.Fill;
                BitmapImage Myimage = new BitmapImage();
                Myimage.BeginInit();
                Myimage.UriSource = new Uri(Path, UriKind.RelativeOrAbsolute);
                Myimage.EndInit();
                img.Source = Myimage;
            }
            catch
            { }
            return img;
        }
        public static BitmapImage GetBitmapImage(string Path)
        {

            BitmapImage img = new BitmapImage();
            try
            {

                img.BeginInit();
                img.UriSource = new Uri(Path, UriKind.RelativeOrAbsolute);
                img.EndInit();
            }
            catch
            {
            }
            return img;
        }
       
        public static void SaveFileToHD(string fileName, string fileExtension, byte[] fileByteArray)
        {
            // The extension is appended as given, so it must carry its dot, as in "photo" +
            // ".png"; an existing file is overwritten.
            FileStream fileStream = File.Create(fileName + fileExtension);

            fileStream.Write(fileByteArray, 0, fileByteArray.Length);
            fileStream.Close();
            fileStream.Dispose();
        }
        public static void SaveFileToImagesPath(string fileName, string fileExtension, byte[] fileByteArray)
        {
            // The folder is relative to the process's current working directory, not to
            // DirectoryPath.
            if (!Directory.Exists("Images"))
            {
                Directory.CreateDirectory("Images");
            }
            FileStream fileStream = File.Create(@"Images\" + fileName + fileExtension);

            fileStream.Write(fileByteArray, 0, fileByteArray.Length);
            fileStream.Close();
            fileStream.Dispose();
        }
 
    }

}
