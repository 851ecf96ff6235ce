/*
 * Shows a form for creating a business hierarchy, bound to a context object that the caller passes
 * in and that this control disposes. The constructor places a new, empty hierarchy on the context.
 * Once the template is applied, the context becomes the DataContext and the tree part gets its
 * item template.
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
    public class SeriesCreateHierarchy : SeriesControlBase
    {
        #region Constructor
        public SeriesCreateHierarchy(SeriesAddBusinessHierarchyContext ctx)
        {
            // Each new control replaces any hierarchy already on the context with an empty one. A
            // null ctx throws here.
            ctx.NewBusinessHierarchy = new MBSv6BusinessHierarchy();
            _ctx = ctx;
        }
        static SeriesCreateHierarchy()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesCreateHierarchy), new FrameworkPropertyMetadata(typeof(SeriesCreateHierarchy)));
        }
        #endregion

        #region Override Methods
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // A null context leaves the inherited DataContext untouched.
            if (this._ctx != null)
            {
                this.DataContext = this._ctx;
            }

            SeriesTreeView trvHierarchy = this.Template.FindName("BusinessTreeHierarchy", this) as SeriesTreeView;
            if (trvHierarchy != null)
            {
                // The tree's item template comes from the hierarchy type rather than from XAML, so
                // nested levels render with that hierarchical template.
                trvHierarchy.ItemTemplate = MBSv6BusinessHierarchy.GetHierarchicalDataTemplate();
            }
        }

        /// <summary>
        /// Escape or a click beside the panel only disposes it, so the context lets go here.
        /// </summary>
        public override void Dispose()
        {
            // The base cleanup runs before the context is disposed.
            base.Dispose();
            if (this._ctx != null)
            {
                this._ctx.Dispose();
            }
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Held from construction until Dispose. It also feeds the DataContext set in
        /// OnApplyTemplate.
        /// </summary>
        private SeriesAddBusinessHierarchyContext _ctx;
        #endregion
    }
}
