/*
 * Finds a MIME type in two ways: by file extension, looking first in MimeTypeTable and then in the
 * registry's "Content Type" value under HKEY_CLASSES_ROOT, or by content, passing the first bytes
 * of a buffer to urlmon's FindMimeFromData. The extension lookups are extension methods on string
 * and FileInfo. Both the registry and urlmon make this Windows-specific.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime;
using Microsoft.Win32;
using System.IO;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public static class SELLARIOMimeTypeHelper
    {

        [DllImport(@"urlmon.dll", CharSet = CharSet.Auto)]
        private extern static uint FindMimeFromData(uint pBC,
                [MarshalAs(UnmanagedType.LPStr)] string pwzUrl,
                [MarshalAs(UnmanagedType.LPArray)] byte[] pBuffer,
                uint cbSize,
                [MarshalAs(UnmanagedType.LPStr)] string pwzMimeProposed,
                uint dwMimeFlags,
                out IntPtr ppwzMimeOut,
                uint dwReserverd
            );

        /// <summary>
        /// The buffer we will use to determine the MIME Type
        /// </summary>
        public static int MimeSampleSize = 256;

        /// <summary>
        /// The default MIME Type that is returned if we are unable to determine the type properly
        /// </summary>
        public static string DefaultMimeType = "application/octet-stream";

        /// <summary>
        /// Lookup a MIME Type from a FileName
        /// </summary>
        public static string GetMimeType(this string fileName)
        {
            string mime = null;
            // The extension is lowercased and keeps its dot, so "Photo.JPG" gives ".jpg". A null
            // from the table falls back to the registry, and null is returned when neither source
            // has an entry.
            string ext = System.IO.Path.GetExtension(fileName).ToLower();
            mime = MimeTypeTable.MimeTypes.Value[ext];

            if (mime != null)
                return mime;

            using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext))
                if (rk != null && rk.GetValue("Content Type") != null)
                    return rk.GetValue("Content Type").ToString();
                else
                    return null;
        }

        public static string GetMimeType(this FileInfo fi)
        {
            string mime = null;
            // Same lookup as the string overload, applied to the file's full path.
            string ext = System.IO.Path.GetExtension(fi.FullName).ToLower();
            mime = MimeTypeTable.MimeTypes.Value[ext];

            if (mime != null)
                return mime;

            using (RegistryKey rk = Registry.ClassesRoot.OpenSubKey(ext))
                if (rk != null && rk.GetValue("Content Type") != null)
                    return rk.GetValue("Content Type").ToString();
                else
                    return null;
        }

        /// <summary>
        /// Determine the MIME Type from a Buffer
        /// </summary>
        public static string GetMimeFromBytes(byte[] data)
        {
            try
            {
                IntPtr mimetype;
                // Only the first min(MimeSampleSize, length) bytes are examined: a 100-byte buffer
                // passes 100, and a 10,000-byte buffer passes 256. The returned pointer is read as
                // a Unicode string and released with FreeCoTaskMem. Any exception, including a
                // null data array, yields DefaultMimeType.
                FindMimeFromData(0, null, data, (uint)Math.Min(MimeSampleSize, data.Length), null, 0, out mimetype, 0);
                System.IntPtr mimeTypePtr = mimetype;
                string mime = Marshal.PtrToStringUni(mimeTypePtr);
                Marshal.FreeCoTaskMem(mimeTypePtr);

                return (mime != null) ? mime : DefaultMimeType;
            }
            catch
            {
                return DefaultMimeType;
            }
        }
    }
}
