/*
 * Shows a profile overview whose edit button is hidden unless the viewed profile belongs to the
 * signed-in user. When its template is applied, it finds the button, reaches the active frame
 * through the master page, reads the frame's profile context and compares the two users' GUIDs.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Profile
{
  /// <summary>
  /// Profile Overview
  /// </summary>
  public class SeriesProfileOverview : SeriesControlBase
  {
    /// <summary>
    /// Profile context from the active frame, read once when the template is applied.
    /// </summary>
    private SeriesProfileContext ctx;
    /// <summary>
    /// Profile Overview
    /// </summary>
    public SeriesProfileOverview()
    {

    }

    /// <summary>
    /// Static Constructor
    /// </summary>
    static SeriesProfileOverview()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProfileOverview),
        new FrameworkPropertyMetadata(typeof(SeriesProfileOverview)));
    }

    /// <summary>
    /// Applies a template to the control and tries to find all registered parts
    /// and properties
    /// </summary>
    /// <SeriesVersion>2010-11-10</SeriesVersion>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // If the template has no part named btnEditProfile, no frame or context lookup happens at
      // all.
      SeriesButton btnEditProfile = this.Template.FindName("btnEditProfile", this) as SeriesButton;
      if(btnEditProfile != null)
      {
        SeriesMasterPageBase master = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;
        ISeriesFrame frm = master.GetFrame();
        // With no frame, the button keeps its template visibility.
        if (frm == null)
          return;

        // A context of another type casts to null and leaves the button visible.
        ctx = frm.GetContext() as SeriesProfileContext;
        if(ctx != null)
        {
          // A selected user whose GUID differs from the current user's collapses the button;
          // viewing your own profile keeps it.
          if(GlobalSecurityConfiguration.Instance.CurrentUser.GUID != ctx.SelectedUser.GUID)
          {
            btnEditProfile.Visibility = Visibility.Collapsed;
          }
        }
      }
    }
  }
}
