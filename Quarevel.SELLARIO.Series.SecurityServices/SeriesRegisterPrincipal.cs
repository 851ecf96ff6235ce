/*
 * Registers a principal from a licence file. When its template is applied, the control puts an
 * empty SeriesRegisterContext into DataContext; on Loaded it makes the parent window's OK command
 * call OnRegister. OnRegister makes the named principal current, if one is given and found, and
 * then passes the licence file path to AccountValidation.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Security.Services;


namespace Quarevel.SELLARIO.Series.SecurityServices
{
    public class SeriesRegisterPrincipal 
        : SeriesControlBase
    {
        #region public methods

        public SeriesRegisterPrincipal()
            : base()
        {
            Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesRegisterPrincipal()
		{
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRegisterPrincipal), new FrameworkPropertyMetadata(typeof(SeriesRegisterPrincipal)));
		}

        #endregion

        #region private methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            Window w = SeriesHelper.TryFindParent<Window>(this);
            // Clearing first leaves OK as the window's only command binding. No CanExecute handler
            // is attached.
            w.CommandBindings.Clear();
            CommandBinding okBinding = new CommandBinding(SeriesCommands.OK);
            okBinding.Executed += new ExecutedRoutedEventHandler(OnRegister);
            w.CommandBindings.Add(okBinding);
        }

        /// <summary>
        /// The licence file creates or updates the principals (or users) it stands for. A user
        /// licence counts and creates the users of the principal named, which becomes the current
        /// one.
        /// </summary>
        private void OnRegister(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesRegisterContext c = DataContext as SeriesRegisterContext;
            if (c != null && !string.IsNullOrEmpty(c.LicenceFile))
            {
                // An empty or unknown principal name is not treated as an error. The current
                // principal then stays as it was, and validation still runs on the file.
                if (!string.IsNullOrEmpty(c.Principal))
                {
                    SELLARIOPrincipal mpa = SELLARIOPrincipal.GetAllPrincipal().Where(item => item.Title == c.Principal).FirstOrDefault();
                    if (mpa != null)
                    {
                        GlobalSecurityConfiguration.Instance.CurrentMandant = mpa;
                    }
                }
                AccountValidation.ValidateAccountKey(c.LicenceFile);
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // A principal registers before anyone is signed in.
            DataContext = new SeriesRegisterContext(Guid.Empty, Guid.Empty);
        }

        #endregion

    }
}
