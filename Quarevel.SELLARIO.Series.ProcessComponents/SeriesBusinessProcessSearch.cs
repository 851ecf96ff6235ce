/*
 * A templated control that, once its template is applied, hides the template's create-process
 * button from users who lack the matching direct permission. Its look comes from the default style
 * keyed to this type.
 */
using System.Linq;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Windows;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    public class SeriesBusinessProcessSearch: SeriesControlBase
    {

        public SeriesBusinessProcessSearch()
        {
        }

        static SeriesBusinessProcessSearch()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessProcessSearch),
                new FrameworkPropertyMetadata(typeof(SeriesBusinessProcessSearch)));
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            Controls.Base.SeriesButtonBase btn = (this.Template.FindName("btnCreateProcess", this) as Controls.Base.SeriesButtonBase);
            if (btn != null)
            {
                // The button is Collapsed rather than Hidden, so it gives up its layout space; the
                // check runs only when the template is applied, so later permission changes are
                // not reflected.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(p => p.Permission == DirectUserPermission.Create_Process).FirstOrDefault() == null)
                {
                    btn.Visibility = Visibility.Collapsed;
                }
            }
        }
    }
}
