/*
 * Declares a templated control for hierarchy strategy with no behaviour beyond its style
 * registration. Its content comes from the default style keyed on this class.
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
    public class SeriesHierarchyStrategy : SeriesControlBase
    {
        #region Constructor
        public SeriesHierarchyStrategy()
        {

        }
        static SeriesHierarchyStrategy()
        {
            // Without this override WPF would fall back to the base type's default style for this
            // control.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHierarchyStrategy), new FrameworkPropertyMetadata(typeof(SeriesHierarchyStrategy)));
        }
        #endregion
    }
}
