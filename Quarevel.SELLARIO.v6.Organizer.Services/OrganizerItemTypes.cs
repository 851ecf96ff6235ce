/*
 * Lists fifteen kinds of organizer item, numbered 0 to 14 with explicit values, so each name keeps
 * its number even if the members are reordered.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public enum OrganizerItemTypes
    {
        Announcement = 0, 
        Taxonomy = 1, 
        Rating = 2, 
        Reminder = 3, 
        Task = 4, 
        Note = 5, 
        Hyperlink = 6,
        Appointment = 7, 
        Conversation = 8, 
        Journal = 9, 
        Audio = 10, 
        Video = 11, 
        Image = 12, 
        Contact = 13, 
        Document = 14,
    }
}
