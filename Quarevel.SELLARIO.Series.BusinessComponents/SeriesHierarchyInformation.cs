/*
 * Declares a templated control for hierarchy information that carries no logic. Everything it
 * displays comes from the default style keyed on this class.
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
    public class SeriesHierarchyInformation : SeriesControlBase
    {
        #region Constructor
        public SeriesHierarchyInformation()
        {

        }
        static SeriesHierarchyInformation()
        {
            // Without this override the base type's default style would be used and no template
            // for this class would apply.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesHierarchyInformation), new FrameworkPropertyMetadata(typeof(SeriesHierarchyInformation)));
        }
        #endregion
    }
}
