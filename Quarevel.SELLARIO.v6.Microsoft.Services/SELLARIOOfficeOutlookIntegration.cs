/*
 * Sends mail either through a running Outlook or over SMTP, and copies items from Outlook's
 * default Sent Items, Deleted Items, Inbox, Contacts and Tasks folders into the program's own
 * mail, contact and task objects. Each Outlook method first calls IsOutlookRunning, and the
 * readers and deleters also need an open explorer window. When Outlook is missing, a method
 * returns false, an empty list or nothing. Most readers report trouble by setting the shared
 * ErrorMessage on Infrastructure.GlobalInstance.Instance instead of throwing, so a caller should
 * check that message after a call. The SMTP senders never touch Outlook.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Outlook = Microsoft.Office.Interop.Outlook;
using Infrastructure = Quarevel.SELLARIO.General.Infrastructure;

using System.Net.Mail;
using System.Net;


namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class SELLARIOOfficeOutlookIntegration
    {
        /// <summary>
        /// Returns true only when every step, from logon to Send, finished without an exception.
        /// Any COM error on the way returns false. A missing Outlook process returns false before
        /// any Outlook object is made.
        /// </summary>
        public static bool SendEMail(string Subject, string Content, string Recipient, string Profile = "Outlook")
        {
            if (IsOutlookRunning())
            {
                // The Application object is created outside the try block, so an exception while
                // creating it is not turned into false and reaches the caller.
                Outlook.Application outlookApp = new Outlook.Application();
                // Then open up a MailItem (Email)
                try
                {
                    Outlook.NameSpace myNamespace = outlookApp.GetNamespace("mapi");
                    // Logs on with the given profile name, no password, no logon dialog and a new
                    // session. Logoff further down runs only on the success path, because a failed
                    // Send jumps straight to the catch.
                    myNamespace.Logon(Profile, System.Reflection.Missing.Value, false, true);

                    Outlook.MailItem outlookMessage = (Outlook.MailItem)outlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                    outlookMessage.Subject = Subject;
                    // Subject goes into the page title and Content into a level-one heading, both
                    // inserted as they are, so any markup inside them becomes part of the HTML.
                    // For example, Subject "Hi" and Content "Done" give a page titled Hi whose
                    // only heading is Done.
                    string body = "<HTML>\n<HEAD>\n<TITLE>" + Subject + "</TITLE>\n</HEAD>\n" +
                        "<BODY><P>\n<h1>" + Content + "</h1>" + "</P>\n</BODY>\n</HTML>";
                    outlookMessage.HTMLBody = body;

                    Outlook.Recipients recipients = outlookMessage.Recipients;
                    // Recipient is added as the single To entry. Resolve then matches the name or
                    // address against the address books before the message is sent.
                    Outlook.Recipient recipient = recipients.Add(Recipient);

                    recipient.Resolve();

                    outlookMessage.Send();

                    myNamespace.Logoff();
                    // Clearing these references makes the COM wrappers eligible for garbage
                    // collection. No explicit release call is made.
                    recipient = null;
                    recipients = null;
                    outlookMessage = null;
                    myNamespace = null;
                }
                catch (Exception ex)
                {
                    return false;
                }
                finally
                {
                    // Runs on both paths, including after the catch has already chosen to return
                    // false.
                    outlookApp = null;
                }
                // Reached only when the try finished, because the catch returns first.
                return true;
            }
            else //If outlook is not running
            {
                return false;
            }
        }

        /// <summary>
        /// Sends a message with fixed recipients, subject and body after saving a copy as a .msg
        /// file at a fixed path. Because SaveAs comes before Send, a failed save stops the send,
        /// and any exception returns false.
        /// </summary>
        public static bool SendEMail()
        {
            if (IsOutlookRunning())
            {
                // Then open up a MailItem (Email)
                try
                {
                    Outlook.Application outlookApp = new Outlook.Application();
                    Outlook.MailItem outlookMessage = (Outlook.MailItem)outlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                    outlookMessage.To = "user@mail.example";
                    outlookMessage.CC = "user@mail.example";
                    outlookMessage.BCC = "user@mail.example";
                    outlookMessage.Subject = "Subject";
                    outlookMessage.HTMLBody = "Content";

                    outlookMessage.SaveAs(@"C:\demo.msg", Outlook.OlSaveAsType.olMSG);
                    outlookMessage.Send();
                    return true;
                }
                catch (Exception ex)
                {
                    return false;
                }
            }
            else //If outlook is not running
            {
                return false;
            }
        }

        /// <summary>
        /// Sends plain text over SMTP on port 25 from a fixed sender, with no credentials and no
        /// SSL set. A malformed recipient makes the MailAddress constructor throw, and that, like
        /// any send failure, returns false.
        /// </summary>
        public static bool SendEMailBySmtp(string subject, string content, string recipient = "recipient@mail.example",string smtp="smtp.go.com")
        {

            try
            {
                MailMessage message = new MailMessage(
                    new MailAddress("user@mail.example"),
                    new MailAddress(recipient)
                );
                message.Subject = subject;
                message.Body = content;
                SmtpClient client = new SmtpClient(smtp, 25);
                client.Send(message);
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;

        }

        /// <summary>
        /// Works like SendEMailBySmtp, but targets an SMTP server on the local machine, uses a
        /// different fixed sender, and sends the default network credentials of the current user.
        /// </summary>
        public static bool SendEMailByLocalhost(string subject, string content, string recipient = "recipient@mail.example")
        {

            try
            {
                MailMessage message = new MailMessage(
                    new MailAddress("info@company.example"),
                    new MailAddress(recipient)
                );
                message.Subject = subject;
                message.Body = content;
                SmtpClient client = new SmtpClient()
                {
                    Host = "localhost",
                    Port = 25,
                    UseDefaultCredentials = true
                };
                // With SSL off, the local server must accept a plain connection on port 25.
                client.EnableSsl = false;
                client.Send(message);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        
        #region google

        //The following method sends a message through smtp.gmail.com asynchronously with SSL and a timeout of 200ms.
        public static void SendGoogleMail()
        {
            // The body is marked as HTML through IsBodyHtml, unlike the two plain-text SMTP
            // senders above.
            MailMessage mail = new MailMessage();
            mail.To.Add("user@mail.example");
            mail.Subject = "Test googlemail";
            mail.Body = @"<html><body>This is a test trough googlemail</body></html>";
            mail.IsBodyHtml = true;
            string username = "recipient@mail.example";
            string password = "<password>";
            NetworkCredential credential = new NetworkCredential(username, password);
            // With port 587 and EnableSsl, SmtpClient upgrades the plain connection with STARTTLS.
            // The given credential is used in place of the process identity.
            SmtpClient client = new SmtpClient("smtp.gmail.com", 587)
            {
                EnableSsl = true,
                DeliveryMethod = SmtpDeliveryMethod.Network,
                UseDefaultCredentials = false,
                Timeout = 200,
                Credentials = credential
            };
            // SendAsync returns at once, so this method returns before the mail has gone out. The
            // outcome is reported only through the client's SendCompleted event, and nothing here
            // subscribes to it, so the caller learns of no failure.
            client.SendAsync(mail, null);
            return;
        }

        #endregion

        #region methods to fetch data

        /// <summary>
        /// Copies every mail item in Sent Items, with no count limit, and returns them with the
        /// oldest ReceivedDate first. If Outlook is not running, the list is empty and ErrorMessage
        /// is left unchanged. With no explorer window, or on a COM error, the message is set and
        /// any mails copied so far are still returned.
        /// </summary>
        public static List<MBSMSSOutlookMail> GetAllSendMails()
        {
            List<MBSMSSOutlookMail> allMails = new List<MBSMSSOutlookMail>();
            allMails.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        // ActiveExplorer is null when Outlook runs without an open folder window.
                        // The folder is then reached through that explorer's session.
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allFolderItems =
                                app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
                            Outlook.Items sentMails = allFolderItems.Items;
                            // Only mail items are read. A non-mail item such as a meeting request
                            // or a delivery report is skipped.
                            foreach (Outlook.MailItem item in sentMails.OfType<Outlook.MailItem>())
                            {
                                MBSMSSOutlookMail mail = new MBSMSSOutlookMail();
                                // Each property read is a separate COM call. A failing read jumps
                                // to the catch, and the mails already added stay in the list.
                                mail.Subject = item.Subject;
                                mail.From = item.SenderName;
                                mail.BCC = item.BCC;
                                mail.CC = item.CC;
                                mail.Body = item.Body;
                                mail.HTMLBody = item.HTMLBody;
                                mail.FromMail = item.SenderEmailAddress;
                                mail.To = item.To;
                                mail.Unread = item.UnRead;
                                // Importance is stored as Priority and ReceivedTime as
                                // ReceivedDate. ReceivedDate is the sort key below.
                                mail.Priority = item.Importance;
                                mail.ReceivedDate = item.ReceivedTime;
                                allMails.Add(mail);
                            }
                        }
                        else
                        {
                            // Taking this branch leaves the list empty. The message goes to the
                            // shared instance for the caller to show.
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook.";
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception in the try, including a failed Application creation or folder
                    // lookup, is reported with the same text as the no-explorer case. The two
                    // cannot be told apart from ErrorMessage.
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook.";
                }
            }
            // OrderBy is stable, so mails with equal ReceivedDate keep their folder order.
            List<MBSMSSOutlookMail> sortedMails =
                allMails.OrderBy(item => item.ReceivedDate)
                .ToList();

            return sortedMails;
        }

        /// <summary>
        /// Returns at most the 25 most recently received mail items from Deleted Items, put back
        /// into oldest-first order. Error handling follows GetAllSendMails, with its own message
        /// text. If Outlook is not running, the result is empty and no message is set.
        /// </summary>
        public static List<MBSMSSOutlookMail> GetAllDeletedMails()
        {
            List<MBSMSSOutlookMail> allMails = new List<MBSMSSOutlookMail>();
            allMails.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allFolderItems =
                                app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems);
                            Outlook.Items deletedMails = allFolderItems.Items;
                            // OfType(...).ToArray() collects the mail items of the whole folder
                            // before anything is copied. Non-mail items are skipped.
                            Outlook.MailItem[] mailItems = deletedMails.OfType<Outlook.MailItem>().ToArray();
                            // The sort is descending, so Take keeps the 25 newest items. For
                            // example, with 40 mails, the 15 oldest are dropped. Skip(0) leaves
                            // the sequence unchanged.
                            Outlook.MailItem[] last25MailItems = mailItems.OrderByDescending(item => item.ReceivedTime).Skip(0).Take(25).ToArray();
                            // Only the kept items have their properties copied, so the COM reads
                            // below run at most 25 times, however large the folder is.
                            foreach (Outlook.MailItem item in last25MailItems)
                            {
                                MBSMSSOutlookMail mail = new MBSMSSOutlookMail();
                                mail.Subject = item.Subject;
                                mail.From = item.SenderName;
                                mail.BCC = item.BCC;
                                mail.CC = item.CC;
                                mail.Body = item.Body;
                                mail.HTMLBody = item.HTMLBody;
                                mail.FromMail = item.SenderEmailAddress;
                                mail.To = item.To;
                                mail.Unread = item.UnRead;
                                mail.Priority = item.Importance;
                                mail.ReceivedDate = item.ReceivedTime;
                                allMails.Add(mail);
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                }
            }
            // This sort turns the newest-first selection back into oldest-first order for the
            // caller. For example, if the kept mails run from Monday to Friday, Monday comes
            // first.
            List<MBSMSSOutlookMail> sortedMails =
                allMails.OrderBy(item => item.ReceivedDate)
                .ToList();

            return sortedMails;
        }

        /// <summary>
        /// get mails from the outlook inbox. needed for SM module
        /// </summary>
        /// <returns></returns>
        public static List<MBSMSSOutlookMail> GetAllUnreadMails()
        {
            // Reads the whole Inbox, not only unread mails. The 25 newest mail items are kept
            // whatever their read state. Each copy carries UnRead as Unread, so a caller can
            // filter on it.
            List<MBSMSSOutlookMail> allMails = new List<MBSMSSOutlookMail>();
            allMails.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allFolderItems =
                                app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderInbox);
                            Outlook.Items unreadMails = allFolderItems.Items;
                            // As in the deleted folder, any non-mail item in the inbox is
                            // skipped.
                            Outlook.MailItem[] mailItems = unreadMails.OfType<Outlook.MailItem>().ToArray();
                            // The descending order keeps the 25 newest inbox mails.
                            Outlook.MailItem[] last25MailItems = mailItems.OrderByDescending(item => item.ReceivedTime).Skip(0).Take(25).ToArray();

                            foreach (Outlook.MailItem item in last25MailItems)
                            {
                                MBSMSSOutlookMail mail = new MBSMSSOutlookMail();
                                mail.Subject = item.Subject;
                                mail.From = item.SenderName;
                                mail.BCC = item.BCC;
                                mail.CC = item.CC;
                                mail.Body = item.Body;
                                mail.HTMLBody = item.HTMLBody;
                                mail.FromMail = item.SenderEmailAddress;
                                mail.To = item.To;
                                mail.Unread = item.UnRead;
                                mail.Priority = item.Importance;
                                mail.ReceivedDate = item.ReceivedTime;
                                allMails.Add(mail);
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                }
            }
            // As in GetAllDeletedMails, the kept inbox mails are returned oldest first.
            List<MBSMSSOutlookMail> sortedMails =
                allMails.OrderBy(item => item.ReceivedDate)
                .ToList();

            return sortedMails;
        }

        /// <summary>
        /// get all contacts for SM module in outlook
        /// </summary>
        /// <returns>list of outlook contacts</returns>
        public static List<MBSMSSOutlookContact> GetAllContacts()
        {
            // Unlike the mail readers, this method has no try block. A COM error, for example
            // while reading a contact property, goes to the caller and no ErrorMessage is set.
            // Contacts keep folder order, with no sort and no limit.
            List<MBSMSSOutlookContact> allContacts = new List<MBSMSSOutlookContact>();
            allContacts.Clear();
            if (IsOutlookRunning())
            {
                Outlook.Application app = new Outlook.Application();
                if (app != null)
                {
                    if (app.ActiveExplorer() != null)
                    {
                        // The contacts are collected into an array first, so the whole folder is
                        // enumerated before any property is copied.
                        Outlook.MAPIFolder allFolderItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
                        Outlook.Items contactskItems = allFolderItems.Items;
                        // A non-contact item in the contacts folder, such as a distribution list,
                        // is skipped.
                        Outlook.ContactItem[] contactItems = contactskItems.OfType<Outlook.ContactItem>().ToArray();
                        foreach (Outlook.ContactItem item in contactItems)
                        {
                            MBSMSSOutlookContact mail = new MBSMSSOutlookContact();
                            mail.FirstName = item.FirstName;
                            mail.LastName = item.LastName;
                            mail.BusinessCompanyName = item.CompanyName;
                            mail.BusinessAddress = item.BusinessAddress;
                            // MobileTelephoneNumber fills both BusinessMobile and PersonalMobile,
                            // so the two fields always hold the same value.
                            mail.BusinessMobile = item.MobileTelephoneNumber;
                            mail.BusinessTelephone = item.BusinessTelephoneNumber;
                            mail.BusinessFax = item.BusinessFaxNumber;
                            mail.BusinessHomePage = item.BusinessHomePage;
                            mail.BusinessEMail1 = item.Email1Address;
                            mail.BusinessEMail2 = item.Email2Address;
                            mail.BusinessEMail3 = item.Email3Address;
                            mail.HomeTelephone = item.HomeTelephoneNumber;
                            mail.HomeFax = item.HomeFaxNumber;
                            mail.PersonalHomePage = item.PersonalHomePage;
                            mail.PersonalMobile = item.MobileTelephoneNumber;
                            allContacts.Add(mail);
                        }
                    }
                    else
                    {
                        Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'contacts'.";
                    }
                }
            }
            return allContacts;
        }

        /// <summary>
        /// get all tasks for SM module in outlook
        /// </summary>
        /// <returns>list of outlook tasks</returns>
        public static List<MBSMSSOutlookTask> GetAllTasks()
        {
            // Copies each task in the default Tasks folder in folder order, with no sort and no
            // limit. If Outlook is not running, the list is empty and ErrorMessage is untouched.
            List<MBSMSSOutlookTask> allTasks = new List<MBSMSSOutlookTask>();
            allTasks.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allTaskItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderTasks);
                            Outlook.Items tasksItems = allTaskItems.Items;
                            // The foreach casts each item to TaskItem, so a non-task item in the
                            // folder throws InvalidCastException. The catch then sets
                            // ErrorMessage, and the tasks copied before that item are returned.
                            foreach (Outlook.TaskItem item in tasksItems)
                            {
                                MBSMSSOutlookTask task = new MBSMSSOutlookTask();
                                task.Subject = item.Subject;
                                task.Body = item.Body;
                                task.ActualWork = item.ActualWork;
                                task.Complete = item.Complete;
                                task.DueDate = item.DueDate;
                                allTasks.Add(task);
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                }
            }
            return allTasks;
        }

        public static List<MBSMSSOutlookNote> GetAllNotes()
        {
            List<MBSMSSOutlookNote> allNotes = new List<MBSMSSOutlookNote>();
            allNotes.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allTaskItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderNotes);
                            Outlook.Items noteItems = allTaskItems.Items;
                            string body = "";
                            // The foreach casts each item to NoteItem, so any other item type in
                            // the Notes folder throws and lands in the catch.
                            foreach (Outlook.NoteItem item in noteItems)
                            {
                                body = item.Subject + " " + item.Body;
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                }
            }
            return allNotes;
        }

        public static List<MBSMSSOutlookAppointment> GetAllAppointments()
        {
            List<MBSMSSOutlookAppointment> allAppointments = new List<MBSMSSOutlookAppointment>();
            allAppointments.Clear();
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allTaskItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
                            Outlook.Items noteItems = allTaskItems.Items;
                            string body = "";
                            // Each calendar item is cast to AppointmentItem by the foreach. Any
                            // other type throws and lands in the catch.
                            foreach (Outlook.AppointmentItem item in noteItems)
                            {
                                body = item.Subject + " " + item.Body;
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'outlook tasks'.";
                }
            }
            return allAppointments;
        }
        #endregion

        #region methods to delete entries
        /// <summary>
        /// delete an outlook mail in outlook
        /// </summary>
        /// <param name="sentMail"></param>
        public static void DeleteSentOutlookMail(string sentMail)
        {
            // Deletes the first mail item in Sent Items whose Subject equals sentMail by an exact,
            // case-sensitive comparison, then stops. Later mails with the same subject stay. When
            // nothing matches, nothing happens and no message is set.
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allFolderItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderSentMail);
                            Outlook.Items sentMails = allFolderItems.Items;
                            foreach (Outlook.MailItem item in sentMails.OfType<Outlook.MailItem>())
                            {
                                if (item.Subject == sentMail)
                                {
                                    item.Delete();
                                    // Returning right after Delete also ends the enumeration of a
                                    // folder whose contents have just changed.
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                }
            }
        }

        /// <summary>
        /// delete an outlook mail in outlook
        /// </summary>
        /// <param name="deletedMail"></param>
        public static void DeleteTrashOutlookMail(string deletedMail)
        {
            // Runs the same first-match search as DeleteSentOutlookMail, but in Deleted Items. For
            // example, two trashed mails both titled Invoice need two calls to remove both.
            if (IsOutlookRunning())
            {
                try
                {
                    Outlook.Application app = new Outlook.Application();
                    if (app != null)
                    {
                        if (app.ActiveExplorer() != null)
                        {
                            Outlook.MAPIFolder allFolderItems = app.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDeletedItems);
                            Outlook.Items sentMails = allFolderItems.Items;
                            foreach (Outlook.MailItem item in sentMails.OfType<Outlook.MailItem>())
                            {
                                if (item.Subject == deletedMail)
                                {
                                    item.Delete();
                                    return;
                                }
                            }
                        }
                        else
                        {
                            Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                        }
                    }
                }
                catch
                {
                    Infrastructure.GlobalInstance.Instance.ErrorMessage = "please open outlook to retrieve 'unread' e-mails.";
                }
            }
        }
        #endregion

        /// <summary>
        /// True when at least one process named Outlook exists. That says nothing about an open
        /// window or a logged-on profile, which is why the readers also check ActiveExplorer. The
        /// catch rethrows, and every caller in this class calls this method outside its own try
        /// block, so a failure in the process lookup reaches that caller's caller.
        /// </summary>
        private static bool IsOutlookRunning()
        {
            try
            {
                System.Diagnostics.Process[] process =
                System.Diagnostics.Process.GetProcessesByName("Outlook");

                // Now test to see if the process is running
                if (process.Length == 0)
                    // It is not running 
                    return false;
                else
                    // It is running 
                    return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
