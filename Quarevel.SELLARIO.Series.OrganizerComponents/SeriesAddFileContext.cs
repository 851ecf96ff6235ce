/*
 * Backs a dialog that uploads one chosen file as a Document, Image, Video or Audio organizer item.
 * AddedFile holds the picked file and CurrentOrganizer the target type. OnButtonClick, subscribed
 * to the global RunButtonClick event in the constructor, acts on "CreateNewItemNow": it checks the
 * file extension against the allowed list for that type, uploads from the file's original path,
 * clears AddedFile and announces ItemAdded with the stored file and its GUID. Whether or not
 * anything was uploaded, it then empties the master page's center area and disposes itself, which
 * removes the event handler.
 */
#region NameSpaces

using System.Windows;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.DocumentHub.Components;
using Quarevel.SELLARIO.Series.Controls.List;
using System;
#endregion
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
	public class SeriesAddFileContext : SeriesBaseContext
	{
	    private OrganizerItemTypes _CurrentOrganizer;
        public OrganizerItemTypes CurrentOrganizer
        {
            get { return _CurrentOrganizer; }
            // Unlike AddedFile, setting the type raises no change notification, so bound views do
            // not see later changes.
            set { _CurrentOrganizer = value; }
        }

        SELLARIOFile newFile;
        /// <summary>
        /// Temporary Files die zur Anlage werden
        /// </summary>
        public SELLARIOFile AddedFile
        {
            get { return newFile; }
            set { newFile = value;
                NotifyPropertyChanged("AddedFile");
            }
        }
		#region CONSTRUCTORS
		public SeriesAddFileContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
		{
            // The global event source keeps this instance reachable until Dispose removes the
            // handler.
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
		}

		~SeriesAddFileContext()
		{
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
		}

		#endregion

		#region PUBLIC
		#endregion
		#region RUNTIME_EVENTS

        void OnButtonClick(object sender, SeriesButtonWorkerArgs  e)
        {
            // Skips commands that another subscriber has already handled.
            if (e.Handled) return;

            if (e.Command == "CreateNewItemNow")
            {
                // It is assigned only inside a successful upload branch and used right after it.
                SELLARIOFile im;
                // The four type checks are separate ifs, but CurrentOrganizer matches at most one
                // of them. Any other value uploads nothing and falls through to closing the view.
                if (CurrentOrganizer == OrganizerItemTypes.Document)
                {
                    if (AddedFile != null)
                    {
                        // Every dot is stripped from the extension before the lookup, e.g. ".pdf"
                        // becomes "pdf". A file whose extension is not listed is skipped without
                        // any message.
                        if (SeriesHelper.AllowedDocumentTypes.Contains(AddedFile.FileExtension.Replace(".", string.Empty)))
                        {
                            // Uploads from the original full path with the current mandant and
                            // user, tags the item with the type name, and passes the user GUID
                            // again as the last argument.
                            im = SELLARIOFile.UploadFile(AddedFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Document.ToString(), string.Empty, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                            // Clearing AddedFile raises its notification, so the view drops the
                            // chosen file before ItemAdded is announced.
                            AddedFile = null;
                            // Listeners receive the type name, the stored file and its GUID.
                            SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded, this,CurrentOrganizer.ToString(), im, im.GUID);
                        }
                    }
                }

                if (CurrentOrganizer == OrganizerItemTypes.Image)
                {
                    if (AddedFile != null)
                    {
                        if ( SeriesHelper.AllowedImageTypes.Contains(AddedFile.FileExtension.Replace(".", string.Empty)))
                        {
                            im = SELLARIOFile.UploadFile(AddedFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Image.ToString(), string.Empty, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                            AddedFile = null;
                            SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded, this, CurrentOrganizer.ToString(), im, im.GUID); 
                        }
                    }
                }

                if (CurrentOrganizer == OrganizerItemTypes.Video)
                {
                    if (AddedFile != null)
                    {
                        if ( SeriesHelper.AllowedVideoTypes.Contains(AddedFile.FileExtension.Replace(".", string.Empty)))
                        {
                            im = SELLARIOFile.UploadFile(AddedFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Video.ToString(), string.Empty, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                            AddedFile = null;
                            SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded, this, CurrentOrganizer.ToString(), im, im.GUID); 
                        }
                    }
                }

                if (CurrentOrganizer == OrganizerItemTypes.Audio)
                {
                    if (AddedFile != null)
                    {
                        if ( SeriesHelper.AllowedAudioTypes.Contains(AddedFile.FileExtension.Replace(".", string.Empty)))
                        {
                            im = SELLARIOFile.UploadFile(AddedFile.OriginalFullFileName, GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID, OrganizerItemTypes.Audio.ToString(), string.Empty, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                            AddedFile = null;
                            SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded, this, CurrentOrganizer.ToString(), im, im.GUID);
                        }
                    }
                }

                var sm = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
                // If no master page implements ISeriesMasterPage, the handler returns without
                // marking the event handled or disposing, so it stays subscribed.
                if (sm == null) return;
                sm.Center = null;
                e.Handled = true;
                Dispose();
            }
        }

        /// <summary>
        /// Calls the base cleanup first, then detaches from RunButtonClick so later button commands
        /// no longer reach this context.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
        }
		#endregion
	}
}
