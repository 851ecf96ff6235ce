/*
 * Hides the delete button of a templated hierarchy edit control when the current user's direct
 * permissions hold no delete-hierarchy entry. The default style is keyed on this type, and
 * OnApplyTemplate reads the named button from the applied template.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Business.Services;
using Quarevel.SELLARIO.v6.Process.Services;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.BusinessComponents
{
    public class SeriesEditBusinessHierarchy : SeriesControlBase
    {
        #region Constructor
        public SeriesEditBusinessHierarchy()
        {

        }
        static SeriesEditBusinessHierarchy()
        {
            // This override makes the control take its template from a style for this class, which
            // is where btnDeleteHierarchy is expected to be.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesEditBusinessHierarchy), new FrameworkPropertyMetadata(typeof(SeriesEditBusinessHierarchy)));
        }
        #endregion

        #region Override Methods
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SeriesButtonBase btnDeleteHierarchy = this.Template.FindName("btnDeleteHierarchy", this) as SeriesButtonBase;
            if (btnDeleteHierarchy != null)
            {
                // The check passes if any permission entry matches. Otherwise the button is
                // collapsed, and a missing named part skips the check.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.Delete_Hierarchy).FirstOrDefault() == null)
                { btnDeleteHierarchy.Visibility = System.Windows.Visibility.Collapsed; }
            }
        }
        #endregion
    }
}
