/*
 * Builds eight lists of extensible objects, one per self-service group. Each list is filled by
 * querying the items for the context's principal and match code, then keeping only items whose
 * type equals the custom self-service constant and whose method equals that group's label. The
 * constructor fills every list once, and each Load method can later be called again on its own to
 * refresh one list. A refresh empties the existing collection in place, refills it and then
 * reselects the previously selected item, found by GUID. Every list and selection property raises
 * a change notification when assigned, so bindings can follow both replaced and refilled lists.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.Extensibility.Components
{
    /// <summary>
    /// Holds one collection and one selected item per group; all eight groups share the same _type
    /// filter and the principal and match code inherited from the base context.
    /// </summary>
    public class SeriesCustomSelfServiceHostContext : SeriesBaseContext
    {
        /// <summary>
        /// Every Load method requires item.Type to equal this value exactly, so items of any other
        /// type never appear in any list here.
        /// </summary>
        const string _type = "Custom Self Service";

        #region constructor
        /// <summary>
        /// The base constructor runs before this body, so PrincipalGUID and Matchcode are set
        /// before the Load calls below read them. Field initializers have already created the eight
        /// empty collections, and all selections are still null, so none of these first loads has a
        /// previous selection to restore.
        /// </summary>
        public SeriesCustomSelfServiceHostContext(Guid principalGUID, Guid userGUID) : base(principalGUID, userGUID)
        {
            // Each call issues its own GetItemsByMatchcode query and filters it for one method
            // label, so constructing the context runs eight queries. The calls don't read each
            // other's results, so their order only sets the order of those queries.
            this.LoadBoardSelfServices();
            this.LoadManagementSelfServices();
            this.LoadLeadSelfServices();
            this.LoadCCSelfServices();
            this.LoadHCMSelfServices();
            this.LoadSupervisorSelfServices();
            this.LoadSpecialistSelfServices();
            this.LoadEmployeeSelfServices();
        }
        #endregion

        #region Board Self Services

        /// <summary>
        /// LoadBoardSelfServices clears and refills this instance rather than assigning a new one,
        /// so a binding that holds the collection sees Clear and Add change events instead of a
        /// property change.
        /// </summary>
        ObservableCollection<SELLARIOExtensibleObject> _BoardSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> BoardSelfServices
        {
            get
            {
                return _BoardSelfServices;
            }

            // Replacing the collection raises a property change; a later LoadBoardSelfServices
            // then clears and fills the new instance, because it works on the field.
            set
            {
                _BoardSelfServices = value;
                NotifyPropertyChanged("BoardSelfServices");
            }
        }

        /// <summary>
        /// Null until a caller sets it; LoadBoardSelfServices reads it before a refresh and may
        /// overwrite it afterwards.
        /// </summary>
        SELLARIOExtensibleObject _SelectedBoardSelfService;
        public SELLARIOExtensibleObject SelectedBoardSelfService
        {
            get
            {
                return _SelectedBoardSelfService;
            }

            set
            {
                _SelectedBoardSelfService = value;
                NotifyPropertyChanged("SelectedBoardSelfService");
            }
        }

        /// <summary>
        /// Refreshes the board list in four steps: remember the selection, clear, refill with items
        /// whose method is "Board Self Service", then reselect. If the query returns no matching
        /// items, the list ends up empty and any previous selection becomes null.
        /// </summary>
        public void LoadBoardSelfServices()
        {

            // A plain Object stands in when nothing is selected; the as cast below turns it into
            // null, which skips the restore and leaves the selection as it is.
            var selected = new Object();
            if (SelectedBoardSelfService != null)
            {
                selected = SelectedBoardSelfService;
            }

            // Clearing before the refill keeps the list from collecting duplicates across repeated
            // loads. The old selection is kept in the local variable above because it may no
            // longer be in the list after this point.
            this._BoardSelfServices.Clear();
            // Each item must match both conditions; for example, an item of type "Custom Self
            // Service" with method "HCM Self Service" is skipped here and lands only in the HCM
            // list.
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Board Self Service"))
            {
                this._BoardSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            // Reached only when a selection existed before the Clear.
            if (previous != null)
            {
                // Matches by GUID, not by reference, so a reloaded object with the same GUID
                // becomes the selection even if it is a different instance. If no item has that
                // GUID, FirstOrDefault returns null, and the setter clears the selection and
                // raises its change notification.
                SelectedBoardSelfService = BoardSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Management Self Services
        ObservableCollection<SELLARIOExtensibleObject> _ManagementSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> ManagementSelfServices
        {
            get
            {
                return _ManagementSelfServices;
            }

            set
            {
                _ManagementSelfServices = value;
                NotifyPropertyChanged("ManagementSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedManagementSelfService;
        public SELLARIOExtensibleObject SelectedManagementSelfService
        {
            get
            {
                return _SelectedManagementSelfService;
            }

            set
            {
                _SelectedManagementSelfService = value;
                NotifyPropertyChanged("SelectedManagementSelfService");
            }
        }

        /// <summary>
        /// Same refresh steps as the board list, applied to the management collection and selection
        /// with the method label "Management Self Service".
        /// </summary>
        public void LoadManagementSelfServices()
        {

            var selected = new Object();
            if (SelectedManagementSelfService != null)
            {
                selected = SelectedManagementSelfService;
            }

            this._ManagementSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Management Self Service"))
            {
                this._ManagementSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                // When the previously selected management item no longer comes back from the
                // query, this sets SelectedManagementSelfService to null, and the setter still
                // raises the notification.
                SelectedManagementSelfService = ManagementSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Lead Self Services
        ObservableCollection<SELLARIOExtensibleObject> _LeadSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> LeadSelfServices
        {
            get
            {
                return _LeadSelfServices;
            }

            set
            {
                _LeadSelfServices = value;
                NotifyPropertyChanged("LeadSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedLeadSelfService;
        public SELLARIOExtensibleObject SelectedLeadSelfService
        {
            get
            {
                return _SelectedLeadSelfService;
            }

            set
            {
                _SelectedLeadSelfService = value;
                NotifyPropertyChanged("SelectedLeadSelfService");
            }
        }

        /// <summary>
        /// Lead refresh: keeps items whose method is "Lead Self Service". An earlier selection
        /// survives only if an item with the same GUID is returned again.
        /// </summary>
        public void LoadLeadSelfServices()
        {
            var selected = new Object();
            if (SelectedLeadSelfService != null)
            {
                selected = SelectedLeadSelfService;
            }

            this._LeadSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Lead Self Service"))
            {
                this._LeadSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                SelectedLeadSelfService = LeadSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region CC Self Services
        ObservableCollection<SELLARIOExtensibleObject> _CCSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> CCSelfServices
        {
            get
            {
                return _CCSelfServices;
            }

            set
            {
                _CCSelfServices = value;
                NotifyPropertyChanged("CCSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedCCSelfService;
        public SELLARIOExtensibleObject SelectedCCSelfService
        {
            get
            {
                return _SelectedCCSelfService;
            }

            set
            {
                _SelectedCCSelfService = value;
                NotifyPropertyChanged("SelectedCCSelfService");
            }
        }

        /// <summary>
        /// Fills the CC list from items whose method is "Finance Self Service"; no other label is
        /// read for this list.
        /// </summary>
        public void LoadCCSelfServices()
        {

            var selected = new Object();
            if (SelectedCCSelfService != null)
            {
                selected = SelectedCCSelfService;
            }

            this._CCSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Finance Self Service"))
            {
                this._CCSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                // If several items share the previous GUID, the first one in query order becomes
                // the selection.
                SelectedCCSelfService = CCSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region HCM Self Services
        ObservableCollection<SELLARIOExtensibleObject> _HCMSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> HCMSelfServices
        {
            get
            {
                return _HCMSelfServices;
            }

            set
            {
                _HCMSelfServices = value;
                NotifyPropertyChanged("HCMSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedHCMSelfService;
        public SELLARIOExtensibleObject SelectedHCMSelfService
        {
            get
            {
                return _SelectedHCMSelfService;
            }

            set
            {
                _SelectedHCMSelfService = value;
                NotifyPropertyChanged("SelectedHCMSelfService");
            }
        }

        /// <summary>
        /// HCM refresh follows the same steps: snapshot the selection, clear, refill with "HCM Self
        /// Service" items, then reselect by GUID.
        /// </summary>
        public void LoadHCMSelfServices()
        {

            var selected = new Object();
            if (SelectedHCMSelfService != null)
            {
                selected = SelectedHCMSelfService;
            }

            this._HCMSelfServices.Clear();
            // Adds one item at a time, so after the single reset event from Clear, the collection
            // raises a separate change event for each added item.
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "HCM Self Service"))
            {
                this._HCMSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                SelectedHCMSelfService = HCMSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Supervisor Self Services
        ObservableCollection<SELLARIOExtensibleObject> _SupervisorSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> SupervisorSelfServices
        {
            get
            {
                return _SupervisorSelfServices;
            }

            set
            {
                _SupervisorSelfServices = value;
                NotifyPropertyChanged("SupervisorSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedSupervisorSelfService;
        public SELLARIOExtensibleObject SelectedSupervisorSelfService
        {
            get
            {
                return _SelectedSupervisorSelfService;
            }

            set
            {
                _SelectedSupervisorSelfService = value;
                NotifyPropertyChanged("SelectedSupervisorSelfService");
            }
        }

        /// <summary>
        /// Supervisor refresh, using the method label "Supervisor Self Service" and the same
        /// selection restore.
        /// </summary>
        public void LoadSupervisorSelfServices()
        {

            var selected = new Object();
            if (SelectedSupervisorSelfService != null)
            {
                selected = SelectedSupervisorSelfService;
            }

            this._SupervisorSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Supervisor Self Service"))
            {
                this._SupervisorSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                SelectedSupervisorSelfService = SupervisorSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Specialist Self Services
        ObservableCollection<SELLARIOExtensibleObject> _SpecialistSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> SpecialistSelfServices
        {
            get
            {
                return _SpecialistSelfServices;
            }

            set
            {
                _SpecialistSelfServices = value;
                NotifyPropertyChanged("SpecialistSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedSpecialistSelfService;
        public SELLARIOExtensibleObject SelectedSpecialistSelfService
        {
            get
            {
                return _SelectedSpecialistSelfService;
            }

            set
            {
                _SelectedSpecialistSelfService = value;
                NotifyPropertyChanged("SelectedSpecialistSelfService");
            }
        }

        /// <summary>
        /// Specialist refresh, using the method label "Specialist Self Service".
        /// </summary>
        public void LoadSpecialistSelfServices()
        {

            var selected = new Object();
            if (SelectedSpecialistSelfService != null)
            {
                selected = SelectedSpecialistSelfService;
            }

            this._SpecialistSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Specialist Self Service"))
            {
                this._SpecialistSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            // With no previous specialist selection, previous is null here, so
            // SelectedSpecialistSelfService stays null after the reload.
            if (previous != null)
            {
                SelectedSpecialistSelfService = SpecialistSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion

        #region Employee Self Services
        ObservableCollection<SELLARIOExtensibleObject> _EmployeeSelfServices = new ObservableCollection<SELLARIOExtensibleObject>();
        public ObservableCollection<SELLARIOExtensibleObject> EmployeeSelfServices
        {
            get
            {
                return _EmployeeSelfServices;
            }

            set
            {
                _EmployeeSelfServices = value;
                NotifyPropertyChanged("EmployeeSelfServices");
            }
        }

        SELLARIOExtensibleObject _SelectedEmployeeSelfService;
        public SELLARIOExtensibleObject SelectedEmployeeSelfService
        {
            get
            {
                return _SelectedEmployeeSelfService;
            }

            set
            {
                _SelectedEmployeeSelfService = value;
                NotifyPropertyChanged("SelectedEmployeeSelfService");
            }
        }

        /// <summary>
        /// Employee refresh, using the method label "Employee Self Service"; it is the last load
        /// the constructor runs.
        /// </summary>
        public void LoadEmployeeSelfServices()
        {

            var selected = new Object();
            if (SelectedEmployeeSelfService != null)
            {
                selected = SelectedEmployeeSelfService;
            }

            this._EmployeeSelfServices.Clear();
            foreach (var item in SELLARIOExtensibleObject.GetItemsByMatchcode(this.PrincipalGUID.Value, this.Matchcode).Where(item => item.Type == _type && item.Method == "Employee Self Service"))
            {
                this._EmployeeSelfServices.Add(item);
            }

            //Restore selected item from current / previous context
            var previous = selected as SELLARIOExtensibleObject;
            if (previous != null)
            {
                // Between the Clear above and this assignment, SelectedEmployeeSelfService can
                // still point to an object that is no longer in the list; this line brings the
                // selection and the list back in line.
                SelectedEmployeeSelfService = EmployeeSelfServices.Where(item => item.GUID == previous.GUID).FirstOrDefault();
            }
        }

        #endregion
    }
}
