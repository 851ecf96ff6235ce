/*
 * Declares a templated logo control whose appearance comes wholly from the default style keyed on
 * its type.
 */
using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.BusinessComponents
{
    public class StructureLogo : SeriesControlBase
    {
        #region Constructor
        static StructureLogo()
        {
            // Registers this type as the default style key, so the logo template defined for this
            // class is applied.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StructureLogo), new FrameworkPropertyMetadata(typeof(StructureLogo)));
        }
        public StructureLogo()
        {

        }
        #endregion
    }
}
