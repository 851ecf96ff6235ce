/*
 * Shows a titled text in the centre of the page and clears that centre when the global button
 * dispatcher reports "ClosePrintPreview". Callers set Title and Content, both string dependency
 * properties that default to empty, before placing the popup. The constructor subscribes OnClick
 * to SeriesGlobalContext.ME.RunButtonClick, and either the close command or Dispose unsubscribes
 * it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// Document-Viewer
    /// </summary>
    public class SeriesMarketplacePrintPreviewPopup : Quarevel.SELLARIO.Series.Controls.Base.SeriesControlBase
    {
        /// <summary>
        /// Title
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(String), typeof(SeriesMarketplacePrintPreviewPopup), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Title
        /// </summary>
        public String Title
        {
            get { return (String)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// Documentation
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(String), typeof(SeriesMarketplacePrintPreviewPopup), new UIPropertyMetadata(string.Empty));

        /// <summary>
        /// Documentation
        /// </summary>
        public String Content
        {
            get { return (String)GetValue(ContentProperty); }
            // The value is stored as a string, so templates bound to it get plain text; setting
            // null stores null, not the empty default.
            set { SetValue(ContentProperty, value); }
        }

        public SeriesMarketplacePrintPreviewPopup()
        {
            // Let go when the popup is closed or disposed (Escape or a click beside it), so a
            // closed popup does not stay reachable from the global event.
            SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnClick);
        }

        private void OnClick(object sender, SeriesButtonWorkerArgs e)
        {
            if (e.Handled)
                return;
            // Both lookups run for every click from any control, before the command is checked. If
            // either lookup finds nothing, the event passes on unhandled.
            SeriesApplication application = SeriesHelper.GetApplication();
            if (application == null)
                return;
            ISeriesMasterPage masterPage = SeriesHelper.TryFindIMasterPage(this);
            if (masterPage == null)
                return;
            if (e.Command == "ClosePrintPreview")
            {
                // Clears the master page's centre whatever it holds, then unsubscribes so this
                // popup no longer answers later clicks.
                masterPage.Center = null;
                SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
                e.Handled = true;
            }
        }

        static SeriesMarketplacePrintPreviewPopup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplacePrintPreviewPopup), new FrameworkPropertyMetadata(typeof(SeriesMarketplacePrintPreviewPopup)));
        }

        public override void Dispose()
        {
            base.Dispose();
            // If the close command already removed the handler, this second removal changes
            // nothing for an ordinary event.
            SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnClick);
        }
    }
}
