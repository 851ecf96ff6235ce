/*
 * Hides the create button of a templated hierarchy search control when the current user's direct
 * permissions hold no create-hierarchy entry. The static constructor ties the control to a default
 * style keyed on its own type, and OnApplyTemplate reads the button from the resulting template.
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
    public class SeriesBusinessHierarchySearch : SeriesControlBase
    {
        #region Constructor
        public SeriesBusinessHierarchySearch()
        {

        }
        static SeriesBusinessHierarchySearch()
        {
            // Keys the default style to this type, so the template holding btnCreateHierarchy is
            // looked up for this class rather than for its base.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessHierarchySearch), new FrameworkPropertyMetadata(typeof(SeriesBusinessHierarchySearch)));
        }
        #endregion

        #region Override Methods
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            SeriesButtonBase btnCreateHierarchy = this.Template.FindName("btnCreateHierarchy", this) as SeriesButtonBase;
            if (btnCreateHierarchy != null)
            {
                // A null result means no permission entry matched, so the button is collapsed. A
                // template without the named button skips the check entirely.
                if (GlobalSecurityConfiguration.Instance.DirectUserPermissions.Where(item => item.Permission == DirectUserPermission.Create_Hierarchy).FirstOrDefault() == null)
                { btnCreateHierarchy.Visibility = System.Windows.Visibility.Collapsed; }
            }
        }
        #endregion
    }
}
