/*
 * A contract for filing a URL and a title as a link with tags, a task, an item of a given content
 * type, or a saved image. ISeriesMasterPage.GetFooter returns an implementation of it.
 */
using System;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public interface IOrganizerHelper
    {
        void AssignLink(string url, string title, string tags);
        void AssignTask(string url, string title);
        void AssignItem(string url, string title, Guid contentType);
        void SaveImage(string url, string title);
    }
}
