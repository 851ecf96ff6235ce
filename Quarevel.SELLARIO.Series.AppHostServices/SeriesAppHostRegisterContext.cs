using System;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Context of SeriesRegisterApp: the name and description of an application that is to be
    /// registered in the app host of the principal.
    /// </summary>
    public class SeriesAppHostRegisterContext : MBSv6ContextBase
    {
        private string _Title = string.Empty;
        private string _Description = string.Empty;

        public SeriesAppHostRegisterContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
        }

        public string Title
        {
            get { return _Title; }
            set
            {
                _Title = value;
                NotifyPropertyChanged("Title");
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                _Description = value;
                NotifyPropertyChanged("Description");
            }
        }

        /// <summary>
        /// An application needs a name.
        /// </summary>
        public bool CanRegister
        {
            get { return !string.IsNullOrEmpty(Title); }
        }

        /// <summary>
        /// Registers the application and empties the fields for the next one. Returns null when
        /// nothing was registered.
        /// </summary>
        public MBSv6Application Register()
        {
            if (!CanRegister) return null;

            MBSv6Application app = MBSv6Application.CreateItem(Title, Description, PrincipalGUID.Value);
            if (app != null)
            {
                Title = string.Empty;
                Description = string.Empty;
            }
            return app;
        }
    }
}
