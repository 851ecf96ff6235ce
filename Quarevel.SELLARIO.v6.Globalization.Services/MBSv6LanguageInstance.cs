using System.Globalization;

namespace Quarevel.SELLARIO.v6.Globalization.Services
{
    /// <summary>
    /// Process-wide single instance (ME) with the language the program shows (CurrentLanguage,
    /// the two-letter code of the user interface culture at start) and the label texts
    /// (LanguagePack, read from the globalization database on first use).
    /// </summary>
    public sealed class MBSv6LanguageInstance
    {
        private MBSv6LanguageInstance()
        {
        }
        private static MBSv6LanguageInstance instance = null;
        private static readonly object padlock = new object();

        public static MBSv6LanguageInstance ME
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new MBSv6LanguageInstance();
                    }
                    return instance;
                }
            }
        }

        private string _CurrentLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
        public string CurrentLanguage
        {
            get { return _CurrentLanguage; }
            set { _CurrentLanguage = value; }
        }

        private MBSv6LanguagePack _LanguagePack;
        public MBSv6LanguagePack LanguagePack
        {
            get
            {
                lock (padlock)
                {
                    if (_LanguagePack == null)
                    {
                        _LanguagePack = MBSv6LanguagePack.Load();
                    }
                    return _LanguagePack;
                }
            }
            set { _LanguagePack = value; }
        }
    }
}
