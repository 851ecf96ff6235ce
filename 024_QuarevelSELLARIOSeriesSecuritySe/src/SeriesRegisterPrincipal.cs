using System.Windows;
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

        }

        static SeriesRegisterPrincipal()
		{
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRegisterPrincipal), new FrameworkPropertyMetadata(typeof(SeriesRegisterPrincipal)));
		}

        #endregion

    }
}
