/*
 * Holds the state behind an add-form editor: the form being added, its chosen form type, list type
 * and page layout, and the lists those choices are picked from. The constructor fills the lists
 * once, when loadChoices is true, and sets the starting form type. After that only the Selected
 * properties change, and each setter stores the value and raises a change notice under the
 * property's own name. The three item collections are created with the object and are only read
 * afterwards, so bindings to them stay valid.
 */
using System;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.Series.AppHostServices
{
    /// <summary>
    /// Context of the IMBSv6Form edit host when a form is added: the new form and the choices its
    /// fields bind to (form type, list type, page layout). The form type starts at the one given.
    /// </summary>
    public class MBSv6FormContext : MBSv6ContextBase
    {
        private MBSv6Form _SelectedForm;
        private string _SelectedFormType;
        private SELLARIOBaseObject _SelectedListType;
        private SELLARIOBaseObject _SelectedPageLayout;

        private ObservableCollection<string> _FormTypeItems = new ObservableCollection<string>();
        private ObservableCollection<SELLARIOBaseObject> _ListTypeItems = new ObservableCollection<SELLARIOBaseObject>();
        private ObservableCollection<SELLARIOBaseObject> _PageLayoutItems = new ObservableCollection<SELLARIOBaseObject>();

        /// <summary>
        /// With loadChoices the form types and the allowed list types and page layouts are
        /// listed for the pickers.
        /// </summary>
        public MBSv6FormContext(Guid principalGUID, Guid userGUID, string formType, bool loadChoices)
            : base(principalGUID, userGUID)
        {
            // Without loadChoices the three collections stay empty but not null, so pickers bound
            // to them show no entries.
            if (loadChoices)
            {
                // Every SeriesFormType name is offered, while list types and page layouts are
                // filtered by AddTitles.
                foreach (string name in Enum.GetNames(typeof(SeriesFormType)))
                {
                    _FormTypeItems.Add(name);
                }
                AddTitles(_ListTypeItems, Enum.GetNames(typeof(SeriesListType)), SeriesHelper.AllowedListTypes);
                AddTitles(_PageLayoutItems, Enum.GetNames(typeof(SeriesPageLayoutType)), SeriesHelper.AllowedPageLayouts);
            }
            // This sets the field, not the property, so no change notice is raised. The value is
            // not checked against FormTypeItems and is kept even when loadChoices is false.
            _SelectedFormType = formType;
        }

        /// <summary>
        /// Adds one object per enum name that also appears in allowed, titled with that name and
        /// kept in the order of names. Array.IndexOf compares strings case-sensitively. An allowed
        /// entry with no matching name adds nothing, and a name listed twice in allowed is still
        /// added once. Example: names {A, B, C} with allowed {C, A, X} give items titled A, then C.
        /// </summary>
        private static void AddTitles(ObservableCollection<SELLARIOBaseObject> items, string[] names, string[] allowed)
        {
            foreach (string name in names)
            {
                if (Array.IndexOf(allowed, name) >= 0)
                {
                    SELLARIOBaseObject item = new SELLARIOBaseObject();
                    item.Title = name;
                    items.Add(item);
                }
            }
        }

        public MBSv6Form SelectedForm
        {
            get { return _SelectedForm; }
            set
            {
                _SelectedForm = value;
                // The notice is raised on every set, even when the value is unchanged; the other
                // three setters do the same.
                NotifyPropertyChanged("SelectedForm");
            }
        }

        public ObservableCollection<string> FormTypeItems
        {
            get { return _FormTypeItems; }
        }

        public string SelectedFormType
        {
            get { return _SelectedFormType; }
            set
            {
                _SelectedFormType = value;
                NotifyPropertyChanged("SelectedFormType");
            }
        }

        public ObservableCollection<SELLARIOBaseObject> ListTypeItems
        {
            get { return _ListTypeItems; }
        }

        public SELLARIOBaseObject SelectedListType
        {
            get { return _SelectedListType; }
            set
            {
                _SelectedListType = value;
                NotifyPropertyChanged("SelectedListType");
            }
        }

        public ObservableCollection<SELLARIOBaseObject> PageLayoutItems
        {
            get { return _PageLayoutItems; }
        }

        public SELLARIOBaseObject SelectedPageLayout
        {
            get { return _SelectedPageLayout; }
            set
            {
                _SelectedPageLayout = value;
                NotifyPropertyChanged("SelectedPageLayout");
            }
        }
    }
}
