namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// The hash algorithms of SELLARIOSecureHashing: SHA2 is SHA-256, SHA3 is SHA-384, SHA5 is SHA-512.
    /// </summary>
    public enum SELLARIOHashType
    {
        MD5,
        SHA1,
        SHA2,
        SHA3,
        SHA5
    }
}
