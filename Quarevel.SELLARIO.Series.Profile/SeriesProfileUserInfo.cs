/*
 * Shows the signed-in user's profile and header images and handles upload and save commands. On
 * load it marks the current user as the context's selected item, queues two idle-priority
 * dispatcher jobs that fill the layout's ProfileImage and HeaderImage elements, and subscribes to
 * the global button event, which it drops again on unload. Upload commands reuse one file dialog
 * and hand the chosen path to a background thread that reads the file and stores it for the
 * current user; the save command stores the layout context's selected user. After the template is
 * applied, the header image fades in when it loads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Windows.Threading;

namespace Quarevel.SELLARIO.Series.Profile
{
  public class SeriesProfileUserInfo : SeriesControlBase
  {
    // Declare the dialog
    OpenFileDialog dlg = new OpenFileDialog();

    /// <summary>
    /// Constructor
    /// </summary>
    public SeriesProfileUserInfo()
    {
      // Loaded can fire again whenever the control re-enters the visual tree, so selection and
      // image loading rerun on each entry.
      Loaded += new RoutedEventHandler(OnLoaded);
      Unloaded += new RoutedEventHandler(OnUnloaded);
    }

    /// <summary>
    /// Static Constructor
    /// </summary>
    static SeriesProfileUserInfo()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProfileUserInfo),
        new FrameworkPropertyMetadata(typeof(SeriesProfileUserInfo)));
    }

    #region Event Handler

    //==========================================================================
    // Handles the event if the control is loaded
    //==========================================================================
    void OnLoaded(object sender, RoutedEventArgs e)
    {
      // Images are only queued here; they appear later, once the dispatcher goes idle.
      InitializeComponents();
      // Every button routed through the global context reaches this handler, so commands are told
      // apart by their string and other controls' clicks fall through. Taken on each load, as the
      // control lets it go when it unloads; removing first keeps it single.
      SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
      SeriesGlobalContext.ME.RunButtonClick += new SeriesButtonWorker(OnButtonClick);
    }

    //==========================================================================
    // Handles the event if the control leaves its page: the uploads and saves
    // of later pages are theirs, so the global button event is let go
    //==========================================================================
    void OnUnloaded(object sender, RoutedEventArgs e)
    {
      // A new delegate instance still removes the earlier one, because delegate equality compares
      // target and method.
      SeriesGlobalContext.ME.RunButtonClick -= new SeriesButtonWorker(OnButtonClick);
    }

    //==========================================================================
    // Handles the event if the image is loaded
    //==========================================================================
    void OnImageLoaded(object sender, RoutedEventArgs e)
    {
      // The sender is expected to be an Image, since only the HeaderImage subscription in
      // OnApplyTemplate points here.
      var img = sender as Image;
      // Calls the extension with 1 and 1200; its name puts the 1200 in milliseconds.
      img.DoOpacityAnimationByMilliseconds(1, 1200);
    }

    //==========================================================================
    // Handles the event if a button of the control is clicked
    //==========================================================================
    void OnButtonClick(object sender, SeriesButtonWorkerArgs e)
    {
      // Another subscriber already took this click, so this control ignores it.
      if (e.Handled)
      {
        return;
      }

      if (e.Command == "UploadProfileImage")
      {
        // Marked handled before the dialog opens, so later subscribers skip it even when the user
        // cancels.
        e.Handled = true;

        // The dialog instance is shared, so its previous FileName and settings carry over between
        // calls.
        dlg.DefaultExt = ".*";
        dlg.Filter =
          "Images  (*.jpg ; *.jpeg ; *.png ; *.gif ; *.tiff ; *.bmp)|*.jpg;*.jpeg;*.png;*.gif;*.tiff;*.bmp";

        // Display the dialog
        bool? result = dlg.ShowDialog();

        // Process dialog box results
        if ((result == true))
        {
          string filename = dlg.FileName;
          // Reading and uploading run off the UI thread; the path travels as Start's object
          // argument, matching the upload method's object parameter.
          System.Threading.Thread th = new System.Threading.Thread(UploadUserProfileImage);
          th.Start(filename);
        }
      }

      // Same flow as the profile image, but the file is stored as the title image.
      if (e.Command == "UploadTitleImage")
      {
        e.Handled = true;

        dlg.DefaultExt = ".*";
        dlg.Filter =
          "Images  (*.jpg ; *.jpeg ; *.png ; *.gif ; *.tiff ; *.bmp)|*.jpg;*.jpeg;*.png;*.gif;*.tiff;*.bmp";

        // Display the dialog
        bool? result = dlg.ShowDialog();

        // Process dialog box results
        if ((result == true))
        {
          string filename = dlg.FileName;
          System.Threading.Thread th = new System.Threading.Thread(UploadUserTitleImage);
          th.Start(filename);
        }
      }

      // Unlike the upload branches, this one leaves e.Handled false, so later subscribers still
      // see the click.
      if (e.Command == "SaveUserProfile")
      {
        // The user to save comes from the page layout's context; nothing is saved if the layout, a
        // profile context or a selected user is missing.
        var pl = SeriesHelper.TryFindIPageLayout(this);
        if (pl != null)
        {
          SeriesProfileContext ctx = pl.Context as SeriesProfileContext;
          if (ctx != null && ctx.SelectedUser != null)
          {
            SELLARIOUser.UpdateItem(ctx.SelectedUser);
          }
        }
      }
    }
    #endregion

    #region INIT
    //==========================================================================
    // Initialize the control
    //==========================================================================
    void InitializeComponents()
    {
      //
      // Select the current user in the context
      //
      IContextMinimal ctx = SeriesHelper.TryFindIContextMinimal(this);
      // Without a context, the selection is skipped but both images still load.
      if (ctx != null)
      {
        ctx.SelectedItem = GlobalSecurityConfiguration.Instance.CurrentUser;
      }


      // This try only covers queuing; exceptions inside the queued delegate occur later and are
      // caught by its own inner try.
      try
      {
        // SystemIdle priority defers the work until layout, rendering and input have been
        // processed, so the page layout's named elements can be found.
        Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle,
           new Action(delegate
              {

                  try
                  {
                      // Images are fetched for the signed-in user, not for any other user the
                      // context may hold.
                      Guid guid = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                      ISeriesPageLayout pl = SeriesHelper.TryFindIPageLayout(this);
                      if (pl != null)
                      {
                          Image img = pl.GetFrameworkElementByName("ProfileImage") as Image;
                          if (img != null)
                          {
                              // A null result leaves the element's existing Source unchanged.
                              byte[] bla = SELLARIOUser.GetUserImageByUser(guid);
                              if (bla != null)
                              {
                                  img.Source = SeriesImageBase.LoadImageAsBitmap(bla);
                              }
                          };
                      }
                  }
                  catch
                  {
                      String errorMessage = "The user profile image could not be loaded.";
                      // Failures are reported as a busy error through the global worker instead of
                      // a message box.
                      SeriesGlobalContext.ME.RunWorker(WorkerType.BusyError, this, errorMessage, null);
                  }
              }));
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message);
      }

      try
      {
        // Queued second at the same priority, this job runs after the profile image job.
        Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle,
          new Action(delegate
          {

              try
              {
                  Guid guid = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
                  ISeriesPageLayout pl = SeriesHelper.TryFindIPageLayout(this);
                  Image img = pl.GetFrameworkElementByName("HeaderImage") as Image;
                  byte[] bla = SELLARIOUser.GetTitleImageByUser(guid);

                  // With no stored title image, the header falls back to the image from
                  // SlateBingObject.GetBingImage.
                  if (bla != null)
                  {
                      if (img != null)
                      {
                          img.Source = SeriesImageBase.LoadImageAsBitmap(bla);
                      }
                  }
                  else
                  {
                      if (img != null)
                      {

                          img.Source = SlateBingObject.GetBingImage().ImageSource;
                      }
                  }
              }
              catch (Exception)
              {
                  String errorMessage = "The header image could not be loaded.";
                  SeriesGlobalContext.ME.RunWorker(WorkerType.BusyError, this, errorMessage, null);

              }
          }));
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message);
      }
    }
    #endregion

    #region Other Methods

    /// <summary>
    /// Runs on the background thread started by OnButtonClick; filename is the dialog path, passed
    /// as object.
    /// </summary>
    public void UploadUserProfileImage(object filename)
    {
        try
        {
            // The image is stored for the signed-in user, whichever profile the page shows.
            Guid guid = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            FileInfo fi = new FileInfo(filename.ToString());
            byte[] imgData = SELLARIOFileIO.LoadByteArray4HD(fi);
            SELLARIOUser.UpdateUserImage(guid, imgData);
        }
        catch (Exception)
        {
            // Any failure while reading the file or storing it ends here and is reported as a busy
            // error.
            String errorMessage = "An error occurs while uploading the image.";
            SeriesGlobalContext.ME.RunWorker(WorkerType.BusyError, this, errorMessage, null);
        }
    }

    /// <summary>
    /// Same as the profile upload, but the bytes are stored as the title image used by the header.
    /// </summary>
    public void UploadUserTitleImage(object filename)
    {
        try
        {
            Guid guid = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;
            FileInfo fi = new FileInfo(filename.ToString());
            byte[] imgData = SELLARIOFileIO.LoadByteArray4HD(fi);
            SELLARIOUser.UpdateTitleImage(guid, imgData);
        }
        catch (Exception)
        {
            String errorMessage = "An error occurs while uploading the image.";
            SeriesGlobalContext.ME.RunWorker(WorkerType.BusyError, this, errorMessage, null);

        }
    }
   
    #endregion
    //==========================================================================
    // Applies a template to the control and tries to find all registered parts
    // and properties
    //==========================================================================
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      //
      // Find the tab "Organisations"
      //
      TabItem tabOrga = this.Template.FindName("tabOrga", this) as TabItem;
      if (tabOrga != null)
      {
      }


      // If the page layout or its HeaderImage element cannot be found when the template is
      // applied, no fade-in handler is attached.
      ISeriesPageLayout pl = SeriesHelper.TryFindIPageLayout(this);
      if (pl != null)
      {
        Image img = pl.GetFrameworkElementByName("HeaderImage") as Image;
        if (img != null)
        {
          // The fade-in starts only when the header image raises Loaded.
          img.Loaded += new RoutedEventHandler(OnImageLoaded);
        }
      }
    }
  }
}
