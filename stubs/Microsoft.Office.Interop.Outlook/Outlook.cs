// Stand-in for the Microsoft Office Outlook COM interop library (Microsoft.Office.Interop.Outlook),
// which no package registry serves; Outlook itself is a host program. Only the members that the
// project calls. The stand-in Outlook holds its folders in memory and starts with every folder
// empty: a sent mail goes to Sent Items, a deleted item to Deleted Items.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0, olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3, olNoteItem = 5 }

    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3, olFolderSentMail = 5, olFolderInbox = 6, olFolderCalendar = 9,
        olFolderContacts = 10, olFolderNotes = 12, olFolderTasks = 13
    }

    public enum OlImportance { olImportanceLow = 0, olImportanceNormal = 1, olImportanceHigh = 2 }

    public enum OlSaveAsType { olTXT = 0, olMSG = 3 }

    public class Application
    {
        private readonly NameSpace _Session = new NameSpace();

        public NameSpace GetNamespace(string type)
        {
            return _Session;
        }

        public Explorer ActiveExplorer()
        {
            return new Explorer(_Session);
        }

        public object CreateItem(OlItemType itemType)
        {
            switch (itemType)
            {
                case OlItemType.olAppointmentItem: return new AppointmentItem();
                case OlItemType.olContactItem: return new ContactItem();
                case OlItemType.olTaskItem: return new TaskItem();
                case OlItemType.olNoteItem: return new NoteItem();
                default: return new MailItem(_Session);
            }
        }
    }

    public class Explorer
    {
        internal Explorer(NameSpace session)
        {
            Session = session;
        }

        public NameSpace Session { get; private set; }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> _Folders = new Dictionary<OlDefaultFolders, MAPIFolder>();

        public string CurrentProfileName { get; private set; }

        public void Logon(object profile, object password, object showDialog, object newSession)
        {
            CurrentProfileName = profile as string;
        }

        public void Logoff()
        {
            CurrentProfileName = null;
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            MAPIFolder folder;
            if (!_Folders.TryGetValue(folderType, out folder))
            {
                folder = new MAPIFolder();
                _Folders[folderType] = folder;
            }
            return folder;
        }
    }

    public class MAPIFolder
    {
        private readonly Items _Items = new Items();

        public Items Items
        {
            get { return _Items; }
        }
    }

    /// <summary>The items of one folder.</summary>
    public class Items : IEnumerable
    {
        internal readonly List<object> List = new List<object>();

        public IEnumerator GetEnumerator()
        {
            // A copy, so that an item may be deleted while the folder is read.
            return List.ToArray().GetEnumerator();
        }
    }

    public class MailItem
    {
        private readonly NameSpace _Session;
        private readonly Recipients _Recipients = new Recipients();
        private MAPIFolder _Folder;

        internal MailItem(NameSpace session)
        {
            _Session = session;
            Importance = OlImportance.olImportanceNormal;
        }

        public string Subject { get; set; }
        public string Body { get; set; }
        public string HTMLBody { get; set; }
        public string To { get; set; }
        public string CC { get; set; }
        public string BCC { get; set; }
        public string SenderName { get; set; }
        public string SenderEmailAddress { get; set; }
        public bool UnRead { get; set; }
        public OlImportance Importance { get; set; }
        public DateTime ReceivedTime { get; set; }

        public Recipients Recipients
        {
            get { return _Recipients; }
        }

        /// <summary>Moves the mail into Sent Items (no mail server stands behind the stand-in).</summary>
        public void Send()
        {
            MoveTo(_Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail));
        }

        /// <summary>Moves the item into Deleted Items; an item already there is removed for good.</summary>
        public void Delete()
        {
            MAPIFolder deleted = _Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems);
            if (_Folder == deleted)
            {
                deleted.Items.List.Remove(this);
                _Folder = null;
            }
            else
            {
                MoveTo(deleted);
            }
        }

        /// <summary>Writes the mail's addresses, subject and text body as plain text, whatever the type.</summary>
        public void SaveAs(string path, object type)
        {
            File.WriteAllText(path, "To: " + To + "\r\nCC: " + CC + "\r\nBCC: " + BCC + "\r\nSubject: " + Subject + "\r\n\r\n" + (Body ?? HTMLBody));
        }

        private void MoveTo(MAPIFolder folder)
        {
            if (_Folder != null)
            {
                _Folder.Items.List.Remove(this);
            }
            folder.Items.List.Add(this);
            _Folder = folder;
        }
    }

    public class Recipients
    {
        private readonly List<Recipient> _List = new List<Recipient>();

        public Recipient Add(string name)
        {
            Recipient recipient = new Recipient(name);
            _List.Add(recipient);
            return recipient;
        }
    }

    public class Recipient
    {
        internal Recipient(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        /// <summary>The stand-in has an empty address book: only a mail address resolves.</summary>
        public bool Resolve()
        {
            return Name != null && Name.Contains("@");
        }
    }

    public class ContactItem
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string BusinessAddress { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string BusinessFaxNumber { get; set; }
        public string BusinessHomePage { get; set; }
        public string Email1Address { get; set; }
        public string Email2Address { get; set; }
        public string Email3Address { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string HomeFaxNumber { get; set; }
        public string PersonalHomePage { get; set; }
    }

    public class TaskItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
        public int ActualWork { get; set; }
        public bool Complete { get; set; }
        public DateTime DueDate { get; set; }
    }

    public class NoteItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }

    public class AppointmentItem
    {
        public string Subject { get; set; }
        public string Body { get; set; }
    }
}
