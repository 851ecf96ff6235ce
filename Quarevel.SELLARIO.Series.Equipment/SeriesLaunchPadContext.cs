/*
 * Holds one user's favorites for a launch pad and exposes them split by type for binding.
 * LoadAllFavorites fetches every favorite for the principal and user GUIDs from the base context
 * into a private list. Each typed collection property then fills itself on first read by filtering
 * that list on FavoritesType. Each collection and each selected-favorite property raises a change
 * notification under its own name when set. Callers must load before reading a typed collection,
 * or the collection stays empty and is filtered again on the next read.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Equipment {
	/// <summary>
	/// Nine favorite types are handled the same way: a lazily filled ObservableCollection plus a
	/// selected item, both bindable.
	/// </summary>
	public class SeriesLaunchPadContext : SeriesBaseContext {

		#region internal members

		/// <summary>
		/// Selected item per favorite type, read and written only through the matching
		/// Selected...Favorite property; the setters don't check that the value is in the matching
		/// collection.
		/// </summary>
		private MBSv6Favorite _SelectedListFavorite;
		private MBSv6Favorite _SelectedFormFavorite;
		private MBSv6Favorite _SelectedPageFavorite;
		private MBSv6Favorite _SelectedEmployeeFavorite;
		private MBSv6Favorite _SelectedContactFavorite;
		private MBSv6Favorite _SelectedProcessFavorite;
		private MBSv6Favorite _SelectedHierarchyFavorite;
		private MBSv6Favorite _SelectedPortalFavorite;
		private MBSv6Favorite _SelectedProductFavorite;

		// preload all items
		private List<MBSv6Favorite> _allFavorites = new List<MBSv6Favorite>();

		// the favorites, split by type
		private ObservableCollection<MBSv6Favorite> _ListFavorites = new ObservableCollection<MBSv6Favorite>();
		/// <summary>
		/// Created empty at construction, and an empty collection is the signal for its getter to
		/// refill from _allFavorites.
		/// </summary>
		private ObservableCollection<MBSv6Favorite> _FormFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _PageFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _EmployeeFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _ContactFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _ProcessFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _HierarchyFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _PortalFavorites = new ObservableCollection<MBSv6Favorite>();
		private ObservableCollection<MBSv6Favorite> _ProductFavorites = new ObservableCollection<MBSv6Favorite>();

		#endregion

		#region Constructors

		public SeriesLaunchPadContext(Guid principalGUID, Guid userGUID)
			: base(principalGUID, userGUID) {
		}

		#endregion

		/// <summary>
		///		loads all favorites at once; the typed collections then differentiate the result by favorite types
		/// </summary>
		public void LoadAllFavorites() {
			// Clearing first keeps repeated loads from duplicating entries in the master list; the
			// typed collections are not cleared here, so one that is already filled keeps its
			// earlier contents.
			_allFavorites.Clear();
			// Results are added to _allFavorites so later filtering by type doesn't call
			// GetAllItems again.
			var obs = MBSv6Favorite.GetAllItems(PrincipalGUID.Value, UserGUID.Value, String.Empty);
			foreach (MBSv6Favorite fav in obs) {
				_allFavorites.Add(fav);
			}
		}

		#region Public Properties
		public ObservableCollection<MBSv6Favorite> ListFavorites {
			get {
				// Fills only when empty: with three List favorites loaded, the first read adds
				// three items and later reads return the same three without filtering again; if
				// none are of type List, each read filters again and returns the empty collection.
				if (_ListFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "List");
					foreach (MBSv6Favorite fav in obs) {
						_ListFavorites.Add(fav);
					}
				}
				return _ListFavorites;
			}
			// Replacing the collection notifies bindings, and if the new one is empty, the next
			// read fills it from _allFavorites.
			set {
				_ListFavorites = value;
				NotifyPropertyChanged("ListFavorites");
			}
		}

		/// <summary>
		/// Raises the notification even when the value is unchanged.
		/// </summary>
		public MBSv6Favorite SelectedListFavorite {
			get {
				return _SelectedListFavorite;
			}
			set {
				_SelectedListFavorite = value;
				NotifyPropertyChanged("SelectedListFavorite");
			}
		}

		/// <summary>
		/// Form favorites feed the formsPanel buttons in SeriesLaunchPad, so their order here,
		/// taken from the order GetAllItems returned, is the button order.
		/// </summary>
		public ObservableCollection<MBSv6Favorite> FormFavorites {
			get {
				if (_FormFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Form");
					foreach (MBSv6Favorite fav in obs) {
						_FormFavorites.Add(fav);
					}
				}
				return _FormFavorites;
			}
			set {
				_FormFavorites = value;
				NotifyPropertyChanged("FormFavorites");
			}
		}

		public MBSv6Favorite SelectedFormFavorite {
			get {
				return _SelectedFormFavorite;
			}
			set {
				_SelectedFormFavorite = value;
				NotifyPropertyChanged("SelectedFormFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> PageFavorites {
			get {
				if (_PageFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Page");
					foreach (MBSv6Favorite fav in obs) {
						_PageFavorites.Add(fav);
					}
				}
				return _PageFavorites;
			}
			set {
				_PageFavorites = value;
				NotifyPropertyChanged("PageFavorites");
			}
		}

		public MBSv6Favorite SelectedPageFavorite {
			get {
				return _SelectedPageFavorite;
			}
			set {
				_SelectedPageFavorite = value;
				NotifyPropertyChanged("SelectedPageFavorite");
			}
		}

		/// <summary>
		/// Employee, Contact, Process, Hierarchy, Portal and Product follow the same fill-on-empty
		/// pattern as ListFavorites, each keyed by its own type literal.
		/// </summary>
		public ObservableCollection<MBSv6Favorite> EmployeeFavorites {
			get {
				if (_EmployeeFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Employee");
					foreach (MBSv6Favorite fav in obs) {
						_EmployeeFavorites.Add(fav);
					}
				}
				return _EmployeeFavorites;
			}
			set {
				_EmployeeFavorites = value;
				NotifyPropertyChanged("EmployeeFavorites");
			}
		}

		public MBSv6Favorite SelectedEmployeeFavorite {
			get {
				return _SelectedEmployeeFavorite;
			}
			set {
				_SelectedEmployeeFavorite = value;
				NotifyPropertyChanged("SelectedEmployeeFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> ContactFavorites {
			get {
				if (_ContactFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Contact");
					foreach (MBSv6Favorite fav in obs) {
						_ContactFavorites.Add(fav);
					}
				}
				return _ContactFavorites;
			}
			set {
				_ContactFavorites = value;
				NotifyPropertyChanged("ContactFavorites");
			}
		}

		public MBSv6Favorite SelectedContactFavorite {
			get {
				return _SelectedContactFavorite;
			}
			set {
				_SelectedContactFavorite = value;
				NotifyPropertyChanged("SelectedContactFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> ProcessFavorites {
			get {
				if (_ProcessFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Process");
					foreach (MBSv6Favorite fav in obs) {
						_ProcessFavorites.Add(fav);
					}
				}
				return _ProcessFavorites;
			}
			set {
				_ProcessFavorites = value;
				NotifyPropertyChanged("ProcessFavorites");
			}
		}

		public MBSv6Favorite SelectedProcessFavorite {
			get {
				return _SelectedProcessFavorite;
			}
			set {
				_SelectedProcessFavorite = value;
				NotifyPropertyChanged("SelectedProcessFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> HierarchyFavorites {
			get {
				if (_HierarchyFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Hierarchy");
					foreach (MBSv6Favorite fav in obs) {
						_HierarchyFavorites.Add(fav);
					}
				}
				return _HierarchyFavorites;
			}
			set {
				_HierarchyFavorites = value;
				NotifyPropertyChanged("HierarchyFavorites");
			}
		}

		public MBSv6Favorite SelectedHierarchyFavorite {
			get {
				return _SelectedHierarchyFavorite;
			}
			set {
				_SelectedHierarchyFavorite = value;
				NotifyPropertyChanged("SelectedHierarchyFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> PortalFavorites {
			get {
				if (_PortalFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Portal");
					foreach (MBSv6Favorite fav in obs) {
						_PortalFavorites.Add(fav);
					}
				}
				return _PortalFavorites;
			}
			set {
				_PortalFavorites = value;
				NotifyPropertyChanged("PortalFavorites");
			}
		}

		public MBSv6Favorite SelectedPortalFavorite {
			get {
				return _SelectedPortalFavorite;
			}
			set {
				_SelectedPortalFavorite = value;
				NotifyPropertyChanged("SelectedPortalFavorite");
			}
		}

		public ObservableCollection<MBSv6Favorite> ProductFavorites {
			get {
				// Same rule as the others: once any Product favorite has been added, later
				// LoadAllFavorites calls don't change this collection unless it is replaced
				// through the setter.
				if (_ProductFavorites.Count == 0) {
					var obs = _allFavorites.Where(item => item.FavoritesType == "Product");
					foreach (MBSv6Favorite fav in obs) {
						_ProductFavorites.Add(fav);
					}
				}
				return _ProductFavorites;
			}
			set {
				_ProductFavorites = value;
				NotifyPropertyChanged("ProductFavorites");
			}
		}

		/// <summary>
		/// Last of the nine selection properties; like the rest, it just stores the value and
		/// notifies under its own name.
		/// </summary>
		public MBSv6Favorite SelectedProductFavorite {
			get {
				return _SelectedProductFavorite;
			}
			set {
				_SelectedProductFavorite = value;
				NotifyPropertyChanged("SelectedProductFavorite");
			}
		}
		#endregion

	}
}
