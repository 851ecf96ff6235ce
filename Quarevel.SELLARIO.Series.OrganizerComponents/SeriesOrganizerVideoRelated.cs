/*
 * Plays the video selected in the organizer context on command. The constructor subscribes to the
 * global RunButtonClick event, and Unloaded removes that subscription. OnApplyTemplate finds the
 * "elm" media element and, if it is present, takes the frame's SeriesGlobalOrganizerContext. The
 * start command writes the selected video's stored bytes to a file in a "Video" folder under the
 * execution path and plays it. The stop command stops playback and deletes that file, whose path
 * is kept in full between the two commands.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;

using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerVideoRelated : SeriesControlBase
    {
        private MediaElement img;
        private Border brd;
        private SeriesGlobalOrganizerContext ctx;
        /// <summary>
        /// Path of the video file written by the last start command. It stays empty until then, and
        /// the stop command deletes the file it names.
        /// </summary>
        private string full = string.Empty;

        public SeriesOrganizerVideoRelated()
        {
            // Subscribed to a global event at construction and released when the page unloads,
            // so only the video page shown reacts to the commands.
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
            Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
            // Removing a new delegate for the same method on the same instance drops the earlier
            // subscription, because delegates compare by target and method.
            if (ctx != null) ctx.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
        }

        static SeriesOrganizerVideoRelated()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(SeriesOrganizerVideoRelated),
                new FrameworkPropertyMetadata(typeof(SeriesOrganizerVideoRelated)));
        }

        private void OnPropertyChanged(object sender,
                                PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedVideo")
            {
            }
        }

        private void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
        {
            // Commands are plain strings. Any other command is left unhandled here.
            if (e.Command == "StartPlayingVideoAtOrganizer")
            {
                if (ctx != null)
                {
                    if (ctx.SelectedVideo != null)
                    {
                        SELLARIOFile file = SELLARIOFile.GetItemWithFileArray(ctx.SelectedVideo.GUID, ctx.SelectedVideo.MandantGUID);

                        if (file != null)
                        {
                            // Access errors and any other failure while writing or playing are
                            // swallowed, and the command still counts as handled.
                            try
                            {
                                string pathway = SELLARIOFileIO.GetExecutionPath() + "\\Video";
                                if (System.IO.Directory.Exists(pathway) == false)
                                    System.IO.Directory.CreateDirectory(pathway);
                                // The file name is the video's GUID plus its stored extension, for
                                // example "<guid>.mp4" inside the Video folder.
                                full = pathway + "\\" + ctx.SelectedVideo.GUID + file.FileExtension;
                                // An earlier copy of the same video is deleted first, so the newly
                                // written bytes replace it.
                                if (System.IO.File.Exists(full) == true)
                                    System.IO.File.Delete(full);
                                SELLARIOFileIO.WriteByteArray2HD(full, file.ByteArray);
                                if (System.IO.File.Exists(full) == true)
                                {
                                    img.Source = new Uri(full);
                                    img.Play();
                                }
                            }
                            catch (System.UnauthorizedAccessException excep)
                            {
                                
                            }
                            catch 
                            {                                
                            }
                        }
                    }
                }

                // Marked handled even when nothing was selected or no stored file was found.
                e.Handled = true;
            }

            if (e.Command == "StopPlayingVideoAtOrganizer")
            {
                try
                {
                    img.Stop();
                    img.Source = null;
                    // If no start command wrote a file, full is empty and File.Exists returns
                    // false, so nothing is deleted.
                    if (System.IO.File.Exists(full) == true)
                    {
                        System.IO.File.Delete(full);
                    }
                }
                catch (System.UnauthorizedAccessException excep)
                {

                }
                catch (Exception excep)
                {
                }
                e.Handled = true;
            }
        }        

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            brd = Template.FindName("brd", this) as Border;
            img = Template.FindName("elm", this) as MediaElement;

            // The context is fetched only when a media element exists. Without one, ctx stays null
            // and the start command plays nothing.
            if (img != null)
            {
                // Without a master page no frame is looked up.
                ISeriesMasterPage masterpage = SeriesHelper.GetMasterPage() as ISeriesMasterPage;

                ISeriesFrame f = masterpage != null ? masterpage.GetFrame() : null;
                if (f != null)
                {
                    ctx = f.GetContext() as SeriesGlobalOrganizerContext;

                    if (ctx != null)
                    {
                        ctx.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                    }
                }
            }
        }
    }
}
