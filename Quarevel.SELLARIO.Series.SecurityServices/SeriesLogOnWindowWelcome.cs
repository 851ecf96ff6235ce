using Quarevel.SELLARIO.Series.Equipment;

namespace Quarevel.SELLARIO.Series.SecurityServices
{
    /// <summary>
    /// Splash window of the log-on program, up while it checks the web service and reads its
    /// server settings.
    /// </summary>
    public class SeriesLogOnWindowWelcome : SeriesWelcomeForm
    {
        public SeriesLogOnWindowWelcome()
            : base("Connecting to the security services ...")
        {
        }
    }
}
