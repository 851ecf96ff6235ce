/*
 * A WPF control that shows the signed-in user's profile and offers profile, password change, exit
 * and close actions. OnApplyTemplate builds a SeriesProfileContext for the current mandant and
 * user, makes it the DataContext and wires the template's btnClose. Loaded registers the command
 * bindings, and Unloaded disposes the context.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.Series.Profile
{
    public class SeriesProfilePreview : SeriesControlBase
    {

        #region Context

        /// <summary>
        /// Created in OnApplyTemplate and null until the template is applied, which is why
        /// OnUnloaded checks it.
        /// </summary>
        SeriesProfileContext ctx;

        #endregion

        #region Construction
        public SeriesProfilePreview()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.Unloaded += new RoutedEventHandler(OnUnloaded);
        }

        /// <summary>
        /// Points the default style key at this type, so the control's look comes from a theme
        /// style keyed to SeriesProfilePreview.
        /// </summary>
        static SeriesProfilePreview()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProfilePreview),
                new FrameworkPropertyMetadata(typeof(SeriesProfilePreview)));
        }

        #endregion

        #region CloseButton
        /// <summary>
        /// Holds the template part found by name in OnApplyTemplate; it is null when the template
        /// has no Button named btnClose.
        /// </summary>
        public static readonly DependencyProperty CloseButtonProperty
            = DependencyProperty.Register("CloseButton", typeof(Button), typeof(SeriesProfilePreview));

        public Button CloseButton
        {
            get
            {
                return (Button)GetValue(CloseButtonProperty);
            }
            set
            {
                SetValue(CloseButtonProperty, value);
            }
        }
        #endregion

        #region CommandBinding

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.RegisterCommands();
        }

        /// <summary>
        /// Once the preview leaves the master page its context is detached, so it does not answer
        /// the profile commands of the pages shown later.
        /// </summary>
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            if (ctx != null)
            {
                ctx.Dispose();
            }
        }

        /// <summary>
        /// Registrieung der Context-Commands 
        /// </summary>
        private void RegisterCommands()
        {
            // Clearing first keeps each binding single when Loaded fires again after the control
            // was unloaded and added back.
            this.CommandBindings.Clear();

            CommandBinding commandBindProfile = new CommandBinding(SeriesCommands.Profile);
            commandBindProfile.Executed += new ExecutedRoutedEventHandler(OnProfile);
            this.CommandBindings.Add(commandBindProfile);

            CommandBinding commandBindExit = new CommandBinding(SeriesCommands.Exit);
            commandBindExit.Executed += new ExecutedRoutedEventHandler(OnExit);
            this.CommandBindings.Add(commandBindExit);

            CommandBinding commandBindChagePW = new CommandBinding(SeriesCommands.ChangePassword);
            commandBindChagePW.Executed += new ExecutedRoutedEventHandler(OnChagnePW);
            this.CommandBindings.Add(commandBindChagePW);
        }

        private void OnProfile(object sender, ExecutedRoutedEventArgs e)
        {
            // Asks the global worker to put the full profile page into the master page.
            SeriesGlobalContext.ME.RunWorker(WorkerType.ProfileDisplayInMasterPage, this, "UserProfile", null, Guid.Empty, null, 0, "UserProfile");
        }

        private void OnExit(object sender, ExecutedRoutedEventArgs e)
        {
            // Ends the whole application, not just this view.
            System.Windows.Application.Current.Shutdown();
        }

        private void OnChagnePW(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.DisplayResetPasswordInMasterPage, this, "DisplayResetPassword", null, Guid.Empty, null, 0, "");
        }

        #endregion
        #region Close
        /// <summary>
        /// Setting Action to null on the master page found from this control is how the preview
        /// closes; without a master page the click does nothing.
        /// </summary>
        private void OnClose(object sender, RoutedEventArgs e)
        {
            ISeriesMasterPage ctrl = SeriesHelper.TryFindIMasterPage(this);
            if (ctrl != null)
            {
                ctrl.Action = null;
            }
        }
        #endregion
        #region Template

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Requires a signed-in user, because currentUser.GUID is read without a null check.
            SELLARIOUser currentUser = GlobalSecurityConfiguration.Instance.CurrentUser;

            // UserContext
            ctx = new SeriesProfileContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, currentUser.GUID);


            // Assigning through the setter also matches the hierarchy and calls
            // DisplayUserProfile, so applying this template replaces the master page content with
            // the overview.
            ctx.SelectedUser = currentUser;

            this.DataContext = ctx;

            this.CloseButton = this.Template.FindName("btnClose", this) as Button;

            // Without a btnClose part, the preview simply has no close handler.
            if (this.CloseButton != null)
            {
                this.CloseButton.Click += new RoutedEventHandler(OnClose);
            }

        }

        #endregion

    }
}
