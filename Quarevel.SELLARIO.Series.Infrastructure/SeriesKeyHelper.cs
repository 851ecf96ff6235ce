/*
 * Makes short store keys from the first segment of a new GUID, which is eight lowercase hex
 * characters. Each key is sorted by a character-weight sum: a sum of 12 or more counts as
 * external, and anything lower counts as internal. Each generator keeps drawing GUIDs until its
 * validator accepts the key.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public static class SeriesKeyHelper
    {
        /// <summary>
        /// Generates an external StoreKey.
        /// </summary>
        /// <returns>The external StoreKey.</returns>
        public static string GenerateExternalKey()
        {
            string key = string.Empty;
            do
            {
                // For example, "c4f18e3b" weighs 3+3+3+3+3+2+2+2 = 21, so it is external.
                // "2d9a6b26" weighs 1+1+1+1+1+2+1+1 = 9, so it is internal.
                key = Guid.NewGuid().ToString().Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            while (!ValidateExternalKey(key));

            if (ValidateExternalKey(key))
                return key;
            else
                return string.Empty;
        }

        /// <summary>
        /// Generates an internal StoreKey.
        /// </summary>
        /// <returns>The internal StoreKey.</returns>
        public static string GenerateInternalKey()
        {
            string key = string.Empty;
            do
            {
                // Every hex character weighs at least 1, so eight characters sum to at least 8. An
                // internal key therefore needs at least five weight-1 characters. Under one GUID
                // in ten passes, so this loop usually repeats several times.
                key = Guid.NewGuid().ToString().Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            while (!ValidateInternalKey(key));

            if (ValidateInternalKey(key))
                return key;
            else
                return string.Empty;
        }

        /// <summary>
        /// Validation of StoreKeys for: MarketPlace
        /// </summary>
        /// <param name="key">The key for validation.</param>
        /// <returns>The result of validation as bool.</returns>
        public static bool ValidateExternalKey(string key)
        {
            int result = 0;
            foreach (char c in key)
            {
                result = result + GetValue(c);
            }
            if (result >= 12)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Validation of StoreKeys for: Series
        /// </summary>
        /// <param name="key">The key for validation.</param>
        /// <returns>The result of validation as bool.</returns>
        private static bool ValidateInternalKey(string key)
        {
            int result = 0;
            foreach (char c in key)
            {
                result = result + GetValue(c);
            }
            if (result < 12)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps each lowercase letter and digit to a weight of 1, 2 or 3; every other character
        /// gets 99.
        /// </summary>
        private static int GetValue(char character)
        {
            switch (character)
            {
                case 'a': return 1;
                case 'b': return 2;
                case 'c': return 3;
                case 'd': return 1;
                case 'e': return 2;
                case 'f': return 3;
                case 'g': return 1;
                case 'h': return 2;
                case 'i': return 3;
                case 'j': return 1;
                case 'k': return 2;
                case 'l': return 3;
                case 'm': return 1;
                case 'n': return 2;
                case 'o': return 3;
                case 'p': return 1;
                case 'q': return 2;
                case 'r': return 3;
                case 's': return 1;
                case 't': return 2;
                case 'u': return 3;
                case 'v': return 1;
                case 'w': return 2;
                case 'x': return 3;
                case 'y': return 1;
                case 'z': return 2;
                case '1': return 3;
                case '2': return 1;
                case '3': return 2;
                case '4': return 3;
                case '5': return 2;
                case '6': return 1;
                case '7': return 2;
                case '8': return 3;
                case '9': return 1;
                case '0': return 2;
                default: return 99;
            }
        }
    }
}
