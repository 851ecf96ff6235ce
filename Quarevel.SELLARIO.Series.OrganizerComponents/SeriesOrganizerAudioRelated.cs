/*
 * Shows content related to the audio item selected in the shared organizer context. When the
 * template is applied, the control finds the panel named wrapPanel, reaches the global organizer
 * context through the master page's frame, and subscribes to that context's property changes. Each
 * later change of SelectedAudio sends the item's Prop1, or "music" when Prop1 is empty, to a
 * helper along with the panel. Nothing happens until the template has been applied and both the
 * panel and the context were found.
 */
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    using System.Windows;
    using System.Windows.Controls;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.v6.Organizer.Services;
    using Quarevel.SELLARIO.General.Infrastructure;
    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Controls.Elementary;

    public class SeriesOrganizerAudioRelated : SeriesControlBase
    {
        private Panel pan;
        private SeriesGlobalOrganizerContext ctx;

        public SeriesOrganizerAudioRelated()
            : base()
        {
        }

        static SeriesOrganizerAudioRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesOrganizerAudioRelated), new FrameworkPropertyMetadata(typeof(SeriesOrganizerAudioRelated)));
        }

        /// <summary>
        /// Ignores every property except SelectedAudio, and does nothing when the panel or context
        /// is missing or no audio is selected.
        /// </summary>
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedAudio")
            {
                if (ctx != null)
                {
                    if (pan != null)
                    {
                        if (ctx.SelectedAudio != null)
                        {
                            string search = ctx.SelectedAudio.Prop1;
                            // An empty Prop1 becomes "music"; a null Prop1 does not equal
                            // string.Empty and passes through unchanged.
                            search = search == string.Empty ? "music" : search;
                            MBSv5GoogleHelper.GetGoogleImagesAsync(search, pan, 150, 120);

                        }

                    }

                }

            }


        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            pan = this.Template.FindName("wrapPanel", this) as Panel;
            if (pan != null)
            {
                // The cast with "as" yields null if the master page is not an ISeriesMasterPage,
                // and no frame is then looked up.
                ISeriesMasterPage masterPage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
                ISeriesFrame frame = masterPage != null ? masterPage.GetFrame() : null;
                if (frame != null)
                {
                    ctx = frame.GetContext() as SeriesGlobalOrganizerContext;
                    if (ctx != null)
                    {
                        ctx.PropertyChanged += OnPropertyChanged;

                    }

                }

            }

        }

    }

}
