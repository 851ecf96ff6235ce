using System.IO;
using System.IO.Compression;

namespace Quarevel.SELLARIO.v5.Infrastructure
{
    /// <summary>
    /// Zip archive helper of the firmware update.
    /// </summary>
    public static class SELLARIO5Zipper
    {
        /// <summary>
        /// Extracts the archive into targetPath, keeping its folders. Files left there by an
        /// earlier extraction are removed first, since extraction does not overwrite.
        /// </summary>
        public static void ExtractZipFile(string zipFileName, string targetPath)
        {
            if (Directory.Exists(targetPath))
            {
                Directory.Delete(targetPath, true);
            }
            ZipFile.ExtractToDirectory(zipFileName, targetPath);
        }
    }
}
