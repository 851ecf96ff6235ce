/*
 * Declares a templated control for hierarchy search results that has no logic of its own. Its look
 * and content come entirely from the default style registered for this type.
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
    public class SeriesBusinessHierarchySearchResult : SeriesControlBase
    {
        #region Constructor
        public SeriesBusinessHierarchySearchResult()
        {

        }
        static SeriesBusinessHierarchySearchResult()
        {
            // Registers this type as the default style key, so WPF looks up a style for this class
            // and not for SeriesControlBase.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBusinessHierarchySearchResult), new FrameworkPropertyMetadata(typeof(SeriesBusinessHierarchySearchResult)));
        }
        #endregion
    }
}
