/*
 * Declares a templated hierarchy canvas control with no code beyond registering its style. Its
 * look and content come from the default style keyed on this type.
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
    public class SeriesHierarchyCanvas : SeriesControlBase
    {
        #region Constructor
        public SeriesHierarchyCanvas()
        {

        }
        static SeriesHierarchyCanvas()
        {
            // Keys the default style to this type, so a theme style defined for this class is the
            // one WPF looks up.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHierarchyCanvas), new FrameworkPropertyMetadata(typeof(SeriesHierarchyCanvas)));
        }
        #endregion
    }
}
