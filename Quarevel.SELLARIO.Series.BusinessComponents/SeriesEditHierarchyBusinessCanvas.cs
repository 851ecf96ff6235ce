/*
 * Declares a templated canvas control for editing a hierarchy, with no behaviour of its own.
 * Everything it shows comes from the default style registered for this type.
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
    public class SeriesEditHierarchyBusinessCanvas : SeriesControlBase
    {
        #region Constructor
        public SeriesEditHierarchyBusinessCanvas()
        {

        }
        static SeriesEditHierarchyBusinessCanvas()
        {
            // Without this, WPF would apply the base type's style instead of one defined for this
            // class.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesEditHierarchyBusinessCanvas), new FrameworkPropertyMetadata(typeof(SeriesEditHierarchyBusinessCanvas)));
        }
        #endregion
    }
}
