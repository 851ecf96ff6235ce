namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Members are not declared in size order. Their numeric values come only from the explicit
    /// assignments, so casting to int gives that number, for example h1 gives 72.
    /// </summary>
    public enum HeadlineSize
    {
        h4 = 24,
        h3 = 32,
        h2 = 48,
        h1 = 72,
        h5 = 18,
        h6 = 16,
        h7 = 14,
        /// <summary>
        /// The size of normal text, below h7.
        /// </summary>
        HeadlineNormalFontSize = 12
    }
}
