/*
 * Reports primary-screen and work-area sizes, supplies fixed widescreen sizes, and tests whether a
 * URL, a file path or a file name points to an image. The extension methods move and resize a
 * window through animation helpers. `MaximizeWindow` starts an animation to full-screen size and
 * hooks `SizeChanged`, so the window switches to the maximized state once it gets near that size
 * and then unhooks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Windows;
using dF = System.Drawing;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class ResolutionHelper
    {
        /// <summary>
        /// `WorkArea` covers the primary screen minus the taskbar area, in WPF device-independent
        /// units.
        /// </summary>
        public static double GetWorkAreaWidth()
        {
            return SystemParameters.WorkArea.Width;
        }
        public static double GetWorkAreaHeight()
        {
            return SystemParameters.WorkArea.Height;
        }
        /// <summary>
        /// The full primary screen size, including any taskbar area.
        /// </summary>
        public static double GetScreenWidth()
        {
            return SystemParameters.PrimaryScreenWidth;
        }
        public static double GetScreenHeight()
        {
            return SystemParameters.PrimaryScreenHeight;
        }

        //Wide Extended Graphics Array WXGA
        public static Size Get_WXGA()
        {
            return new Size() { Width = 1280, Height = 800};
        }
        public static Size Get_WXGA_PLUS()
        {
            return new Size() { Width = 1440, Height = 900 };
        }
        public static Size Get_WSXGA()
        {
            return new Size() { Width = 1600, Height = 900 };
        }
        public static Size Get_WSXGA_PLUS()
        {
            return new Size() { Width = 1680, Height = 1050 };
        }
        public static Size Get_WUSXGA()
        {
            return new Size() { Width = 1920, Height = 1080 };
        }
        public static Size Get_WUXGA()
        {
            return new Size() { Width = 1920, Height = 1200 };
        }
        /// <summary>
        /// Downloads the resource and tries to decode it as a bitmap. Any exception, whether a
        /// network error, a missing resource or an undecodable format, yields false.
        /// </summary>
        public static bool ValidateAsImage(Uri url)
        {

            using(WebClient wc = new WebClient())
            {
                Stream s = null;
                dF.Bitmap bm = null;
                try
                {
                                        
                    s = wc.OpenRead(url);                    
                    // The `Bitmap` constructor throws for data it cannot decode, so getting past
                    // this line is the actual image test.
                    bm = new dF.Bitmap(s);
                    if (null != bm)
                    {
                        return true;
                    }
                }
                catch (FileNotFoundException)
                {
                    return false;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    // This runs on both the success and failure returns, so the bitmap and the
                    // response stream are released before the result is handed back.
                    if (null != bm)
                    {
                        bm.Dispose();
                    }
                    if (null != s)
                    {
                        s.Flush();
                        s.Close();
                    }
                    wc.Dispose();
                }

            }
            return false;
        }
        /// <summary>
        /// The same test for a local path, using embedded colour management. A missing file, an
        /// unreadable format or a metafile that fails the cast to `Bitmap` all end in a caught
        /// exception and false.
        /// </summary>
        public static bool ValidateAsImage(string file)
        {
            dF.Bitmap bm = null;
            try
            {
                bm = (dF.Bitmap)dF.Bitmap.FromFile(file, true);
                if (null != bm)
                {
                    return true;
                }
            }
            catch (FileNotFoundException )
            {
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                if (null != bm)
                {
                    bm.Dispose();
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the expected leading bytes for the file's extension from the table and compares
        /// them with a buffer of the same length. A null file takes the "not image" branch.
        /// </summary>
        public static void ValidateImage(FileInfo file)
        {
            Dictionary<string, byte[]> dic = new Dictionary<string, byte[]>() 
            { 
                {"JPG", new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }}, 
                {"JPEG", new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }}, 
                {"PNG",  new byte[] { 0x89, 0x50, 0x4E, 0x47 }}, 
                {"TIF", new byte[] { 0x49, 0x49, 0x2A, 0x00 }}, 
                {"TIFF", new byte[] { 0x49, 0x49, 0x2A, 0x00 }}, 
                {"GIF", new byte[] { 0x47, 0x49, 0x46, 0x38 }}, 
                {"BMP", new byte[] { 0x42, 0x4D }}, 
                {"ICO", new byte[] { 0x00, 0x00, 0x01, 0x00}}
            } ;

            if (null != file)
            {
                // The extension is the text after the last dot, upper-cased: "C:\img\a.b.png"
                // gives "PNG". If there is no dot, `LastIndexOf` returns -1, so the whole path is
                // used as the key.
                string suffix = file.FullName.Substring(file.FullName.LastIndexOf('.') + 1).ToUpper();
                // An extension not in the table, or a path with no dot, throws
                // `KeyNotFoundException` here.
                byte[] imgText = dic[suffix];
                byte[] binaryReader = new byte[imgText.Length];
                if (CompareArray(imgText, binaryReader))
                {
                    // is image
                }
                else
                {
                    // not image
                }
            }
            else
            {
                // not image
            }
        }

        /// <summary>
        /// True only when the lengths match and every index holds the same byte. Two empty arrays
        /// compare equal.
        /// </summary>
        private static bool CompareArray(byte[] a1, byte[] a2)
        {
            if (a1.Length == a2.Length)
            {
                for (int i = 0; i < a1.Length; i++)
                {
                    if (!(a1[i] == a2[i]))
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves the window to the top-left corner and sizes it to the primary screen. It then
        /// subscribes to `SizeChanged`, so the state becomes Maximized once the size is reached.
        /// </summary>
        public static void MaximizeWindow(this Window window)
        {
            window.DoTopAnimation(0);
            window.DoLeftAnimation(0);
            window.DoSizeAnimation(ResolutionHelper.GetScreenWidth(), ResolutionHelper.GetScreenHeight(), 0);
            window.SizeChanged += OnMainWindowSizeChanged;
        }

        private static void OnMainWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            Window window;
            window = sender as Window;
            if (null != window)
            {
                // The 5-unit tolerance absorbs rounding. On a 1920x1080 screen this fires once the
                // width is at least 1915 and the height at least 1075. The handler then
                // unsubscribes, so it acts once per `MaximizeWindow` call.
                if (window.Width >= ResolutionHelper.GetScreenWidth() - 5)
                {
                    if (window.Height >= ResolutionHelper.GetScreenHeight() - 5)
                    {
                        window.WindowState = WindowState.Maximized;
                        window.SizeChanged -= OnMainWindowSizeChanged;
                    }
                }
            }
        }

        /// <summary>
        /// The state is set to Normal before resizing. The window is then sized to the screen minus
        /// 200 on each axis, for example 1920x1080 becomes 1720x880, and placed at top 50, left
        /// 100.
        /// </summary>
        public static void NormalizeWindow(this Window window)
        {
            window.WindowState = WindowState.Normal;
            window.DoSizeAnimation(ResolutionHelper.GetScreenWidth() - 200, ResolutionHelper.GetScreenHeight() - 200, 0);
            window.DoTopAnimation(50);
            window.DoLeftAnimation(100);
        }

        /// <summary>
        /// `doggle` is subtracted from both screen dimensions; a value of 300 on 1920x1080 gives
        /// 1620x780.
        /// </summary>
        public static void NormalizeWindow(this Window window, double doggle)
        {
            window.WindowState = WindowState.Normal;
            window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            window.DoSizeAnimation(ResolutionHelper.GetScreenWidth() - doggle, ResolutionHelper.GetScreenHeight() - doggle, 0);
        }
    }
}
