/*
 * Declares a templated control for hierarchy relations with no logic of its own. Its template
 * comes from the default style registered for this type.
 */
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
    public class SeriesHierarchyRelations : SeriesControlBase
    {
        #region Constructor
        public SeriesHierarchyRelations()
        {

        }
        static SeriesHierarchyRelations()
        {
            // Keys the default style to this type, so WPF looks up a style for this class rather
            // than for SeriesControlBase.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHierarchyRelations), new FrameworkPropertyMetadata(typeof(SeriesHierarchyRelations)));
        }
        #endregion
    }
}
