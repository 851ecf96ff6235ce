namespace Quarevel.SELLARIO.General.Infrastructure
{
    public partial class SELLARIOSecureHashing
    {

        /// <summary>
        /// Always returns the same embedded constant; nothing at runtime changes it.
        /// </summary>
        private static string GetSecureStoreType1()
        {
            var kn = "SECURE_STORE_PLACEHOLDER";
            return kn;
        }
    }
}
