/*
 * Serves as the data context for the organizer pages. It holds a paged, filterable list and a
 * selection for each organizer item type: stored files (documents, images, video, audio) and
 * organizer items such as contacts, appointments, tasks, journals and conversations. It reacts to
 * commands raised through SeriesGlobalContext.ME. A display command first calls a static Display
 * method, which records the type in the shared static CurrentOrganizer and builds a page whose
 * list and edit areas bind to this context's properties by name. The matching Load method then
 * refills the collection and recomputes ItemCount and PageCount. Create, delete, save, download,
 * task-progress and audio commands branch on CurrentOrganizer and act on the matching Selected
 * property. Dispose detaches the handlers the constructor attaches.
 */
#region Using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows.Controls;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.DocumentHub.Components;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Controls.Elementary;
#endregion Using
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
  /// <summary>
  /// Inherits PrincipalGUID, UserGUID, PageSize, CurrentPage, PageCount, ItemCount, SelectedItem,
  /// NotifyPropertyChanged, Load and Dispose from SeriesBaseContext; every reload below reads the
  /// paging values from there. The principal and user GUIDs are read with .Value throughout, so
  /// they must be set before any organizer-item list or create form is requested.
  /// </summary>
  public class SeriesGlobalOrganizerContext : SeriesBaseContext
  {
    #region Private Fields
    /// <summary>
    /// Page layout built by the most recent DisplayTemplate call. Being static, it is shared by
    /// every instance and replaced by a fresh layout on each display, never updated in place.
    /// </summary>
    private static SeriesPageLayoutBase _pl;
    /// <summary>
    /// Item type currently on screen, written only by DisplayTemplate. Every command branch, reload
    /// and create form reads it, and the organizer-item Load methods pass
    /// CurrentOrganizer.ToString() as their type filter, so it must be set before they run. Being
    /// static, a value set through one instance is seen by all instances.
    /// </summary>
    private static OrganizerItemTypes CurrentOrganizer;
    /// <summary>
    /// Add context of the create form shown last. A form left open keeps it subscribed, and it
    /// would answer the next form's "CreateNewItemNow" first, so DisplayCreateNewWindow disposes
    /// it. Static like CurrentOrganizer, because the page's context may have been replaced since.
    /// </summary>
    private static SeriesBaseContext _AddContext;
    #endregion Private Fields
    #region Public Properties
    private string _Matchcode = string.Empty;
    /// <summary>
    /// Filter text passed to every list query and every count query, so both the shown page and
    /// PageCount follow it. The setter reloads only when the text actually differs from the old
    /// value; assigning the same text again runs no query.
    /// </summary>
    public string Matchcode
    {
      get { return _Matchcode; }
      set
      {
        string oldValue = _Matchcode;
        _Matchcode = value;
        if (oldValue != value)
        {
          // Load runs before PropertyChanged is raised, so listeners see the new filter with the
          // lists already refreshed for it.
          Load();
          NotifyPropertyChanged("Matchcode");
        }
      }
    }
    private string _NewJournalEntry = string.Empty;
    /// <summary>
    /// Title text for the create commands: journal, note and message entries all read it, and each
    /// successful create resets it to empty. Selecting a conversation fills it with that thread's
    /// title.
    /// </summary>
    public string NewJournalEntry
    {
      get { return _NewJournalEntry; }
      set { _NewJournalEntry = value; NotifyPropertyChanged("NewJournalEntry"); }
    }
    private string _NewJournalText = string.Empty;
    /// <summary>
    /// Body text sent together with NewJournalEntry to CreateItem; cleared along with it after each
    /// create.
    /// </summary>
    public string NewJournalText
    {
      get { return _NewJournalText; }
      set { _NewJournalText = value; NotifyPropertyChanged("NewJournalText"); }
    }
    private string _Recipient = string.Empty;
    /// <summary>
    /// Other party of a message, held as text. CreateNewMessageEntry sends only when this parses as
    /// a GUID and clears it afterwards; selecting a conversation fills it from the thread's owner
    /// or receiver.
    /// </summary>
    public string Recipient
    {
      get { return _Recipient; }
      set { _Recipient = value; NotifyPropertyChanged("Recipient"); }
    }
    #endregion Public Properties
    /// <summary>
    /// Path of the temporary audio copy written on play, so stopping can delete it again.
    /// </summary>
    private string Filename = string.Empty;
    /// <summary>
    /// Attaches handlers to the shared SeriesGlobalContext.ME events and to its own
    /// PropertyChanged. While attached, the event publisher holds a reference to this instance, and
    /// the instance keeps answering commands, paging and messages until Dispose removes each
    /// handler again.
    /// </summary>
    public SeriesGlobalOrganizerContext(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
    {
      SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
      SeriesGlobalContext.ME.ItemAdded += OnItemAdded;
      SeriesGlobalContext.ME.ItemDownloading += OnItemDownloading;
      // Listening to its own PropertyChanged lets PageSize and CurrentPage changes, whether from
      // bindings or from the paging handlers, trigger a save and reload.
      this.PropertyChanged += OnPropertyChanged;

      SeriesGlobalContext.ME.NextPaging += OnForwardPaging;
      SeriesGlobalContext.ME.PrePaging += OnBackwardPaging;

      SeriesGlobalContext.ME.RefreshMessage += OnRefreshMessageRun;

    }
    /// <summary>
    /// Calls the same Dispose used for explicit disposal, so base cleanup and the handler removals
    /// also happen when the object is collected.
    /// </summary>
    ~SeriesGlobalOrganizerContext()
    {
      Dispose();
    }
    /// <summary>
    /// Dispatches UI commands by their text in e.Command. The checks are separate if statements,
    /// not an else chain, so each is tested in turn. An event already handled by another subscriber
    /// is ignored. For the display commands the static Display method must run before the Load
    /// method, because it sets CurrentOrganizer, which the organizer-item loads use as their type
    /// filter.
    /// </summary>
    private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
    {
      if (e.Handled) return;
      if (e.Command == ("OrganizerDocument"))
      {
        // Every Display method returns true, so each display branch always marks the event handled
        // once the page is built.
        e.Handled = DisplayDocuments();
        LoadDocuments();
      }
      if (e.Command == ("OrganizerImage"))
      {
        e.Handled = DisplayImages();
        LoadImages();
      }
      if (e.Command == ("OrganizerVideo"))
      {
        e.Handled = DisplayVideos();
        LoadVideos();
      }
      if (e.Command == ("OrganizerAudio"))
      {
        e.Handled = DisplayAudio();
        LoadAudios();
      }
      if (e.Command == ("OrganizerContact"))
      {
        e.Handled = DisplayContacts();
        LoadContacts();
      }
      if (e.Command == ("OrganizerAppointment"))
      {
        e.Handled = DisplayAppointment();
        LoadAppointments();
      }
      if (e.Command == ("OrganizerConversation"))
      {
        e.Handled = DisplayConversations();
        LoadConversations();
      }
      if (e.Command == ("OrganizerJournal"))
      {
        e.Handled = DisplayJournal();
        LoadJournals();
      }
      if (e.Command == ("OrganizerLink"))
      {
        e.Handled = DisplayHyperlinks();
        LoadLinks();
      }
      if (e.Command == ("OrganizerNote"))
      {
        e.Handled = DisplayNotes();
        LoadNotes();
      }
      if (e.Command == ("OrganizerTask"))
      {
        e.Handled = DisplayTasks();
        LoadTasks();
      }
      if (e.Command == ("OrganizerReminder"))
      {
        e.Handled = DisplayReminder();
        LoadReminders();
      }
      if (e.Command == ("OrganizerAnnouncement"))
      {
        e.Handled = DisplayAnnouncements();
        LoadAnnouncements();
      }
      if (e.Command == ("OrganizerRating"))
      {
        e.Handled = DisplayRating();
        LoadRatings();
      }
      if (e.Command == ("OrganizerTaxonomy"))
      {
        e.Handled = DisplayTaxonomy();
        LoadTaxonomys();
      }
      if (e.Command == ("CreateNewItem"))
      {
        // The event is marked handled even when no master page exists and no form could be shown.
        DisplayCreateNewWindow();
        e.Handled = true;
      }
      if (e.Command == ("SaveSelectedItem"))
      {
        SaveAndReload();
        e.Handled = true;
      }
      if (e.Command == ("DeleteSelectedItem"))
      {
        // Only shows the delete window with the selected item's title; the actual removal happens
        // in the DeleteSelectedItemNow branch below.
        DisplayCreateDeleteWindow();
        e.Handled = true;
      }
      if (e.Command == ("DeleteSelectedItemNow"))
      {
        // File types are deleted through SELLARIOFile with the current mandant's GUID, organizer
        // items through SELLARIOOrganizerItem by GUID alone. Each branch does nothing when its
        // type has no selection, and reloads only the affected list.
        if (CurrentOrganizer == OrganizerItemTypes.Document)
        {
          if (SelectedDocument != null)
          {
            SELLARIOFile.DeleteItem(SelectedDocument.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            LoadDocuments();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Image)
        {
          if (SelectedImage != null)
          {
            SELLARIOFile.DeleteItem(SelectedImage.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            LoadImages();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Video)
        {
          if (SelectedVideo != null)
          {
            SELLARIOFile.DeleteItem(SelectedVideo.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            LoadVideos();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Audio)
        {
          if (SelectedAudio != null)
          {
            SELLARIOFile.DeleteItem(SelectedAudio.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            LoadAudios();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Contact)
        {
          if (SelectedContact != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedContact.GUID);
            LoadContacts();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Appointment)
        {
          if (SelectedAppointment != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedAppointment.GUID);
            LoadAppointments();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Task)
        {
          if (SelectedTask != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedTask.GUID);
            LoadTasks();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Reminder)
        {
          if (SelectedReminder != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedReminder.GUID);
            LoadReminders();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Note)
        {
          if (SelectedNote != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedNote.GUID);
            LoadNotes();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Hyperlink)
        {
          if (SelectedLink != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedLink.GUID);
            LoadLinks();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Announcement)
        {
          if (SelectedAnnouncement != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedAnnouncement.GUID);
            LoadAnnouncements();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Rating)
        {
          if (SelectedRating != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedRating.GUID);
            LoadRatings();
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Taxonomy)
        {
          if (SelectedTaxonomy != null)
          {
            SELLARIOOrganizerItem.DeleteItem(SelectedTaxonomy.GUID);
            LoadTaxonomys();
          }
        }
        // Deletes each item currently in TalkItems, which holds the messages LoadTalk fetched for
        // the selected thread, then reloads the thread list. Nothing is deleted unless a
        // conversation is selected.
        if (CurrentOrganizer == OrganizerItemTypes.Conversation)
        {
          if (SelectedConversation != null)
          {
            foreach (SELLARIOOrganizerItem item in TalkItems)
            {
              SELLARIOOrganizerItem.DeleteItem(item.GUID);
            }
            LoadConversations();
          }
        }
        // Same for journals, using the entries in EntryItems that LoadEntries fetched for the
        // selected journal; LoadJournals then also clears the selection.
        if (CurrentOrganizer == OrganizerItemTypes.Journal)
        {
          if (SelectedJournal != null)
          {
            foreach (SELLARIOOrganizerItem item in EntryItems)
            {
              SELLARIOOrganizerItem.DeleteItem(item.GUID);
            }
            LoadJournals();
          }
        }
        // Clearing the center area closes the delete window. If no master page is found the method
        // returns before marking the event handled, so later subscribers still see it unhandled.
        ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
        if (mp == null) return;
        mp.Center = null;
        e.Handled = true;
      }
      if (e.Command == ("DownloadOrganizerDocument"))
      {
        // The download commands only open the download window for the current selection. The bytes
        // are written later by OnItemDownloading, which expects that window as its sender. Without
        // a selection nothing opens, but the event is still marked handled.
        if (SelectedDocument != null)
        {
          DisplayDownloadWindow(SelectedDocument);
        }
        e.Handled = true;
      }
      if (e.Command == ("DownloadOrganizerImage"))
      {
        if (SelectedImage != null)
        {
          DisplayDownloadWindow(SelectedImage);
        }
        e.Handled = true;
      }
      if (e.Command == ("DownloadOrganizerAudio"))
      {
        if (SelectedAudio != null)
        {
          DisplayDownloadWindow(SelectedAudio);
        }
        e.Handled = true;
      }
      if (e.Command == ("DownloadOrganizerVideo"))
      {
        if (SelectedVideo != null)
        {
          DisplayDownloadWindow(SelectedVideo);
        }
        e.Handled = true;
      }
      // Progress commands act only while the task list is shown. Prop7 gets the percentage text
      // and Prop8 "false", except MarkOrganizerTaskAsDone, which sets "100 %" and "true". The
      // selected object is changed in place and written immediately with UpdateItem; the list
      // reloads even when nothing is selected.
      if (e.Command == ("MarkOrganizerTaskTo25"))
      {
        if (CurrentOrganizer == OrganizerItemTypes.Task)
        {
          if (SelectedTask != null)
          {
            SelectedTask.Prop7 = "25 %";
            SelectedTask.Prop8 = "false";
            SELLARIOOrganizerItem.UpdateItem(SelectedTask);
          }
          LoadTasks();
        }
        e.Handled = true;
      }
      if (e.Command == ("MarkOrganizerTaskTo50"))
      {
        if (CurrentOrganizer == OrganizerItemTypes.Task)
        {
          if (SelectedTask != null)
          {
            SelectedTask.Prop7 = "50 %";
            SelectedTask.Prop8 = "false";
            SELLARIOOrganizerItem.UpdateItem(SelectedTask);
          }
          LoadTasks();
        }
        e.Handled = true;
      }
      if (e.Command == ("MarkOrganizerTaskTo75"))
      {
        if (CurrentOrganizer == OrganizerItemTypes.Task)
        {
          if (SelectedTask != null)
          {
            SelectedTask.Prop7 = "75 %";
            SelectedTask.Prop8 = "false";
            SELLARIOOrganizerItem.UpdateItem(SelectedTask);
          }
          LoadTasks();
        }
        e.Handled = true;
      }
      if (e.Command == ("MarkOrganizerTaskAsDone"))
      {
        if (CurrentOrganizer == OrganizerItemTypes.Task)
        {
          if (SelectedTask != null)
          {
            SelectedTask.Prop7 = "100 %";
            SelectedTask.Prop8 = "true";
            SELLARIOOrganizerItem.UpdateItem(SelectedTask);
          }
          LoadTasks();
        }
        e.Handled = true;
      }
      if (e.Command == ("CreateNewJournalEntry"))
      {
        // Creates a journal entry from the two input fields for the current mandant and user, with
        // the enum name as the type text. The inputs are cleared before LoadJournals, which also
        // resets SelectedJournal and so empties EntryItems.
        SELLARIOOrganizerItem.CreateItem(NewJournalEntry, NewJournalText, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Journal.ToString());
        NewJournalEntry = string.Empty;
        NewJournalText = string.Empty;
        LoadJournals();
        e.Handled = true;
      }
      if (e.Command == ("CreateNewNoteEntry"))
      {
        // Note creation uses the same two input fields as journal entries and passes Note as the
        // type text; the fields are cleared before the note list reloads.
        SELLARIOOrganizerItem.CreateItem(NewJournalEntry, NewJournalText, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Note.ToString());
        NewJournalEntry = string.Empty;
        NewJournalText = string.Empty;
        LoadNotes();
        e.Handled = true;
      }
      if (e.Command == ("CreateNewMessageEntry"))
      {
        // A message is created only when Recipient is non-empty and passes
        // SELLARIOThisHelper.IsGUID. Otherwise nothing is created, the inputs stay filled so the
        // user can correct them, and e.Handled stays false.
        if (!string.IsNullOrEmpty(Recipient))
        {
          if (SELLARIOThisHelper.IsGUID(Recipient))
          {
            // Parsing and then calling ToString passes the recipient on in the standard hyphenated
            // GUID form, whatever accepted form was typed; for example, surrounding braces are
            // dropped.
            Guid gRecipient = new Guid(Recipient);
            SELLARIOOrganizerItem.CreateItem(NewJournalEntry, NewJournalText, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Conversation.ToString(), gRecipient.ToString());
            NewJournalEntry = string.Empty;
            NewJournalText = string.Empty;
            Recipient = string.Empty;
            LoadConversations();
            e.Handled = true;
          }
        }
      }


      // Playback copies the stored bytes to a file, because SELLARIOMedia.PlayMusic is given a
      // path. The copy goes into a Music folder under the execution path and is named by the
      // item's GUID followed by the stored FileExtension. That path is kept in Filename so the
      // stop command can delete the copy.
      if (e.Command == ("StartPlayingAudioAtOrganizer"))
      {
        if (SelectedAudio != null)
        {
          // Access errors and any other exception while copying or starting playback are caught
          // and dropped. The command is still marked handled and no message is shown.
          try
          {
            SELLARIOFile f = SELLARIOFile.GetItemWithFileArray(SelectedAudio.GUID, SelectedAudio.MandantGUID);


            string path = SELLARIOFileIO.GetExecutionPath() + "\\Music";
            // The folder is created on first use; CreateDirectory is reached only when it is
            // missing.
            if (!System.IO.Directory.Exists(path)) System.IO.Directory.CreateDirectory(path);

            Filename = path + "\\" + SelectedAudio.GUID + f.FileExtension;

            // An older copy with the same name is removed first, so the new bytes replace it
            // completely.
            if (System.IO.File.Exists(Filename)) System.IO.File.Delete(Filename);
            SELLARIOFileIO.WriteByteArray2HD(Filename, f.ByteArray);

            // PlayMusic runs only when the write actually produced the file.
            if (System.IO.File.Exists(Filename)) SELLARIOMedia.PlayMusic(Filename);


          }
          catch (UnauthorizedAccessException ex)
          {
          }
          catch (Exception ex)
          {
          }
        }
        e.Handled = true;
      }
      if (e.Command == ("StopPlayingAudioAtOrganizer"))
      {
        try
        {
          // Playback is stopped before the copy is deleted, since the copy is the file being
          // played. Errors here are swallowed the same way as on play.
          SELLARIOMedia.StopMusic();
          if (System.IO.File.Exists(Filename))
          {
            System.IO.File.Delete(Filename);
          }
        }
        catch (UnauthorizedAccessException ex)
        {
        }
        catch (Exception ex)
        {
        }
        e.Handled = true;
      }
    }
    /// <summary>
    /// Writes the selected file's bytes to the path chosen in the download window. It acts only
    /// when sender is a SeriesFileDownload and the command is FileDownload. The bytes are fetched
    /// with GetItemWithFileArray for the current mandant at this point.
    /// </summary>
    private void OnItemDownloading(object sender, SeriesItemWorkerArgs e)
    {
      if (e.Handled) return;
      SeriesFileDownload view = sender as SeriesFileDownload;
      if (view == null) return;


      string file = view.GetFullFileName();
      if (e.Command == ("FileDownload"))
      {
        SELLARIOFile Item;
        // Only the four file types write anything. For any other type, or with no selection, no
        // file is produced, but the window still closes and the open options below still run.
        if (CurrentOrganizer == OrganizerItemTypes.Document)
        {
          if (SelectedDocument != null)
          {
            Item = SELLARIOFile.GetItemWithFileArray(SelectedDocument.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            SELLARIOFileIO.WriteByteArray2HD(file, Item.ByteArray);
            e.Handled = true;
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Audio)
        {
          if (SelectedAudio != null)
          {
            Item = SELLARIOFile.GetItemWithFileArray(SelectedAudio.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            SELLARIOFileIO.WriteByteArray2HD(file, Item.ByteArray);
            e.Handled = true;
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Video)
        {
          if (SelectedVideo != null)
          {
            Item = SELLARIOFile.GetItemWithFileArray(SelectedVideo.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);
            SELLARIOFileIO.WriteByteArray2HD(file, Item.ByteArray);
            e.Handled = true;
          }
        }
        if (CurrentOrganizer == OrganizerItemTypes.Image)
        {
          if (SelectedImage != null)
          {
            Item = SELLARIOFile.GetItemWithFileArray(SelectedImage.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID);

            SELLARIOFileIO.WriteByteArray2HD(file, Item.ByteArray);
            e.Handled = true;
          }
        }

        // Closes the download window, then optionally opens the target folder and the written file
        // through Process.Start. A failure to open the folder shows a message asking the user to
        // select a folder.
        SeriesHelper.SetCenter(null);
        if (view.GetOpenFolder())
        {
          try
          {
            System.Diagnostics.Process.Start(view.GetFolderPath());
          }
          catch (Exception ex)
          {
            SeriesGlobalContext.ME.RunWorker(WorkerType.SimpleMessage, view, ("Please select a folder;"), null, Guid.Empty, null, 0);
          }
        }
        if (view.GetOpenFile())
        {
          try
          {
            System.Diagnostics.Process.Start(view.GetFullFileName());
          }
          catch (Exception ex)
          {
            SeriesGlobalContext.ME.RunWorker(WorkerType.SimpleMessage, view, (""), null, Guid.Empty, null, 0);
          }
        }
      }
    }
    /// <summary>
    /// Reloads the current list after an item was created elsewhere.
    /// </summary>
    private void OnItemAdded(object sender, SeriesItemWorkerArgs e)
    {
      if (e.Handled) return;
      // Only the list of the type now on screen is reloaded. The other types' collections refresh
      // when their page is next displayed, because each display command loads its list.
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Document:
          LoadDocuments();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Audio:
          LoadAudios();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Image:
          LoadImages();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Video:
          LoadVideos();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Contact:
          LoadContacts();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Appointment:
          LoadAppointments();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Task:
          LoadTasks();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Reminder:
          LoadReminders();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Hyperlink:
          LoadLinks();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Journal:
          LoadJournals();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Note:
          LoadNotes();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Announcement:
          LoadAnnouncements();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Conversation:
          LoadConversations();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Rating:
          LoadRatings();
          e.Handled = true;
          break;
        case OrganizerItemTypes.Taxonomy:
          LoadTaxonomys();
          e.Handled = true;
          break;
      }
    }
    /// <summary>
    /// A change of PageSize or CurrentPage saves the current selection and reloads, so the list
    /// always shows the page those values name. Other property names are ignored, including
    /// Matchcode, whose own setter already reloads.
    /// </summary>
    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == ("PageSize"))
      {
        SaveAndReload();
      }
      if (e.PropertyName == ("CurrentPage"))
      {
        SaveAndReload();
      }
    }
    /// <summary>
    /// Moves to the next page, wrapping from the last page back to page 1. It only acts when the
    /// event carries a SELLARIOOrganizerItem.
    /// </summary>
    private void OnForwardPaging(object sender, SeriesPagingWorkerArgs e)
    {
      SELLARIOOrganizerItem oi = e.DataObject as SELLARIOOrganizerItem;
      if (oi != null)
      {
        // Wraps at the end. For example, with PageCount 3, page 3 moves to 1 and page 2 moves to
        // 3. SaveAndReload then persists the current selection before the new page is fetched.
        if (CurrentPage == PageCount)
        {
          CurrentPage = 1;
        }
        else
        {
          CurrentPage += 1;
        }
        SaveAndReload();
      }
    }
    /// <summary>
    /// Moves to the previous page and stays on page 1 at the start, without wrapping. It only acts
    /// for a SELLARIOOrganizerItem payload.
    /// </summary>
    private void OnBackwardPaging(object sender, SeriesPagingWorkerArgs e)
    {
      SELLARIOOrganizerItem oi = e.DataObject as SELLARIOOrganizerItem;
      if (oi != null)
      {
        // Clamps at the start. For example, page 3 goes to 2 and page 1 stays 1; any value at or
        // below 1 is set to 1.
        if (CurrentPage > 1)
        {
          CurrentPage -= 1;
        }
        else
        {
          CurrentPage = 1;
        }
        SaveAndReload();
      }
    }
    private void OnRefreshMessageRun(object sender, SeriesMessageWorkerArgs e)
    {
      // A #SeriesFileUploaded message triggers a full Load, which refreshes the list of the
      // current type, so a new upload appears without reopening the page.
      if (e.Handled) return;
      if (e.Command == ("#SeriesFileUploaded"))
      {
        this.Load();
        e.Handled = true;
      }
    }
    /// <summary>
    /// Shows the create form for the current organizer type in the master page's center area. File,
    /// appointment, contact, link, reminder and task forms get their own add context carrying the
    /// type; announcement, rating and taxonomy forms get a SeriesAddNoteContext as DataContext.
    /// The others build their form without one.
    /// </summary>
    private void DisplayCreateNewWindow()
    {
      // Without a master page there is nowhere to show a form, so the method returns before the
      // previous add context is disposed, and that context is kept.
      ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
      if (mp == null) return;


      if (_AddContext != null) _AddContext.Dispose();
      _AddContext = null;

      // Note, journal and conversation leave _AddContext null after the disposal above, because
      // their forms receive no context here.
      SeriesNewWindow layout = new SeriesNewWindow();
      Control content = null;
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Document:
          SeriesAddFileContext documentContext = new SeriesAddFileContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          documentContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = documentContext;
          content = new SeriesOrganizerCreateDocument(documentContext);
          break;
        case OrganizerItemTypes.Audio:
          SeriesAddFileContext audioContext = new SeriesAddFileContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          audioContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = audioContext;
          content = new SeriesOrganizerCreateAudio(audioContext);
          break;
        case OrganizerItemTypes.Image:
          SeriesAddFileContext imageContext = new SeriesAddFileContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          imageContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = imageContext;
          content = new SeriesOrganizerCreateImage(imageContext);
          break;
        case OrganizerItemTypes.Video:
          SeriesAddFileContext videoContext = new SeriesAddFileContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          videoContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = videoContext;
          content = new SeriesOrganizerCreateVideo(videoContext);
          break;
        case OrganizerItemTypes.Announcement:
          SeriesAddNoteContext announcementContext = new SeriesAddNoteContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          announcementContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = announcementContext;
          content = new SeriesOrganizerCreateAnnouncement() { DataContext = announcementContext };
          break;
        case OrganizerItemTypes.Appointment:
          SeriesAddAppointmentContext appointmentContext = new SeriesAddAppointmentContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          appointmentContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = appointmentContext;
          content = new SeriesOrganizerCreateAppointment(appointmentContext);
          break;
        case OrganizerItemTypes.Contact:
          SeriesAddContactContext contactContext = new SeriesAddContactContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          contactContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = contactContext;
          content = new SeriesOrganizerCreateContact(contactContext);
          break;
        case OrganizerItemTypes.Hyperlink:
          SeriesAddHyperlinkContext hyperlinkContext = new SeriesAddHyperlinkContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          hyperlinkContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = hyperlinkContext;
          content = new SeriesOrganizerCreateHyperlink(hyperlinkContext);
          break;
        case OrganizerItemTypes.Reminder:
          SeriesAddReminderContext reminderContext = new SeriesAddReminderContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          reminderContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = reminderContext;
          content = new SeriesOrganizerCreateReminder(reminderContext);
          break;
        case OrganizerItemTypes.Task:
          SeriesAddTaskContext taskContext = new SeriesAddTaskContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          taskContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = taskContext;
          content = new SeriesOrganizerCreateTask(taskContext);
          break;
        case OrganizerItemTypes.Note:
          content = new SeriesOrganizerCreateNote();
          break;
        case OrganizerItemTypes.Journal:
          content = new SeriesOrganizerCreateJournal();
          break;
        case OrganizerItemTypes.Conversation:
          content = new SeriesOrganizerCreateConversation();
          break;
        case OrganizerItemTypes.Rating:
          SeriesAddNoteContext ratingContext = new SeriesAddNoteContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          ratingContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = ratingContext;
          content = new SeriesOrganizerCreateRating() { DataContext = ratingContext };
          break;
        case OrganizerItemTypes.Taxonomy:
          SeriesAddNoteContext taxonomyContext = new SeriesAddNoteContext(this.PrincipalGUID.Value, this.UserGUID.Value);
          taxonomyContext.CurrentOrganizer = CurrentOrganizer;
          _AddContext = taxonomyContext;
          content = new SeriesOrganizerCreateTaxonomy() { DataContext = taxonomyContext };
          break;
      }
      // If CurrentOrganizer matches no case, the window is still shown in the center area, with no
      // content set.
      if (content != null)
      {
        layout.Content = content;
      }
      mp.Center = layout;
    }
    /// <summary>
    /// Shows a delete window titled with the selected item of the current type. Every case returns
    /// early when its type has no selection, so no window opens for an empty selection.
    /// </summary>
    private void DisplayCreateDeleteWindow()
    {
      ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
      if (mp == null) return;

      SeriesDeleteWindow layout = new SeriesDeleteWindow();
      Control content = null;
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Announcement:
          if (SelectedAnnouncement == null) return;
          layout.ItemTitle = SelectedAnnouncement.Title;
          break;
        case OrganizerItemTypes.Appointment:
          if (SelectedAppointment == null) return;
          layout.ItemTitle = SelectedAppointment.Title;
          break;
        case OrganizerItemTypes.Audio:
          if (SelectedAudio == null) return;
          layout.ItemTitle = SelectedAudio.Title;
          break;
        case OrganizerItemTypes.Contact:
          if (SelectedContact == null) return;
          layout.ItemTitle = SelectedContact.Title;
          break;
        case OrganizerItemTypes.Conversation:
          if (SelectedConversation == null) return;
          layout.ItemTitle = SelectedConversation.Title;
          break;
        case OrganizerItemTypes.Document:
          if (SelectedDocument == null) return;
          layout.ItemTitle = SelectedDocument.Title;
          break;
        case OrganizerItemTypes.Hyperlink:
          if (SelectedLink == null) return;
          layout.ItemTitle = SelectedLink.Title;
          break;
        case OrganizerItemTypes.Image:
          if (SelectedImage == null) return;
          layout.ItemTitle = SelectedImage.Title;
          break;
        case OrganizerItemTypes.Journal:
          if (SelectedJournal == null) return;
          layout.ItemTitle = SelectedJournal.Title;
          break;
        case OrganizerItemTypes.Note:
          if (SelectedNote == null) return;
          layout.ItemTitle = SelectedNote.Title;
          break;
        case OrganizerItemTypes.Rating:
          if (SelectedRating == null) return;
          layout.ItemTitle = SelectedRating.Title;
          break;
        case OrganizerItemTypes.Reminder:
          if (SelectedReminder == null) return;
          layout.ItemTitle = SelectedReminder.Title;
          break;
        case OrganizerItemTypes.Task:
          if (SelectedTask == null) return;
          layout.ItemTitle = SelectedTask.Title;
          break;
        case OrganizerItemTypes.Taxonomy:
          if (SelectedTaxonomy == null) return;
          layout.ItemTitle = SelectedTaxonomy.Title;
          break;
        case OrganizerItemTypes.Video:
          if (SelectedVideo == null) return;
          layout.ItemTitle = SelectedVideo.Title;
          break;
      }
      if (content != null)
      {
        layout.Content = content;
      }
      mp.Center = layout;
    }
    /// <summary>
    /// Passes the stored file name to a new download window in the center area. The destination and
    /// the open-folder and open-file choices are read back from that window in OnItemDownloading.
    /// </summary>
    private void DisplayDownloadWindow(SELLARIOFile item)
    {
      ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
      if (mp == null) return;
      SeriesFileDownload layout = new SeriesFileDownload();
      layout.FileName = item.FileName;
      mp.Center = layout;
    }
    #region Document
    private ObservableCollection<SELLARIOFile> _DocumentItems = new ObservableCollection<SELLARIOFile>();
    /// <summary>
    /// DisplayDocuments binds the list container to this property by the string "DocumentItems".
    /// Renaming any collection or Selected property here must also change the matching string in
    /// its Display method.
    /// </summary>
    public ObservableCollection<SELLARIOFile> DocumentItems
    {
      get { return _DocumentItems; }
      set { _DocumentItems = value; NotifyPropertyChanged("DocumentItems"); }
    }
    private SELLARIOFile _SelectedDocument = null;
    public SELLARIOFile SelectedDocument
    {
      get { return _SelectedDocument; }
      set { _SelectedDocument = value; NotifyPropertyChanged("SelectedDocument"); }
    }
    /// <summary>
    /// Reloads the current page of documents and keeps the selection by GUID. The selected GUID is
    /// saved before Clear; after the refill, the item with that GUID is selected again, or the
    /// selection becomes null when that item is not on this page. Unlike the organizer-item loads,
    /// the type filter is the fixed Document text, not CurrentOrganizer.
    /// </summary>
    private void LoadDocuments()
    {
      Guid gSelected = Guid.Empty;

      if (SelectedDocument != null)
      {
        gSelected = SelectedDocument.GUID;
      }
      DocumentItems.Clear();
      SELLARIOFile[] items = SELLARIOFile.GetAllItemsByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Document.ToString(), this.PageSize, this.CurrentPage, this.Matchcode);
      foreach (SELLARIOFile item in items)
      {
        DocumentItems.Add(item);
      }
      if (gSelected != Guid.Empty) SelectedDocument = DocumentItems.Where(item => item.GUID == gSelected).FirstOrDefault();

      // PageCount is the ceiling of ItemCount divided by PageSize. For example, 23 items at 10 per
      // page give 2, plus 1 for the remainder, so 3; 20 items give exactly 2; 0 items give 0.
      // PageSize must not be 0, because the integer division would throw.
      int count = SELLARIOFile.GetAllItemsSizeByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Document.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Document
    #region Image
    private ObservableCollection<SELLARIOFile> _ImageItems = new ObservableCollection<SELLARIOFile>();
    public ObservableCollection<SELLARIOFile> ImageItems
    {
      get { return _ImageItems; }
      set { _ImageItems = value; NotifyPropertyChanged("ImageItems"); }
    }
    private SELLARIOFile _SelectedImage = null;
    public SELLARIOFile SelectedImage
    {
      get { return _SelectedImage; }
      set { _SelectedImage = value; NotifyPropertyChanged("SelectedImage"); }
    }
    /// <summary>
    /// Same flow as LoadDocuments with the Image type: the selection is kept by GUID, and the count
    /// is queried separately with the same Matchcode.
    /// </summary>
    private void LoadImages()
    {
      Guid gSelected = Guid.Empty;
      if (SelectedImage != null)
      {
        gSelected = SelectedImage.GUID;
      }

      ImageItems.Clear();
      SELLARIOFile[] items = SELLARIOFile.GetAllItemsByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Image.ToString(), this.PageSize, this.CurrentPage, this.Matchcode);
      foreach (SELLARIOFile item in items)
      {
        ImageItems.Add(item);
      }
      if (gSelected != Guid.Empty) SelectedImage = ImageItems.Where(item => item.GUID == gSelected).FirstOrDefault();

      int count = SELLARIOFile.GetAllItemsSizeByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Image.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Image
    #region Video
    private ObservableCollection<SELLARIOFile> _VideoItems = new ObservableCollection<SELLARIOFile>();
    public ObservableCollection<SELLARIOFile> VideoItems
    {
      get { return _VideoItems; }
      set { _VideoItems = value; NotifyPropertyChanged("VideoItems"); }
    }
    private SELLARIOFile _SelectedVideo = null;
    public SELLARIOFile SelectedVideo
    {
      get { return _SelectedVideo; }
      set { _SelectedVideo = value; NotifyPropertyChanged("SelectedVideo"); }
    }
    /// <summary>
    /// Same flow as LoadDocuments with the Video type, including the GUID-based selection restore
    /// and the page count.
    /// </summary>
    private void LoadVideos()
    {
      Guid gSelected = Guid.Empty;

      if (SelectedVideo != null)
      {
        gSelected = SelectedVideo.GUID;
      }

      VideoItems.Clear();
      SELLARIOFile[] items = SELLARIOFile.GetAllItemsByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Video.ToString(), this.PageSize, this.CurrentPage, this.Matchcode);
      foreach (SELLARIOFile item in items)
      {
        VideoItems.Add(item);
      }
      if (gSelected != Guid.Empty) SelectedVideo = VideoItems.Where(item => item.GUID == gSelected).FirstOrDefault();

      int count = SELLARIOFile.GetAllItemsSizeByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Video.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Video
    #region Audio
    private ObservableCollection<SELLARIOFile> _AudioItems = new ObservableCollection<SELLARIOFile>();
    public ObservableCollection<SELLARIOFile> AudioItems
    {
      get { return _AudioItems; }
      set { _AudioItems = value; NotifyPropertyChanged("AudioItems"); }
    }
    private SELLARIOFile _SelectedAudio = null;
    /// <summary>
    /// Used by the play, download and delete commands; LoadAudios restores it by GUID after each
    /// reload.
    /// </summary>
    public SELLARIOFile SelectedAudio
    {
      get { return _SelectedAudio; }
      set { _SelectedAudio = value; NotifyPropertyChanged("SelectedAudio"); }
    }
    /// <summary>
    /// Same flow as LoadDocuments with the Audio type; a selection that drops off the current page
    /// becomes null, which disables play and download.
    /// </summary>
    private void LoadAudios()
    {
      Guid gSelected = Guid.Empty;

      if (SelectedAudio != null)
      {
        gSelected = SelectedAudio.GUID;
      }

      AudioItems.Clear();
      SELLARIOFile[] items = SELLARIOFile.GetAllItemsByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Audio.ToString(), this.PageSize, this.CurrentPage, this.Matchcode);
      foreach (SELLARIOFile item in items)
      {
        AudioItems.Add(item);
      }
      if (gSelected != Guid.Empty) SelectedAudio = AudioItems.Where(item => item.GUID == gSelected).FirstOrDefault();

      int count = SELLARIOFile.GetAllItemsSizeByReference(GlobalSecurityConfiguration.Instance.CurrentUser.GUID, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, OrganizerItemTypes.Audio.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Audio
    #region Contact
    private ObservableCollection<SELLARIOOrganizerItem> _ContactItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> ContactItems
    {
      get { return _ContactItems; }
      set { _ContactItems = value; NotifyPropertyChanged("ContactItems"); }
    }
    private SELLARIOOrganizerItem _SelectedContact = null;
    public SELLARIOOrganizerItem SelectedContact
    {
      get { return _SelectedContact; }
      // Besides notifying, a contact with a non-empty Prop3 sends that text to refresh listeners
      // under the #FindBingMapsAddressByParam command. The listeners are called with this context
      // as sender on every selection of such a contact.
      set
      {
        _SelectedContact = value;
        NotifyPropertyChanged("SelectedContact");
        if (value != null)
        {
          if (!string.IsNullOrEmpty(value.Prop3))
          {
            SeriesGlobalContext.ME.RunRefreshDirectly(this, ("#FindBingMapsAddressByParam"), value.Prop3, null, null, 0);
          }
        }
      }
    }
    /// <summary>
    /// The organizer-item loads pass CurrentOrganizer.ToString() as the type, so this returns
    /// contacts only while CurrentOrganizer is Contact. Unlike the file loads, the selection is not
    /// restored after Clear.
    /// </summary>
    private void LoadContacts()
    {
      ContactItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        ContactItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Contact
    #region Journal
    private ObservableCollection<SELLARIOOrganizerItem> _JournalItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> JournalItems
    {
      get { return _JournalItems; }
      set { _JournalItems = value; NotifyPropertyChanged("JournalItems"); }
    }
    private ObservableCollection<SELLARIOOrganizerItem> _EntryItems = new ObservableCollection<SELLARIOOrganizerItem>();
    /// <summary>
    /// Child entries of SelectedJournal, refilled by LoadEntries whenever the selection changes.
    /// The journal page shows them, and the delete command removes each of them.
    /// </summary>
    public ObservableCollection<SELLARIOOrganizerItem> EntryItems
    {
      get { return _EntryItems; }
      set { _EntryItems = value; NotifyPropertyChanged("EntryItems"); }
    }
    private SELLARIOOrganizerItem _SelectedJournal = null;
    public SELLARIOOrganizerItem SelectedJournal
    {
      get { return _SelectedJournal; }
      // Entries load before PropertyChanged is raised, so bindings see the matching EntryItems
      // together with the new selection; a null selection just empties them.
      set
      {
        _SelectedJournal = value;
        LoadEntries();
        NotifyPropertyChanged("SelectedJournal");
      }
    }
    /// <summary>
    /// Fills the list with main items only, through GetMainItems; the page count comes from
    /// GetAllItemsSize with the same filter.
    /// </summary>
    private void LoadJournals()
    {
      // Clearing the selection first runs LoadEntries through the setter. This way the entry list
      // never keeps children of a journal that may not be on the new page.
      SelectedJournal = null;
      JournalItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetMainItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        JournalItems.Add(item);
      }
      EntryItems.Clear();

      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    /// <summary>
    /// Entries are matched to their journal through its Title passed to GetChildItems, not through
    /// its GUID, and they are not paged.
    /// </summary>
    private void LoadEntries()
    {
      EntryItems.Clear();
      if (SelectedJournal != null)
      {
        SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetChildItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), SelectedJournal.Title).ToArray();
        foreach (SELLARIOOrganizerItem item in items)
        {
          EntryItems.Add(item);
        }
      }
    }
    #endregion Journal
    #region Appointment
    private ObservableCollection<SELLARIOOrganizerItem> _AppointmentItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> AppointmentItems
    {
      get { return _AppointmentItems; }
      set { _AppointmentItems = value; NotifyPropertyChanged("AppointmentItems"); }
    }
    private SELLARIOOrganizerItem _SelectedAppointment = null;
    public SELLARIOOrganizerItem SelectedAppointment
    {
      get { return _SelectedAppointment; }
      set { _SelectedAppointment = value; NotifyPropertyChanged("SelectedAppointment"); }
    }
    /// <summary>
    /// Same flow as LoadContacts; it returns appointments only while CurrentOrganizer is
    /// Appointment, and it keeps no selection.
    /// </summary>
    private void LoadAppointments()
    {
      AppointmentItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        AppointmentItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Appointment
    #region Conversation
    private ObservableCollection<SELLARIOOrganizerItem> _ConversationItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> ConversationItems
    {
      get { return _ConversationItems; }
      set { _ConversationItems = value; NotifyPropertyChanged("ConversationItems"); }
    }
    private ObservableCollection<SELLARIOOrganizerItem> _TalkItems = new ObservableCollection<SELLARIOOrganizerItem>();
    /// <summary>
    /// Messages of SelectedConversation, filled by LoadTalk. The conversation page lists them, and
    /// the delete command removes each of them.
    /// </summary>
    public ObservableCollection<SELLARIOOrganizerItem> TalkItems
    {
      get { return _TalkItems; }
      set { _TalkItems = value; NotifyPropertyChanged("TalkItems"); }
    }
    private SELLARIOOrganizerItem _SelectedConversation = null;
    public SELLARIOOrganizerItem SelectedConversation
    {
      get { return _SelectedConversation; }
      // Prefills NewJournalEntry with the thread title, which CreateNewMessageEntry passes as the
      // first argument to CreateItem. Recipient becomes the owner when the owner is not the
      // current user, then the receiver when one exists that is not the current user, so the
      // receiver wins if both differ. With a null value, the property access throws inside the try
      // and the empty catch absorbs it, so LoadTalk still clears TalkItems and the change is still
      // announced.
      set
      {
        _SelectedConversation = value;
        if (value != null) this.NewJournalEntry = value.Title;
        try
        {
          if (value.OwnerGUID != GlobalSecurityConfiguration.Instance.CurrentUser.GUID)
          {
            Recipient = value.OwnerGUID.ToString();
          }
          if (value.ReceiverGUID.HasValue)
          {
            if (value.ReceiverGUID.Value != GlobalSecurityConfiguration.Instance.CurrentUser.GUID)
            {
              Recipient = value.ReceiverGUID.Value.ToString();
            }
          }
        }
        catch (Exception ex)
        {

        }
        LoadTalk();
        NotifyPropertyChanged("SelectedConversation");
      }
    }
    /// <summary>
    /// Like LoadJournals, it lists main items only, but it leaves SelectedConversation and
    /// TalkItems as they were.
    /// </summary>
    private void LoadConversations()
    {
      ConversationItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetMainItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        ConversationItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    /// <summary>
    /// Fetches the thread's messages through GetChildItems using the selected conversation's Title,
    /// without paging.
    /// </summary>
    private void LoadTalk()
    {
      TalkItems.Clear();
      if (SelectedConversation != null)
      {
        SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetChildItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), SelectedConversation.Title).ToArray();
        foreach (SELLARIOOrganizerItem item in items)
        {
          TalkItems.Add(item);
        }
      }
    }
    #endregion Conversation
    #region Link
    private ObservableCollection<SELLARIOOrganizerItem> _LinkItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> LinkItems
    {
      get { return _LinkItems; }
      set { _LinkItems = value; NotifyPropertyChanged("LinkItems"); }
    }
    private SELLARIOOrganizerItem _SelectedLink = null;
    public SELLARIOOrganizerItem SelectedLink
    {
      get { return _SelectedLink; }
      set { _SelectedLink = value; NotifyPropertyChanged("SelectedLink"); }
    }
    /// <summary>
    /// Same flow as LoadContacts; the result depends on CurrentOrganizer being Hyperlink, and no
    /// selection is restored.
    /// </summary>
    private void LoadLinks()
    {
      LinkItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        LinkItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Link
    #region Note
    private ObservableCollection<SELLARIOOrganizerItem> _NoteItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> NoteItems
    {
      get { return _NoteItems; }
      set { _NoteItems = value; NotifyPropertyChanged("NoteItems"); }
    }
    private SELLARIOOrganizerItem _SelectedNote = null;
    public SELLARIOOrganizerItem SelectedNote
    {
      get { return _SelectedNote; }
      set { _SelectedNote = value; NotifyPropertyChanged("SelectedNote"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for notes; the selection is not restored, so a save or page change
    /// leaves no note selected.
    /// </summary>
    private void LoadNotes()
    {
      NoteItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        NoteItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Note
    #region Task
    private ObservableCollection<SELLARIOOrganizerItem> _TaskItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> TaskItems
    {
      get { return _TaskItems; }
      set { _TaskItems = value; NotifyPropertyChanged("TaskItems"); }
    }
    private SELLARIOOrganizerItem _SelectedTask = null;
    /// <summary>
    /// Changed in place by the progress commands, which write Prop7 and Prop8 on this object before
    /// UpdateItem.
    /// </summary>
    public SELLARIOOrganizerItem SelectedTask
    {
      get { return _SelectedTask; }
      set { _SelectedTask = value; NotifyPropertyChanged("SelectedTask"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for tasks. The progress commands call this after each update, so
    /// the list shows the new percentage, and the selection is cleared.
    /// </summary>
    private void LoadTasks()
    {
      TaskItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        TaskItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Task
    #region Reminder
    private ObservableCollection<SELLARIOOrganizerItem> _ReminderItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> ReminderItems
    {
      get { return _ReminderItems; }
      set { _ReminderItems = value; NotifyPropertyChanged("ReminderItems"); }
    }
    private SELLARIOOrganizerItem _SelectedReminder = null;
    public SELLARIOOrganizerItem SelectedReminder
    {
      get { return _SelectedReminder; }
      set { _SelectedReminder = value; NotifyPropertyChanged("SelectedReminder"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for reminders, with the type taken from CurrentOrganizer.
    /// </summary>
    private void LoadReminders()
    {
      ReminderItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        ReminderItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Reminder
    #region Rating
    private ObservableCollection<SELLARIOOrganizerItem> _RatingItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> RatingItems
    {
      get { return _RatingItems; }
      set { _RatingItems = value; NotifyPropertyChanged("RatingItems"); }
    }
    // The rating, taxonomy and announcement forms (IMBSRating, IMBSTaxonomy, IMBSAnnouncement) bind
    // SelectedItem, so these selections are also the context's SelectedItem.
    private SELLARIOOrganizerItem _SelectedRating = null;
    public SELLARIOOrganizerItem SelectedRating
    {
      get { return _SelectedRating; }
      set { _SelectedRating = value; SelectedItem = value; NotifyPropertyChanged("SelectedRating"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for ratings. Because SelectedRating is not restored, SelectedItem
    /// keeps pointing at the previous object until another rating is selected.
    /// </summary>
    private void LoadRatings()
    {
      RatingItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        RatingItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Rating
    #region Taxonomy
    private ObservableCollection<SELLARIOOrganizerItem> _TaxonomyItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> TaxonomyItems
    {
      get { return _TaxonomyItems; }
      set { _TaxonomyItems = value; NotifyPropertyChanged("TaxonomyItems"); }
    }
    private SELLARIOOrganizerItem _SelectedTaxonomy = null;
    public SELLARIOOrganizerItem SelectedTaxonomy
    {
      get { return _SelectedTaxonomy; }
      set { _SelectedTaxonomy = value; SelectedItem = value; NotifyPropertyChanged("SelectedTaxonomy"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for taxonomies, with the same page-count rule.
    /// </summary>
    private void LoadTaxonomys()
    {
      TaxonomyItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        TaxonomyItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    #endregion Taxonomy
    #region Announcement
    private ObservableCollection<SELLARIOOrganizerItem> _AnnouncementItems = new ObservableCollection<SELLARIOOrganizerItem>();
    public ObservableCollection<SELLARIOOrganizerItem> AnnouncementItems
    {
      get { return _AnnouncementItems; }
      set { _AnnouncementItems = value; NotifyPropertyChanged("AnnouncementItems"); }
    }
    private SELLARIOOrganizerItem _SelectedAnnouncement = null;
    public SELLARIOOrganizerItem SelectedAnnouncement
    {
      get { return _SelectedAnnouncement; }
      set { _SelectedAnnouncement = value; SelectedItem = value; NotifyPropertyChanged("SelectedAnnouncement"); }
    }
    /// <summary>
    /// Same flow as LoadContacts for announcements.
    /// </summary>
    private void LoadAnnouncements()
    {
      AnnouncementItems.Clear();
      SELLARIOOrganizerItem[] items = SELLARIOOrganizerItem.GetAllItems(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.PageSize, this.CurrentPage, this.Matchcode).ToArray();
      foreach (SELLARIOOrganizerItem item in items)
      {
        AnnouncementItems.Add(item);
      }
      int count = SELLARIOOrganizerItem.GetAllItemsSize(this.PrincipalGUID.Value, this.UserGUID.Value, CurrentOrganizer.ToString(), this.Matchcode);
      this.ItemCount = count;
      int page = this.ItemCount / this.PageSize;
      if (ItemCount % PageSize != 0)
      {
        page += 1;
      }
      this.PageCount = page;
    }
    /// <summary>
    /// Each Display method only passes DisplayTemplate its page title, the names of its collection
    /// and selection properties, the edit interface type and the organizer type. Each one always
    /// returns true. Being static, they change the shared CurrentOrganizer and _pl for every
    /// instance.
    /// </summary>
    public static bool DisplayAnnouncements()
    {
      DisplayTemplate("my Announcements", "AnnouncementItems", "SelectedAnnouncement", typeof(IMBSAnnouncement), OrganizerItemTypes.Announcement);
      return true;
    }
    public static bool DisplayTaxonomy()
    {
      DisplayTemplate("my Taxonomy", "TaxonomyItems", "SelectedTaxonomy", typeof(IMBSTaxonomy), OrganizerItemTypes.Taxonomy);
      return true;
    }
    public static bool DisplayRating()
    {
      DisplayTemplate("my Ratings", "RatingItems", "SelectedRating", typeof(IMBSRating), OrganizerItemTypes.Rating);
      return true;
    }
    public static bool DisplayReminder()
    {
      DisplayTemplate("my Reminder", "ReminderItems", "SelectedReminder", typeof(IMBSReminder), OrganizerItemTypes.Reminder);
      return true;
    }
    public static bool DisplayTasks()
    {
      DisplayTemplate("my Tasks", "TaskItems", "SelectedTask", typeof(IMBSTask), OrganizerItemTypes.Task);
      return true;
    }
    public static bool DisplayNotes()
    {
      DisplayTemplate("my Notes", "NoteItems", "SelectedNote", typeof(IMBSNotes), OrganizerItemTypes.Note);
      return true;
    }
    public static bool DisplayHyperlinks()
    {
      DisplayTemplate("my Hyperlinks", "LinkItems", "SelectedLink", typeof(IMBSLink), OrganizerItemTypes.Hyperlink);
      return true;
    }
    public static bool DisplayConversations()
    {
      DisplayTemplate("my Conversations", "ConversationItems", "SelectedConversation", typeof(IMBSConversation), OrganizerItemTypes.Conversation);
      return true;
    }
    public static bool DisplayAppointment()
    {
      DisplayTemplate("my Appointments", "AppointmentItems", "SelectedAppointment", typeof(IMBSAppointment), OrganizerItemTypes.Appointment);
      return true;
    }
    public static bool DisplayJournal()
    {
      DisplayTemplate("my Journal", "JournalItems", "SelectedJournal", typeof(IMBSJournal), OrganizerItemTypes.Journal);
      return true;
    }
    public static bool DisplayAudio()
    {
      DisplayTemplate("my Audio files", "AudioItems", "SelectedAudio", typeof(IMBSAudio), OrganizerItemTypes.Audio);
      return true;
    }
    public static bool DisplayVideos()
    {
      DisplayTemplate("my Video files", "VideoItems", "SelectedVideo", typeof(IMBSVideo), OrganizerItemTypes.Video);
      return true;
    }
    public static bool DisplayImages()
    {
      DisplayTemplate("my Image files", "ImageItems", "SelectedImage", typeof(IMBSImage), OrganizerItemTypes.Image);
      return true;
    }
    public static bool DisplayContacts()
    {
      DisplayTemplate("my Contacts", "ContactItems", "SelectedContact", typeof(IMBSContact), OrganizerItemTypes.Contact);
      return true;
    }
    public static bool DisplayDocuments()
    {
      DisplayTemplate("my Documents", "DocumentItems", "SelectedDocument", typeof(IMBSDocument), OrganizerItemTypes.Document);
      return true;
    }
    #endregion Announcement
    #region Private Method
    /// <summary>
    /// Persists the selected item, if any, and reloads. Journal and conversation are only
    /// reloaded: their entries are written through their own entry forms.
    /// </summary>
    private void SaveAndReload()
    {
      // Each branch writes the selection only when one exists and then reloads that type's list,
      // so with nothing selected this is a plain reload.
      if (CurrentOrganizer == OrganizerItemTypes.Document)
      {
        if (SelectedDocument != null)
        {
          SELLARIOFile.UpdateItem(SelectedDocument);
        }
        LoadDocuments();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Image)
      {
        if (SelectedImage != null)
        {
          SELLARIOFile.UpdateItem(SelectedImage);
        }
        LoadImages();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Video)
      {
        if (SelectedVideo != null)
        {
          SELLARIOFile.UpdateItem(SelectedVideo);
        }
        LoadVideos();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Audio)
      {
        if (SelectedAudio != null)
        {
          SELLARIOFile.UpdateItem(SelectedAudio);
        }
        LoadAudios();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Contact)
      {
        if (SelectedContact != null)
        {
          // Contact titles are rebuilt as "Prop2, Prop1" before the write; for example, Prop2 "B"
          // and Prop1 "A" give "B, A". Description takes a copy of Prop3.
          SelectedContact.Title = string.Format("{0}, {1}", SelectedContact.Prop2, SelectedContact.Prop1);
          SelectedContact.Description = SelectedContact.Prop3;
          SELLARIOOrganizerItem.UpdateItem(SelectedContact);
        }
        LoadContacts();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Appointment)
      {
        if (SelectedAppointment != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedAppointment);
        }
        LoadAppointments();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Task)
      {
        if (SelectedTask != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedTask);
        }
        LoadTasks();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Reminder)
      {
        if (SelectedReminder != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedReminder);
        }
        LoadReminders();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Note)
      {
        if (SelectedNote != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedNote);
        }
        LoadNotes();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Hyperlink)
      {
        if (SelectedLink != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedLink);
        }
        LoadLinks();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Announcement)
      {
        if (SelectedAnnouncement != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedAnnouncement);
        }
        LoadAnnouncements();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Rating)
      {
        if (SelectedRating != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedRating);
        }
        LoadRatings();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Taxonomy)
      {
        if (SelectedTaxonomy != null)
        {
          SELLARIOOrganizerItem.UpdateItem(SelectedTaxonomy);
        }
        LoadTaxonomys();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Journal)
      {
        LoadJournals();
      }
      if (CurrentOrganizer == OrganizerItemTypes.Conversation)
      {
        LoadConversations();
      }
    }
    /// <summary>
    /// Reloads the list for CurrentOrganizer after the base load.
    /// </summary>
    public override void Load()
    {
      // The base load runs first; the switch then refills only the collection of the current type.
      base.Load();
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Document:
          LoadDocuments();
          break;
        case OrganizerItemTypes.Audio:
          LoadAudios();
          break;
        case OrganizerItemTypes.Image:
          LoadImages();
          break;
        case OrganizerItemTypes.Video:
          LoadVideos();
          break;
        case OrganizerItemTypes.Announcement:
          LoadAnnouncements();
          break;
        case OrganizerItemTypes.Appointment:
          LoadAppointments();
          break;
        case OrganizerItemTypes.Contact:
          LoadContacts();
          break;
        case OrganizerItemTypes.Hyperlink:
          LoadLinks();
          break;
        case OrganizerItemTypes.Reminder:
          LoadReminders();
          break;
        case OrganizerItemTypes.Task:
          LoadTasks();
          break;
        case OrganizerItemTypes.Note:
          LoadNotes();
          break;
        case OrganizerItemTypes.Journal:
          LoadJournals();
          break;
        case OrganizerItemTypes.Conversation:
          LoadConversations();
          break;
        case OrganizerItemTypes.Rating:
          LoadRatings();
          break;
        case OrganizerItemTypes.Taxonomy:
          LoadTaxonomys();
          break;
      }
    }
    public override void Dispose()
    {
      // Removes each handler the constructor attached, after the base cleanup. After this the
      // instance no longer reacts to commands, paging, added items or messages. Removing a handler
      // that is already gone changes nothing, so a repeated call leaves the subscriptions as they
      // are.
      base.Dispose();
      SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
      SeriesGlobalContext.ME.ItemAdded -= OnItemAdded;
      SeriesGlobalContext.ME.ItemDownloading -= OnItemDownloading;
      this.PropertyChanged -= OnPropertyChanged;
      SeriesGlobalContext.ME.NextPaging -= OnForwardPaging;
      SeriesGlobalContext.ME.PrePaging -= OnBackwardPaging;

      SeriesGlobalContext.ME.RefreshMessage -= OnRefreshMessageRun;
    }
    /// <summary>
    /// Builds the organizer page for one type and puts it in the master page's content area. The
    /// type is stored in CurrentOrganizer first, because ManageMenuVisibility and the switch below
    /// read it. The list binds ItemsSource and SelectedItem to the property names passed in, and a
    /// generic edit host is built for editType in manual mode; the switch then rearranges the areas
    /// per type.
    /// </summary>
    private static void DisplayTemplate(string title, string ItemsSourceBinding, string SelectedItemBinding, Type editType, OrganizerItemTypes organizer)
    {
      // The backward navigation target becomes OrganizerOverview, whichever type is shown.
      SeriesInstance.SE.BackwardNavigation = "OrganizerOverview";
      CurrentOrganizer = organizer;
      _pl = new SeriesPageLayoutBase();
      _pl.PageLayoutType = SeriesPageLayoutType.QuadEmpty;
      _pl.Margin = new System.Windows.Thickness(35, 25, 15, 15);
      SeriesTextBlock SeriesTextBlock1 = new SeriesTextBlock();
      SeriesTextBlock1.Text = title;
      SeriesTextBlock1.FontSize = 24;
      SeriesTextBlock1.Foreground = SeriesColors.GlobalForeground;
      _pl.Header = SeriesTextBlock1;
      SeriesMenu menu = new SeriesMenu();
      ManageMenuVisibility(ref menu);
      _pl.Menu = menu;
      _pl.Search = new SeriesGeneralLocalSearch();

      System.Windows.DataTemplate dataTemplate = SeriesHelper.GetStandardDataTemplate();

      SeriesListContainer list = SeriesBuilderList.BuildListHost(SeriesListType.ListView, ItemsSourceBinding, SelectedItemBinding);
      list.ListDataTemplate = dataTemplate;
      _pl.List = list;
      SeriesEditContainer edit = SeriesBuilderEdit.BuildEditHost(editType, "Edit");
      edit.IsManualMode = true;
      _pl.Edit = edit;
      // For DoubleUp types, the type's related control takes the Edit slot and the generic edit
      // host moves to Related. Announcement, rating and taxonomy keep the QuadEmpty layout with
      // the generic host in Edit.
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Announcement:
          break;
        case OrganizerItemTypes.Appointment:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerAppointmentRelated();
          _pl.Related = edit;
          break;
        case OrganizerItemTypes.Audio:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerAudioRelated();
          _pl.Related = edit;
          break;
        // Contact splits its editing into two hosts, built for IMBSContactLeft and
        // IMBSContactRight, placed in two equal star-width columns of a Grid that goes into
        // Related.
        case OrganizerItemTypes.Contact:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerContactRelated();
          SeriesEditContainer editCA = SeriesBuilderEdit.BuildEditHost(typeof(IMBSContactLeft), "Edit");
          editCA.IsManualMode = true;
          SeriesEditContainer editCB = SeriesBuilderEdit.BuildEditHost(typeof(IMBSContactRight), "Edit");
          editCB.IsManualMode = true;
          Grid contact = new Grid();
          System.Windows.Controls.ColumnDefinition columnA = new System.Windows.Controls.ColumnDefinition();
          columnA.Width = new System.Windows.GridLength(1.0, System.Windows.GridUnitType.Star);
          System.Windows.Controls.ColumnDefinition columnB = new System.Windows.Controls.ColumnDefinition();
          columnB.Width = new System.Windows.GridLength(1.0, System.Windows.GridUnitType.Star);
          contact.ColumnDefinitions.Add(columnA);
          contact.ColumnDefinitions.Add(columnB);
          Grid.SetColumn(editCA, 0);
          Grid.SetColumn(editCB, 1);
          contact.Children.Add(editCA);
          contact.Children.Add(editCB);

          _pl.Related = contact;
          break;
        // Conversation and journal put a related list with no selection binding in Edit, bound to
        // TalkItems or EntryItems, and put their create form in Related. The variable lTalk
        // declared in this case is in scope for the whole switch, so the Journal case assigns it
        // without declaring it again.
        case OrganizerItemTypes.Conversation:
          SeriesListContainer lTalk = new SeriesListContainer();
          lTalk.ListType = SeriesListType.ListView;
          lTalk.Title = "Conversations";
          lTalk.ItemsSourceBinding = "TalkItems";
          lTalk.SelectedItemBinding = "";
          lTalk.IsRelatedList = true;
          lTalk.ListDataTemplate = SELLARIOOrganizerItem.GetTalkDataTemplate();
          _pl.Edit = lTalk;
          _pl.Related = new SeriesOrganizerCreateConversation();
          break;
        // Document keeps the QuadEmpty layout with the generic edit host and adds the metadata
        // control in Related; Note adds its create form in Related the same way.
        case OrganizerItemTypes.Document:
          _pl.Related = new SeriesOrganizerDocumentMetadata();
          break;
        case OrganizerItemTypes.Hyperlink:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerLinkRelated();
          _pl.Related = edit;
          break;
        case OrganizerItemTypes.Image:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerImageRelated();
          _pl.Related = edit;
          break;
        case OrganizerItemTypes.Journal:
          lTalk = new SeriesListContainer();
          lTalk.ListType = SeriesListType.ListView;
          lTalk.Title = "Entries";
          lTalk.ItemsSourceBinding = "EntryItems";
          lTalk.SelectedItemBinding = "";
          lTalk.IsRelatedList = true;
          lTalk.ListDataTemplate = SELLARIOOrganizerItem.GetTalkDataTemplate();
          _pl.Edit = lTalk;
          _pl.Related = new SeriesOrganizerCreateJournal();
          break;
        case OrganizerItemTypes.Note:
          _pl.Related = new SeriesOrganizerCreateNote();
          break;
        case OrganizerItemTypes.Rating:
          break;
        case OrganizerItemTypes.Reminder:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerReminderRelated();
          _pl.Related = edit;
          break;
        case OrganizerItemTypes.Task:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerTaskRelated();
          _pl.Related = edit;
          break;
        case OrganizerItemTypes.Taxonomy:
          break;
        case OrganizerItemTypes.Video:
          _pl.PageLayoutType = SeriesPageLayoutType.DoubleUp;
          _pl.Edit = new SeriesOrganizerVideoRelated();
          _pl.Related = edit;
          break;
      }
      // If no master page is found, the layout is still built and kept in _pl but not shown.
      ISeriesMasterPage mp = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
      if (mp != null)
      {
        mp.Content = _pl;
      }
    }

    /// <summary>
    /// Hides menu buttons for the types whose create form sits in the page's Related area. Journal
    /// and conversation hide Save and New, and note hides New; every other type keeps the menu's
    /// defaults.
    /// </summary>
    private static void ManageMenuVisibility(ref SeriesMenu menu)
    {
      switch (CurrentOrganizer)
      {
        case OrganizerItemTypes.Document:
          break;
        case OrganizerItemTypes.Audio:
          break;
        case OrganizerItemTypes.Image:
          break;
        case OrganizerItemTypes.Video:
          break;
        case OrganizerItemTypes.Contact:
          break;
        case OrganizerItemTypes.Appointment:
          break;
        case OrganizerItemTypes.Task:
          break;
        case OrganizerItemTypes.Reminder:
          break;
        case OrganizerItemTypes.Hyperlink:
          break;
        case OrganizerItemTypes.Journal:
          menu.SaveVisibility = System.Windows.Visibility.Collapsed;
          menu.NewVisibility = System.Windows.Visibility.Collapsed;
          break;
        case OrganizerItemTypes.Note:
          menu.NewVisibility = System.Windows.Visibility.Collapsed;
          break;
        case OrganizerItemTypes.Announcement:
          break;
        case OrganizerItemTypes.Conversation:
          menu.SaveVisibility = System.Windows.Visibility.Collapsed;
          menu.NewVisibility = System.Windows.Visibility.Collapsed;
          break;
        case OrganizerItemTypes.Rating:
          break;
        case OrganizerItemTypes.Taxonomy:
          break;
        default:
          break;
      }
    }
    #endregion Private Method
  }
}
