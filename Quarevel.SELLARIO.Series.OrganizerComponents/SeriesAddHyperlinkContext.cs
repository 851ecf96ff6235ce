/*
 * Backs a form that creates an organizer item from values entered into Item, with CurrentOrganizer
 * naming its type. OnButtonClick, subscribed to the global RunButtonClick event, handles only
 * "CreateNewItemNow": it stores the item, announces ItemAdded, clears the master page's center
 * area and disposes itself. Neither property raises change notifications.
 */
#region NameSpaces

using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.v6.Security.Services;
using System;
#endregion
namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
	public class SeriesAddHyperlinkContext : SeriesBaseContext
	{
        private OrganizerItemTypes _CurrentOrganizer;
        public OrganizerItemTypes CurrentOrganizer
        {
            get { return _CurrentOrganizer; }
            set { _CurrentOrganizer = value;  }
        }

        /// <summary>
        /// Starts as an empty item and is set to null after saving. A second create command that
        /// comes before a new Item is assigned stores nothing.
        /// </summary>
        SELLARIOOrganizerItem _Item=new SELLARIOOrganizerItem() ;
        public SELLARIOOrganizerItem Item
        {
            get { return _Item; }
            set { _Item = value;  }
        }



        #region CONSTRUCTORS
		public SeriesAddHyperlinkContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
		{
            SeriesGlobalContext.ME.RunButtonClick += OnButtonClick;
		}

		~SeriesAddHyperlinkContext()
		{
            SeriesGlobalContext.ME.RunButtonClick -= OnButtonClick;
		}


        #endregion

        #region PUBLIC
        #endregion
        #region RUNTIME_EVENTS

        void OnButtonClick(object sender, SeriesButtonWorkerArgs  e)
        {
            if (e.Handled) return;

            if (e.Command == "CreateNewItemNow")
            {

                if (Item != null)
                {
                    // The title is "Prop2, Prop1" and the text joins Prop3 to Prop7 with commas.
                    // Unlike the contact form, no eighth value is passed.
                    SELLARIOOrganizerItem.CreateItem(Item.Prop2 + ", " + Item.Prop1, Item.Prop3 + ", " + Item.Prop4 + ", " + Item.Prop5 + ", " + Item.Prop6 + ", " + Item.Prop7,
                        GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID,
                        CurrentOrganizer.ToString(), Item.Prop1, Item.Prop2, Item.Prop3, Item.Prop4, Item.Prop5, Item.Prop6, Item.Prop7);
                    Item = null;
                    SeriesGlobalContext.ME.RunWorker(WorkerType.ItemAdded,this,CurrentOrganizer.ToString());
                }
                var sm = SeriesHelper.GetMasterPage() as ISeriesMasterPage;
                // Returning here leaves the event unhandled and the handler still subscribed.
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
