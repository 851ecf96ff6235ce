/*
 * Holds the state for adding related content through one form: that form's columns and the
 * principal's predicates. The constructor stores the form GUID and the app-config GUID list before
 * calling LoadColumns, which reads both. It then calls LoadPredicates to fill PredicateItems.
 * SelectedPredicate holds the user's choice and raises a change notification when set.
 */
using System;
using System.Collections.Generic;

using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using System.Collections.ObjectModel;

namespace Quarevel.SELLARIO.Series.Content.Components
{
    /// <summary>
    /// The MBSv6 add content class context
    /// </summary>
    public class MBSv6AddContentRelatedContext : MBSv6ContentContextBase
    {
        private Guid _FormGUID = new Guid();
        public Guid FormGUID
        {
            get { return _FormGUID; }
            set { _FormGUID = value; }
        }

        List<Guid> _AppConfigGUIDs = new List<Guid>();

        public List<MBSv6Column> EditColumns = new List<MBSv6Column>();

        public MBSv6AddContentRelatedContext(Guid principalGUID, Guid userGUID, Guid formGUID, ref List<Guid> appConfigGUIDs)
            : base(principalGUID, userGUID)
        {
            FormGUID = formGUID;
            // Only the reference is stored, so the list is not copied. Changes the caller later
            // makes to it are visible when LoadColumns runs again.
            _AppConfigGUIDs = appConfigGUIDs;
            LoadColumns();
            LoadPredicates();
        }

        /// <summary>
        /// Loads the edit columns.
        /// </summary>
        public List<MBSv6Column> LoadColumns()
        {
            EditColumns.Clear();
            // A temporary MBSv6Form carrying only the form GUID and the principal GUID as
            // MandantGUID serves as the lookup key, filtered by the stored app-config GUIDs.
            foreach (MBSv6Column s in MBSv6Column.GetAllItemsByRelatedForm(new MBSv6Form() { GUID = FormGUID, MandantGUID = PrincipalGUID.Value }, _AppConfigGUIDs))
            {
                EditColumns.Add(s);
            }
            return EditColumns;
        }

        ObservableCollection<MBSv6Predicate> _PredicateItems = new ObservableCollection<MBSv6Predicate>();

        public ObservableCollection<MBSv6Predicate> PredicateItems
        {
            get { return _PredicateItems; }
            // Assigning a new collection raises PredicateItems. Adding to or removing from the
            // existing one raises only the collection's own CollectionChanged events.
            set { _PredicateItems = value; NotifyPropertyChanged("PredicateItems"); }
        }

        MBSv6Predicate _SelectedPredicate;
        public MBSv6Predicate SelectedPredicate
        {
            get { return _SelectedPredicate; }
            set { _SelectedPredicate = value; NotifyPropertyChanged("SelectedPredicate"); }
        }

        public void LoadPredicates()
        {
            // The existing collection is emptied and refilled rather than replaced, so anything
            // bound to it keeps the same instance.
            PredicateItems.Clear();
            foreach (MBSv6Predicate item in MBSv6Predicate.GetAllItems(PrincipalGUID.Value, null))
            {
                PredicateItems.Add(item);
            }
        }


        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
