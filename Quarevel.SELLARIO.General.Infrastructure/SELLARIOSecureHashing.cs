/*
 * Computes uppercase hexadecimal digests of strings with a hash algorithm chosen per instance, and
 * chains three of them into one password digest. Hash encodes the text with Encoding.Default, runs
 * the selected algorithm once over all the bytes, writes each digest byte as two hex digits and
 * checks the string length against the algorithm's expected size. ValidatePasswordType1 feeds each
 * hex result into the next instance's Hash, so the final string depends on the order SHA-1, then
 * SHA-384, then SHA-512.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public partial class SELLARIOSecureHashing
    {
        /// <summary>
        /// Selects the algorithm Hash uses; it is public and mutable, so changing it between calls
        /// changes later results.
        /// </summary>
        public SELLARIOHashType InternalHashType;

        public SELLARIOSecureHashing(SELLARIOHashType type)
        {
            InternalHashType = type;
        }

        /// <summary>
        /// If InternalHashType matches none of the cases, the result stays empty and the expected
        /// length stays zero, so an empty string is returned without an exception.
        /// </summary>
        public string Hash(string text)
        {
            var myLength = 0;
            var cReturn = "";

            switch (InternalHashType)
            {
                case SELLARIOHashType.MD5:
                    myLength = 32;
                    var toHashComputeMD5 = System.Text.Encoding.Default.GetBytes(text);
                    var myCryptoMD5 = new MD5CryptoServiceProvider();
                    // TransformFinalBlock processes the whole input in one call, after which the
                    // Hash property holds the finished digest that the loop reads.
                    var myHashMD5 = myCryptoMD5.TransformFinalBlock(toHashComputeMD5, 0, toHashComputeMD5.Length);
                    foreach (var number in myCryptoMD5.Hash)
                    {
                        // Each byte becomes exactly two digits: 10 gives "a", which is upper-cased
                        // to "A" and padded to "0A".
                        cReturn = cReturn + Convert.ToString(number, 16).ToUpper().PadLeft(2, '0');
                    }

                    myCryptoMD5.Clear();
                    break;
                case SELLARIOHashType.SHA1:
                    myLength = 40;
                    var toHashComputeSHA1 = System.Text.Encoding.Default.GetBytes(text);
                    var myCryptoSHA1 = new SHA1Managed();
                    var myHashSHA1 = myCryptoSHA1.TransformFinalBlock(toHashComputeSHA1, 0, toHashComputeSHA1.Length);
                    foreach (var number in myCryptoSHA1.Hash)
                    {
                        cReturn = cReturn + Convert.ToString(number, 16).ToUpper().PadLeft(2, '0');
                    }

                    myCryptoSHA1.Clear();
                    break;
                case SELLARIOHashType.SHA2:
                    myLength = 64;
                    var toHashComputeSHA2 = System.Text.Encoding.Default.GetBytes(text);
                    var myCryptoSHA2 = new SHA256Managed();
                    var myHashSHA2 = myCryptoSHA2.TransformFinalBlock(toHashComputeSHA2, 0, toHashComputeSHA2.Length);
                    foreach (var number in myCryptoSHA2.Hash)
                    {
                        cReturn = cReturn + Convert.ToString(number, 16).ToUpper().PadLeft(2, '0');
                    }

                    myCryptoSHA2.Clear();
                    break;

                case SELLARIOHashType.SHA3:
                    // The SHA3 value selects SHA-384, whose 48-byte digest gives 96 hex
                    // characters.
                    myLength = 96;
                    var toHashComputeSHA3 = System.Text.Encoding.Default.GetBytes(text);
                    var myCryptoSHA3 = new SHA384Managed();
                    var myHashSHA3 = myCryptoSHA3.TransformFinalBlock(toHashComputeSHA3, 0, toHashComputeSHA3.Length);
                    foreach (var number in myCryptoSHA3.Hash)
                    {
                        cReturn = cReturn + Convert.ToString(number, 16).ToUpper().PadLeft(2, '0');
                    }

                    myCryptoSHA3.Clear();
                    break;
                case SELLARIOHashType.SHA5:
                    myLength = 128;
                    var toHashComputeSHA5 = System.Text.Encoding.Default.GetBytes(text);
                    var myCryptoSHA5 = new SHA512Managed();
                    var myHashSHA5 = myCryptoSHA5.TransformFinalBlock(toHashComputeSHA5, 0, toHashComputeSHA5.Length);
                    foreach (var number in myCryptoSHA5.Hash)
                    {
                        cReturn = cReturn + Convert.ToString(number, 16).ToUpper().PadLeft(2, '0');
                    }

                    myCryptoSHA5.Clear();
                    break;
            }
            // Checks the two-digits-per-byte rule: the 16-byte MD5 digest gives 32 characters,
            // SHA-1's 20 bytes give 40, SHA-256's 32 give 64 and SHA-512's 64 give 128.
            if (cReturn.Length != myLength)
                 throw new Exception(string.Format("{0}'s length was {1} instead of {2}",InternalHashType.ToString(),cReturn.Length,myLength));
            return cReturn;
        }
        public static string ValidatePasswordType1(string password)
        {
            var type1 = new SELLARIOSecureHashing(SELLARIOHashType.SHA1);
            var type2 = new SELLARIOSecureHashing(SELLARIOHashType.SHA3);
            var type3 = new SELLARIOSecureHashing(SELLARIOHashType.SHA5);
            // A null password throws here from ToString before any hashing.
            var sha1 = type1.Hash(password.ToString());
            var sha3 = type2.Hash(sha1);
            // The 96-character SHA-384 hex string is the input to SHA-512, so the returned value
            // is always 128 uppercase hex characters.
            var sha5 = type3.Hash(sha3);
            return sha5;
        }
    }
}
