using System;
using System.Collections.Generic;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Builds the organizer page and shows it in the master page.
    /// </summary>
    public class SeriesOrganizerHelper
    {
        public static void BuildOrganizer(Guid principal, Guid user)
        {
            // The context is created before the master page check, so it is discarded if no master
            // page or frame exists.
            SeriesGlobalOrganizerContext ctx = new SeriesGlobalOrganizerContext(principal, user);

            SeriesPageLayoutBase spl = new SeriesPageLayoutBase();
            spl.PageType = SeriesPageType.Organizer;
            spl.Margin = new System.Windows.Thickness(35);

            ISeriesMasterPage masterpage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
            if (masterpage == null)
                return;

            ISeriesFrame f = masterpage.GetFrame();
            if (f == null)
                return;
            // The frame must hold this context before the overview is shown, because the related
            // controls read it from the frame. The frame's context before, an organizer one too
            // when the organizer is opened again, is disposed, so it no longer answers the buttons.
            f.SetContext(ctx, true);

            spl.List = new SeriesOrganizerRoutingOverview();

            masterpage.Action = null;
            // Content is cleared first so the new layout replaces the old one even when it is
            // assigned again.
            masterpage.Content = null;
            masterpage.Content = spl;
        }
    }
}
