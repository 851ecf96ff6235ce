namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Builds the self service view.
    /// </summary>
    public interface ISeriesSelfServiceApp
    {
        void BuildSelfService();
    }
}
