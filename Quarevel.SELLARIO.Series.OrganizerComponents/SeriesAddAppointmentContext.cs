/*
 * Creates an organizer item from the fields of Item when the shared button event carries the
 * command "CreateNewItemNow". The constructor attaches OnButtonClick to the global
 * SeriesGlobalContext.ME event. The handler builds title and body text and passes them to
 * CreateItem with the current mandant and user GUIDs. It then clears Item, raises an ItemAdded
 * worker, clears the master page's Center, marks the event handled and calls Dispose, which
 * detaches the handler; the finalizer detaches it too.
 */
#region NameSpaces

using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Storage.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.Series.Controls.List;
using System;
#endregion
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
	/// <summary>
	/// Screen context for adding an appointment entry.
	/// </summary>
	public class SeriesAddAppointmentContext : SeriesBaseContext
	{
        private OrganizerItemTypes _CurrentOrganizer;
        public OrganizerItemTypes CurrentOrganizer
        {
            get { return _CurrentOrganizer; }
            set { _CurrentOrganizer = value; }
        }

        /// <summary>
        /// Starts as an empty item, so the first confirm has data to save; the setter raises no
        /// change notification.
        /// </summary>
        SELLARIOOrganizerItem _Item=new SELLARIOOrganizerItem() ;
        public SELLARIOOrganizerItem Item
        {
            get { return _Item; }
            set { _Item = value;  }
        }

        #region CONSTRUCTORS
		public SeriesAddAppointmentContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
		{
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
		}

		~SeriesAddAppointmentContext()
		{
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
		}


        #endregion

        #region PUBLIC
        #endregion
        #region RUNTIME_EVENTS

        void OnButtonClick(object sender, SeriesButtonWorkerArgs  e)
        {
            // The same args object reaches every subscribed context, so once one handler sets
            // Handled, the rest skip the command.
            if (e.Handled) return;

            if (e.Command == "CreateNewItemNow")
            {

                // A null field concatenates as empty text: Prop1 "A", Prop4 null and Prop5 "E"
                // give the title "A -  - E".
                if (Item != null)
                {
                    

                    // The title is "Prop1 - Prop4 - Prop5" and the body is "Prop2, Prop3, Prop6,
                    // Prop7"; all eight fields are also passed raw.
                    SELLARIOOrganizerItem.CreateItem(Item.Prop1 + " - " + Item.Prop4 + " - " + Item.Prop5, Item.Prop2 + ", " + Item.Prop3 + ", " + Item.Prop6 + ", " + Item.Prop7,
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                        CurrentOrganizer.ToString(), Item.Prop1, Item.Prop2, Item.Prop3, Item.Prop4, Item.Prop5, Item.Prop6, Item.Prop7, Item.Prop8);
                    Item = null;
                    // Runs after Item is set to null, so the worker receives this context with no
                    // item.
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded,this,CurrentOrganizer.ToString());
                }

                // The view closes even when Item was null and nothing was created.
                var sm = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
                if (sm == null) return;
                sm.Center = null;
                e.Handled = true;
                Dispose();
            }
        }

		public override void Dispose()
		{
			base.Dispose();
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
		}
		#endregion
	}
}
