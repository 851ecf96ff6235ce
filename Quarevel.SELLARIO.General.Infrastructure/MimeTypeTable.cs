/*
 * Builds a lookup from file extension to MIME type once, on first use, from a flat array of pairs.
 */
using System;
using System.Collections.Specialized;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// The MIME types of the common file extensions (with the leading dot, lower case) that
    /// SELLARIOMimeTypeHelper looks up first; an unknown extension gives null.
    /// </summary>
    public static class MimeTypeTable
    {
        /// <summary>
        /// A Lazy created with a factory defaults to thread-safe creation, so concurrent first
        /// reads of Value build the table only once.
        /// </summary>
        public static readonly Lazy<StringDictionary> MimeTypes = new Lazy<StringDictionary>(Create);

        private static StringDictionary Create()
        {
            // StringDictionary stores keys in lower case and lowers lookup keys too, so ".PDF"
            // finds the ".pdf" entry.
            StringDictionary table = new StringDictionary();
            // Entries alternate extension and type, so each even index is a key and the odd index
            // after it is its value.
            string[] pairs =
            {
                ".txt", "text/plain", ".htm", "text/html", ".html", "text/html", ".css", "text/css", ".csv", "text/csv",
                ".xml", "text/xml", ".rtf", "application/rtf", ".pdf", "application/pdf", ".zip", "application/zip",
                ".js", "application/javascript", ".json", "application/json", ".exe", "application/octet-stream",
                ".dll", "application/octet-stream", ".doc", "application/msword", ".dot", "application/msword",
                ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document",
                ".xls", "application/vnd.ms-excel",
                ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet",
                ".ppt", "application/vnd.ms-powerpoint",
                ".pptx", "application/vnd.openxmlformats-officedocument.presentationml.presentation",
                ".msg", "application/vnd.ms-outlook", ".xaml", "application/xaml+xml",
                ".jpg", "image/jpeg", ".jpeg", "image/jpeg", ".png", "image/png", ".gif", "image/gif",
                ".bmp", "image/bmp", ".tif", "image/tiff", ".tiff", "image/tiff", ".ico", "image/x-icon",
                ".svg", "image/svg+xml", ".mp3", "audio/mpeg", ".wav", "audio/wav", ".wma", "audio/x-ms-wma",
                ".mp4", "video/mp4", ".avi", "video/x-msvideo", ".wmv", "video/x-ms-wmv", ".mpg", "video/mpeg"
            };
            // Stepping by 2 reads one pair per pass; for example, i = 2 stores ".htm" →
            // "text/html".
            for (int i = 0; i < pairs.Length; i += 2)
            {
                // The indexer overwrites an existing key instead of throwing, as Add would.
                table[pairs[i]] = pairs[i + 1];
            }
            return table;
        }
    }
}
