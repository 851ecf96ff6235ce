/*
 * Hides the edit and delete buttons of a templated hierarchy overview when the current user's
 * direct permissions lack the matching entry. The static constructor points WPF at a default style
 * keyed on this type, so the template comes from a theme resource. OnApplyTemplate then looks up
 * each named button in that template and collapses it if its permission is missing. A template
 * without a given named part simply skips that check.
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
    public class SeriesBusinessHierarchyOverview : SeriesControlBase
    {
        #region Constructor
        public SeriesBusinessHierarchyOverview()
        {

        }
        static SeriesBusinessHierarchyOverview()
        {
            // Without this override the control would pick up its base type's default style, and
            // the named buttons looked up below would not be found in the template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessHierarchyOverview), new FrameworkPropertyMetadata(typeof(SeriesBusinessHierarchyOverview)));
        }
        #endregion

        #region Override Methods
        public override void OnApplyTemplate()
        {
            // The base runs first so its own template setup is in place before the named parts are
            // read.
            base.OnApplyTemplate();

            SeriesButtonBase btnEditHierarchy = this.Template.FindName("btnEditHierarchy", this) as SeriesButtonBase;
            if (btnEditHierarchy != null)
            {
                // The permission counts as granted if any entry matches, since FirstOrDefault
                // returns null only when none does. Collapsed, unlike Hidden, frees the button's
                // layout space, and this method never sets it back to Visible.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.Edit_Hierarchy).FirstOrDefault() == null)
                { btnEditHierarchy.Visibility = System.Windows.Visibility.Collapsed; }
            }


            SeriesButtonBase btnDeleteHierarchy = this.Template.FindName("btnDeleteHierarchy", this) as SeriesButtonBase;
            if (btnDeleteHierarchy != null)
            {
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.Delete_Hierarchy).FirstOrDefault() == null)
                { btnDeleteHierarchy.Visibility = System.Windows.Visibility.Collapsed; }
            }

        }
        #endregion
    }
}
