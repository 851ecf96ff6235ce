using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// DES encryption of whole files (the start-up configuration and the account files). The
    /// target file is overwritten. Both methods return false instead of throwing when the source
    /// cannot be read or, on decryption, is not data encrypted with this key. The key is this
    /// project's own, so files encrypted with another key are normally refused too (bad padding).
    /// </summary>
    public static class SELLARIOFileCryptography
    {
        private static readonly byte[] Key = Encoding.ASCII.GetBytes("Qv6Files");
        private static readonly byte[] IV = Encoding.ASCII.GetBytes("Qv6FileV");

        public static bool EncrypeFileDES(string sourceFile, string targetFile)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                return Transform(sourceFile, targetFile, des.CreateEncryptor(Key, IV));
            }
        }

        public static bool DecryptFileDES(string sourceFile, string targetFile)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                return Transform(sourceFile, targetFile, des.CreateDecryptor(Key, IV));
            }
        }

        /// <summary>
        /// The whole result is built in memory first, so a failed decryption leaves no partial
        /// target file behind.
        /// </summary>
        private static bool Transform(string sourceFile, string targetFile, ICryptoTransform transform)
        {
            try
            {
                byte[] data = File.ReadAllBytes(sourceFile);
                File.WriteAllBytes(targetFile, transform.TransformFinalBlock(data, 0, data.Length));
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (CryptographicException)
            {
                return false;
            }
            catch (ArgumentException)
            {
                // Mono reports data that is not a whole number of DES blocks this way.
                return false;
            }
            finally
            {
                transform.Dispose();
            }
        }
    }
}
