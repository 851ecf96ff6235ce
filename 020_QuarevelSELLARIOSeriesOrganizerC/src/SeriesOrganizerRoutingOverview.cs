using System.Windows;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Controls.Base;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    /// <summary>
    /// Overview shown in the organizer page list; its template defines all content.
    /// </summary>
    public class SeriesOrganizerRoutingOverview : SeriesControlBase
    {
        private static ControlTemplate _template;

        /// <summary>
        /// The template holds one button per organizer type; each sends the "Organizer..." command
        /// that the SeriesGlobalOrganizerContext of the frame answers by showing that type's page.
        /// </summary>
        public SeriesOrganizerRoutingOverview()
        {
            if (_template == null)
            {
                string[,] types = {
                    { "Documents", "OrganizerDocument" }, { "Images", "OrganizerImage" }, { "Videos", "OrganizerVideo" },
                    { "Audio", "OrganizerAudio" }, { "Contacts", "OrganizerContact" }, { "Appointments", "OrganizerAppointment" },
                    { "Conversations", "OrganizerConversation" }, { "Journal", "OrganizerJournal" }, { "Hyperlinks", "OrganizerLink" },
                    { "Notes", "OrganizerNote" }, { "Tasks", "OrganizerTask" }, { "Reminders", "OrganizerReminder" },
                    { "Announcements", "OrganizerAnnouncement" }, { "Ratings", "OrganizerRating" }, { "Taxonomy", "OrganizerTaxonomy" } };
                string buttons = string.Empty;
                for (int i = 0; i < types.GetLength(0); i++)
                {
                    buttons += string.Format("<el:SeriesFunctionButton Title='{0}' SeriesButtonCommand='{1}' Width='140' Margin='0,0,10,10' />", types[i, 0], types[i, 1]);
                }
                _template = SeriesControlTemplates.Build("Control",
                    "<StackPanel><TextBlock Text='Organizer' FontSize='24' Margin='0,0,0,10' /><WrapPanel>" + buttons + "</WrapPanel></StackPanel>");
            }
            this.Template = _template;
        }

        static SeriesOrganizerRoutingOverview()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerRoutingOverview),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerRoutingOverview)));
        }
    }
}
