// Stand-in for the Microsoft Office Outlook COM interop library (Microsoft.Office.Interop.Outlook),
// which no package registry serves; Outlook itself is a host program. Only the members that the
// project calls, plain: no Outlook stands behind it, so every folder is empty, and sending,
// deleting, saving and logging on reach no mail store; no recipient resolves.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9,
        olFolderContacts = 10, olFolderNotes = 12, olFolderTasks = 13
    }

    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public enum OlSaveAsType { olMSG = 3 }

    public class Application
    {
        public NameSpace GetNamespace(string type)
        {
            return new NameSpace();
        }

        public Explorer ActiveExplorer()
        {
            return new Explorer();
        }

        public object CreateItem(OlItemType itemType)
        {
            return new MailItem();
        }
    }

    public class Explorer
    {
        public NameSpace Session
        {
            get { return new NameSpace(); }
        }
    }

    public class NameSpace
    {
        /// <summary>
        /// Does nothing in this stub; Outlook logs on to the given profile.
        /// </summary>
        public void Logon(object profile, object password, object showDialog, object newSession)
        {
        }

        public void Logoff()
        {
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return new MAPIFolder();
        }
    }

    public class MAPIFolder
    {
        public Items Items
        {
            get { return new Items(); }
        }
    }

    /// <summary>The items of a folder: none.</summary>
    public class Items : IEnumerable
    {
        public IEnumerator GetEnumerator()
        {
            // Always empty in this stub, whereas Outlook enumerates the folder's items, so loops
            // over any folder run zero times.
            return new object[0].GetEnumerator();
        }
    }

    public class MailItem
    {
        private readonly Recipients _Recipients = new Recipients();

        public string Subject { get; set; }
        public string Body { get; private set; }
        public string HTMLBody { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string SenderName { get; private set; }
        public string SenderEmailAddress { get; private set; }
        public bool UnRead { get; private set; }
        public OlImportance Importance { get; private set; }
        public DateTime ReceivedTime { get; private set; }

        public Recipients Recipients
        {
            get { return _Recipients; }
        }

        /// <summary>
        /// Does nothing in this stub, whereas Outlook sends the message.
        /// </summary>
        public void Send()
        {
        }

        public void Delete()
        {
        }

        public void SaveAs(string path, object type)
        {
        }
    }

    public class Recipients
    {
        public Recipient Add(string name)
        {
            return new Recipient();
        }
    }

    public class Recipient
    {
        public bool Resolve()
        {
            // Always false in this stub, whereas Outlook returns true when the name matches an
            // address book entry.
            return false;
        }
    }

    public class ContactItem
    {
        public string FirstName { get; private set; }
        public string LastName { get; private set; }
        public string CompanyName { get; private set; }
        public string BusinessAddress { get; private set; }
        public string MobileTelephoneNumber { get; private set; }
        public string BusinessTelephoneNumber { get; private set; }
        public string BusinessFaxNumber { get; private set; }
        public string BusinessHomePage { get; private set; }
        public string Email1Address { get; private set; }
        public string Email2Address { get; private set; }
        public string Email3Address { get; private set; }
        public string HomeTelephoneNumber { get; private set; }
        public string HomeFaxNumber { get; private set; }
        public string PersonalHomePage { get; private set; }
    }

    public class TaskItem
    {
        public string Subject { get; private set; }
        public string Body { get; private set; }
        public int ActualWork { get; private set; }
        public bool Complete { get; private set; }
        public DateTime DueDate { get; private set; }
    }

    public class NoteItem
    {
        public string Subject { get; private set; }
        public string Body { get; private set; }
    }

    public class AppointmentItem
    {
        public string Subject { get; private set; }
        public string Body { get; private set; }
    }
}
