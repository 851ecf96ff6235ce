/*
 * Holds one lazily created instance shared across the process through ME, and lets any caller
 * raise PropertyChanged on it by passing a property name.
 */
namespace Quarevel.SELLARIO.v6.Business.Services
{
    public sealed class MBSv6BusinessInstance : System.ComponentModel.INotifyPropertyChanged
    {
        private MBSv6BusinessInstance()
        {
        }
        private static MBSv6BusinessInstance instance = null;
        private static readonly object padlock = new object();

        public static MBSv6BusinessInstance ME
        {
            get
            {
                // The lock covers both the null check and the creation, so concurrent first reads
                // still get the same instance; every later read takes the lock as well.
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MBSv6BusinessInstance();
                    }
                    return instance;
                }
            }
        }



        public void NotifyPropertyChanged(string propertyName)
        {
            // The event is null while no handler is subscribed, and nothing is raised then.
            if (PropertyChanged != null)
            {
                // Raise the PropertyChanged event, passing the name of the property whose value has changed.
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
