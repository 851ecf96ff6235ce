using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
	/// This is the code behind of SeriesOrganizerCreateHyperlink.
    /// </summary>
    public class SeriesOrganizerCreateHyperlink : SeriesControlBase
    {
        /// <summary>
        /// This is the Context our control is dealing with
        /// </summary>
        private SeriesAddHyperlinkContext _ctx;

        /// <summary>
        /// Needed Constructor
        /// </summary>
        /// <param name="ctx">The Context our control is dealing with</param>
        public SeriesOrganizerCreateHyperlink(SeriesAddHyperlinkContext ctx)
        {
            _ctx = ctx;
        }

        /// <summary>
        /// Static Constructor
        /// </summary>
        static SeriesOrganizerCreateHyperlink()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerCreateHyperlink),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerCreateHyperlink)));
        }

        /// <summary>
        /// This method applies the Template and sets the Context as DataContext
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (_ctx != null)
                DataContext = _ctx;
		}
    }
}
