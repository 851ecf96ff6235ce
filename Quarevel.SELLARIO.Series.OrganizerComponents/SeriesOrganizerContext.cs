/*
 * Keeps a list of organizer items of one ItemType for a principal and user, and answers global
 * related-item commands whose name ends with this list's Title. A matching "NewRelated_" command
 * builds a fresh related context and aims the shared edit container at it, with an interface
 * picked from ItemType. It then registers an Add binding and hands the container to the master
 * page or page layout as its Action. Running Add creates the item, reloads the list and clears
 * Action on both hosts. A matching "DeleteRelated_" command deletes the selected item and reloads.
 * The constructor subscribes to the global events and Dispose removes those handlers.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Organizer.Services;
using Quarevel.SELLARIO.Series.Controls.Edit;

namespace Quarevel.SELLARIO.Series.OrganizerComponents
{
    public class SeriesOrganizerContext : SeriesBaseContext
    {
        /// <summary>
        /// One edit container per instance, reused by every New command; RegisterCommands resets
        /// its bindings each time.
        /// </summary>
        private SeriesEditContainer container = new SeriesEditContainer();
        /// <summary>
        /// Related context for the item being created; each New command replaces it, and Add_CMD
        /// reads it back from the container's DataContext.
        /// </summary>
        private SeriesOrganizerRelatedContext ctx;

        public string ItemType
        {
            get { return _ItemType; }
            set { _ItemType = value; }
        }
        private string _ItemType = string.Empty;

        public string Title
        {
            get { return _Title; }
            set { _Title = value; }
        }
        private string _Title = string.Empty;

        /// <summary>
        /// Load reads PrincipalGUID.Value and UserGUID.Value when ItemType is not empty, so both
        /// need values once the base constructor has run.
        /// </summary>
        public SeriesOrganizerContext(Guid principalGUID, Guid userGUID, string itemType, string title) : base(principalGUID, userGUID)
        {
            ItemType = itemType;
            Title = title;

            SeriesGlobalContext.ME.RelatedItemAdding += new SeriesRelatedItemWorker(OnRelatedItemAdding);
            SeriesGlobalContext.ME.RelatedItemDeleting += new SeriesRelatedItemWorker(OnRelatedItemDeleting);
            SeriesGlobalContext.ME.RelatedItemUpdating += new SeriesRelatedItemWorker(OnRelatedItemUpdating);

            this.Load();
        }

        private void OnRelatedItemAdding(Object sender, SeriesRelatedItemWorkerArgs e)
        {
            // Skips commands that another subscriber has already claimed, so only the first
            // matching list opens the editor.
            if (e.Handled) return;

            // With Title "Tasks", only the exact, case-sensitive command "NewRelated_Tasks"
            // matches.
            if (e.Command == String.Format("NewRelated_{0}", Title))
            {
                e.Handled = true;
                // The binding must exist before the container is shown, or Add never reaches
                // Add_CMD.
                this.RegisterCommands();
                ctx = new SeriesOrganizerRelatedContext(ItemType, this.PrincipalGUID.Value, this.UserGUID.Value);
                ctx.SelectedItem = new SELLARIOOrganizerItem();
                // Any other value, such as "Task" or "event", falls back to the general
                // IMBSv6OrganizerItem interface.
                switch (ItemType)
                {
                    case "task": this.container.InterfaceType = typeof(IMBSv6OrganizerTask); break;
                    case "link": this.container.InterfaceType = typeof(IMBSv6OrganizerLink); break;
                    case "appointment": this.container.InterfaceType = typeof(IMBSv6OrganizerAppointment); break;
                    case "reminder": this.container.InterfaceType = typeof(IMBSv6OrganizerReminder); break;
                    case "contact": this.container.InterfaceType = typeof(IMBSv6OrganizerContact); break;
                    case "notes": this.container.InterfaceType = typeof(IMBSv6OrganizerNotes); break;
                    default: this.container.InterfaceType = typeof(IMBSv6OrganizerItem); break;
                }
                this.container.EditType = "Add";
                this.container.DataContext = ctx;
                this.container.Title = String.Format("Create new {0}", ItemType);
                this.container.IsManualMode = true;
                SeriesApplication application = SeriesHelper.GetApplication();
                // These five master types show the editor on the master page and all others on the
                // page layout; if the cast gives null, nothing is shown, yet the event stays
                // handled.
                if (application.MasterPageType == SeriesMasterPageType.StandardMaster ||
                    application.MasterPageType == SeriesMasterPageType.WindowLessMaster ||
                    application.MasterPageType == SeriesMasterPageType.BorderlessHomescreenMasterX ||
                    application.MasterPageType == SeriesMasterPageType.StandardHomescreenMasterX ||
                    application.MasterPageType == SeriesMasterPageType.CinematicMaster)
                {
                    ISeriesMasterPage m = application.GetMasterPage() as ISeriesMasterPage;
                    if (m != null)
                    {
                        m.Action = this.container;
                    }
                } else {
                    ISeriesPageLayout pl = application.GetPageLayout() as ISeriesPageLayout;
                    if (pl != null)
                    {
                        pl.Action = this.container;
                    }
                }
            }
        }
        private void OnRelatedItemUpdating(Object sender, SeriesRelatedItemWorkerArgs e)
        {
        }
        /// <summary>
        /// Unlike adding, this neither checks nor sets e.Handled, so every list whose Title matches
        /// acts on the command.
        /// </summary>
        private void OnRelatedItemDeleting(Object sender, SeriesRelatedItemWorkerArgs e)
        {
            if (e.Command == String.Format("DeleteRelated_{0}", Title))
            {
                // With nothing selected, the command is ignored.
                if (this.SelectedItem != null)
                {
                    SELLARIOOrganizerItem.DeleteItem(this.SelectedItem.GUID);
                    this.Load();
                }
            }
        }

        private void Add_CMD(Object sender, ExecutedRoutedEventArgs e)
        {
            this.ctx = this.container.DataContext as SeriesOrganizerRelatedContext;
            if (this.ctx != null)
            {
                SELLARIOOrganizerItem item = this.ctx.SelectedItem as SELLARIOOrganizerItem;
                // An empty title, or a missing principal or user GUID, skips creation without
                // notice, but the editor is still closed below.
                if (!String.IsNullOrEmpty(item.Title))
                {
                    if (this.PrincipalGUID.HasValue)
                    {
                        if (this.UserGUID.HasValue)
                        {
                            // Only title, description, the two IDs and the type are passed; the
                            // fifteen remaining arguments are null.
                            SELLARIOOrganizerItem.CreateItem(
                                item.Title, 
                                item.Description, 
                                this.PrincipalGUID.Value, 
                                this.UserGUID.Value, 
                                this.ItemType,
                                null, null, null, null, null,
                                null, null, null, null, null,
                                null, null, null, null, null);
                            this.Load();
                        }
                    }
                }
            }

            // Action is cleared on both the master page and the page layout, whichever one showed
            // the editor.
            ISeriesMasterPage m = SeriesHelper.GetApplication().GetMasterPage() as ISeriesMasterPage;
            if (m != null)
            {
                m.Action = null;
            }
            ISeriesPageLayout pl = SeriesHelper.GetApplication().GetPageLayout() as ISeriesPageLayout;
            if (pl != null)
            {
                pl.Action = null;
            }
        }

        public override void Load()
        {
            base.Load();
            // The selected GUID is saved before Items is cleared so that the selection can be
            // restored after the reload.
            Guid guid = Guid.Empty;
            if (this.SelectedItem != null)
            {
                guid = this.SelectedItem.GUID;
            }

            this.Items.Clear();
            // With an empty ItemType, the list stays empty.
            if (!String.IsNullOrEmpty(this.ItemType))
            {
                foreach (SELLARIOOrganizerItem item in SELLARIOOrganizerItem.GetAllItems(
                    this.PrincipalGUID.Value, this.UserGUID.Value, this.ItemType, 10, 1, null))
                {
                    this.Items.Add(item);
                }
            }

            if (guid != Guid.Empty)
            {
                // If the item is no longer returned, for example after a delete, FirstOrDefault
                // leaves SelectedItem null.
                this.SelectedItem = this.Items.Where(item => item.GUID == guid).FirstOrDefault();
            }
        }

        private void RegisterCommands()
        {
            // Clearing first stops repeated New commands from piling up Add bindings, which would
            // run Add_CMD more than once per Add.
            this.container.CommandBindings.Clear();
            CommandBinding addb = new CommandBinding(SeriesCommands.Add);
            addb.Executed += new ExecutedRoutedEventHandler(this.Add_CMD);
            this.container.CommandBindings.Add(addb);
        }

        /// <summary>
        /// A list of a replaced page lets the related-item events go, so the list shown now
        /// answers its own New, Save and Delete.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            // Removing a new delegate works because delegates with the same target and method
            // compare equal.
            SeriesGlobalContext.ME.RelatedItemAdding -= new SeriesRelatedItemWorker(OnRelatedItemAdding);
            SeriesGlobalContext.ME.RelatedItemDeleting -= new SeriesRelatedItemWorker(OnRelatedItemDeleting);
            SeriesGlobalContext.ME.RelatedItemUpdating -= new SeriesRelatedItemWorker(OnRelatedItemUpdating);
        }

    }
}
