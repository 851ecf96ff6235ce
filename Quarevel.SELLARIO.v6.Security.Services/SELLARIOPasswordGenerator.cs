using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// The form in which user passwords are stored in tblUser.Password. Log-on hashes the typed
    /// password the same way and compares the two strings, so the hash must not depend on anything
    /// but the password.
    /// </summary>
    public static class SELLARIOPasswordGenerator
    {
        /// <summary>
        /// SHA-256 of the password as 64 upper-case hex digits.
        /// </summary>
        public static string HashPassword(string password)
        {
            return new SELLARIOSecureHashing(SELLARIOHashType.SHA2).Hash(password);
        }
    }
}
