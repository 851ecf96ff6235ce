/*
 * Maintains the list shown by the Custom Controls editor: extensible items of type "Custom
 * Control" for the current principal, narrowed by Matchcode, plus the selected item. The
 * constructor loads the list and hooks the global add, update and delete events. Each handler acts
 * only when the host form is titled "Custom Controls" and this instance is the page layout
 * context. Adding shows a drop container as the master page action, and that container's Add
 * command closes it and reloads. Each reload restores the selection by GUID when that item is
 * still returned.
 */
using System;
using System.Linq;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Input;
using System.Windows;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    public class SELLARIOCustomControlsContext : SeriesBaseContext
    {
        /// <summary>
        /// Record type used both to filter the loaded items and to create the drop container, so
        /// items added there belong in this list.
        /// </summary>
        private const string _type = "Custom Control";

        #region Properties
        public string Matchcode
        {
            get { return _Matchcode; }
            // The field is written before the reload so Load queries with the new value; reload
            // and notification happen only when the value actually changes.
            set
            {
                string oldValue = _Matchcode;
                _Matchcode = value;
                if (oldValue != value)
                {
                    LoadExtensible();
                    NotifyPropertyChanged("Matchcode");
                }
            }
        }
        private string _Matchcode = string.Empty;

        private ObservableCollection<SELLARIOExtensibleObject> _ExtensibleItems = new ObservableCollection<SELLARIOExtensibleObject>();
        #endregion

        /// <summary>
        /// Initiates Context class (on load event of editor form)
        /// </summary>
        public SELLARIOCustomControlsContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
            LoadExtensible();

            // These events belong to a global singleton, so they fire for actions on any page; the
            // title and layout-context checks in each handler keep this context out unless it is
            // the active one.
            SeriesGlobalContext.ME.ItemAdding += new SeriesItemWorker(OnItemAdding);
            SeriesGlobalContext.ME.ItemUpdating += new SeriesItemWorker(OnItemUpdating);
            SeriesGlobalContext.ME.ItemDeleting += new SeriesItemWorker(OnItemDeleting);
        }

        private void OnItemAdding(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Controls" || SeriesHelper.GetPageLayoutContext() != this)
            {
                return;
            }

            ISeriesMasterPage masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                // A new container is built on every add, and RegisterCommands must run before it
                // becomes the master page action so its Add command is wired.
                container = new SELLARIOExtensibleAddDllByDrop(PrincipalGUID.Value, UserGUID.Value, _type);
                RegisterCommands();
                masterPage.Action = container;

                e.Handled = true;
            }
        }

        private void OnItemUpdating(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Controls" || SeriesHelper.GetPageLayoutContext() != this)
            {
                return;
            }

            if (SelectedExtensible != null)
            {
                // Saves the selected item as is; no reload follows, so the list keeps its current
                // objects.
                SELLARIOExtensibleObject.UpdateItem(SelectedExtensible);
                e.Handled = true;
            }
        }

        private void OnItemDeleting(object sender, SeriesItemWorkerArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            if (MBSv6AppHostServicesInstance.ME.Form.Title != "Custom Controls" || SeriesHelper.GetPageLayoutContext() != this)
            {
                return;
            }
            

            if (SelectedExtensible != null)
            {
                SELLARIOExtensibleObject.DeleteItem(SelectedExtensible.GUID, PrincipalGUID.Value);
                // Reload so the deleted item leaves the list; Load then looks for the deleted GUID
                // and, if it is not returned, clears the selection.
                this.LoadExtensible();
                e.Handled = true;
            }
        }

        #region Individual custom properties
        public ObservableCollection<SELLARIOExtensibleObject> ExtensibleItems
        {
            get { return _ExtensibleItems; }
            set
            {
                _ExtensibleItems = value;
                NotifyPropertyChanged("ExtensibleItems");
            }
        }

        private SELLARIOExtensibleObject _SelectedExtensible;
        public SELLARIOExtensibleObject SelectedExtensible
        {
            get { return _SelectedExtensible; }
            set
            {
                // No equality check here: every assignment, null included, updates the base
                // selection and raises the notification.
                base.SelectedItem = value;
                _SelectedExtensible = value;
                NotifyPropertyChanged("SelectedExtensible");
            }
        }
        #endregion

        #region Customization by drag & drop
        private SELLARIOExtensibleAddDllByDrop container;

        private void RegisterCommands()
        {
            // Clearing first leaves a single Add binding on the container.
            container.CommandBindings.Clear();
            CommandBinding addCommand = new CommandBinding(SeriesCommands.Add);
            addCommand.Executed += OnAdd;
            container.CommandBindings.Add(addCommand);
        }

        private void OnAdd(object sender, ExecutedRoutedEventArgs e)
        {
            ISeriesMasterPage masterPage = ((SeriesApplication)Application.Current).GetMasterPage() as ISeriesMasterPage;
            if (masterPage != null)
            {
                masterPage.Action = null;
            }

            LoadExtensible();
        }

        #endregion

        #region Customize Load
        /// <summary>
        /// Loads the extensible items
        /// </summary>
        public void LoadExtensible()
        {
            Load();
        }

        /// <summary>
        /// Performs load options within the context
        /// </summary>
        public override void Load()
        {
            base.Load();

            // A plain object serves as the no-selection marker: it fails the type test further
            // down, so reselection is skipped when nothing was selected before the reload.
            object selected = new object();
            if (SelectedExtensible != null)
            {
                selected = SelectedExtensible;
            }

            // The same collection instance is cleared and refilled instead of replaced, so bound
            // views see the change without going through the ExtensibleItems setter.
            _ExtensibleItems.Clear();

            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(PrincipalGUID.Value, Matchcode).Where(item => item.Type == _type))
            {
                _ExtensibleItems.Add(item);
            }

            //setting the right position.. after reload the list is the old one.. so we are looking for the last selected item in the new list and select them
            if (selected is SELLARIOExtensibleObject)
            {
                SELLARIOExtensibleObject previous = selected as SELLARIOExtensibleObject;
                // If the remembered GUID is missing from the fresh list, FirstOrDefault returns
                // null and the selection is cleared.
                SelectedExtensible = ExtensibleItems.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }
        #endregion     
    }
}
