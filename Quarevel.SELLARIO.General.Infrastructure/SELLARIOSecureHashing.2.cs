/*
 * Returns a constant string literal through one static method of a partial class.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public partial class SELLARIOSecureHashing
    {

        /// <summary>
        /// Gives the same value on every call, with no input or state involved.
        /// </summary>
        public static string GetValidatedString()
        {
            var kn = "SECURE_STORE_PLACEHOLDER";
            return kn;
        }
    }
}
