using System;
using System.Collections.Generic;
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;

namespace Quarevel.SELLARIO.v6.Content.Components
{
    /// <summary>
    /// The items of a child form that are linked to the item selected elsewhere (the parent,
    /// announced by ItemSelected), for a related list below the parent's list. An item sent to
    /// be assigned ("AssignItemToItemADD") is linked to the parent when it belongs to the child
    /// form.
    /// </summary>
    public class MBSv6ContentRelatedContext : MBSv6ContentContextBase
    {
        private readonly Guid _ChildFormGUID;
        private readonly List<Guid> _AppConfigGUIDs;
        private Guid _ParentGUID = Guid.Empty;

        public MBSv6ContentRelatedContext(Guid principalGUID, Guid userGUID, Guid childFormGUID, ref List<Guid> appConfigGUIDs)
            : base(principalGUID, userGUID)
        {
            _ChildFormGUID = childFormGUID;
            _AppConfigGUIDs = appConfigGUIDs ?? new List<Guid>();

            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.ItemSelected += new SeriesItemWorker(OnItemSelected);
            SeriesGlobalContext.ME.RelatedItemAdding += new SeriesRelatedItemWorker(OnRelatedItemAdding);
        }

        /// <summary>
        /// The parent item; Guid.Empty (no parent yet) leaves the list empty.
        /// </summary>
        public Guid ParentGUID
        {
            get { return _ParentGUID; }
            set { _ParentGUID = value; NotifyPropertyChanged("ParentGUID"); Load(); }
        }

        private void OnCurrentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CurrentPage" || e.PropertyName == "PageSize" || e.PropertyName == "Matchcode")
            {
                Load();
            }
        }

        /// <summary>
        /// Items of the child form itself are not parents of its own list.
        /// </summary>
        private void OnItemSelected(object sender, SeriesItemWorkerArgs e)
        {
            MBSv6DynamicContent item = e.DataObject as MBSv6DynamicContent;
            if (e.GUID == Guid.Empty || (item != null && item.ContentTypeGUID == _ChildFormGUID)) return;
            ParentGUID = e.GUID;
        }

        private void OnRelatedItemAdding(object sender, SeriesRelatedItemWorkerArgs e)
        {
            if (e.Handled || e.Command != "AssignItemToItemADD" || _ParentGUID == Guid.Empty) return;
            MBSv6DynamicContent item = e.DataObject as MBSv6DynamicContent;
            if (item == null || item.ContentTypeGUID != _ChildFormGUID) return;

            if (MBSv6DynamicContent.AssignRelatedItem(_ParentGUID, item.GUID, _ChildFormGUID, item.HelperPredicateGUID))
            {
                e.Handled = true;
                Load();
            }
        }

        public override void Load()
        {
            Items.Clear();
            if (_ParentGUID == Guid.Empty || !UserGUID.HasValue || !PrincipalGUID.HasValue) return;

            bool withSecurity = MBSv6AppHostServicesInstance.ME.AppConfig != null && MBSv6AppHostServicesInstance.ME.AppConfig.IsItemSecurityActive;
            foreach (MBSv6DynamicContent item in MBSv6DynamicContent.GetAllItems(UserGUID.Value, MBSv6ContentContext.ReadPermission, Matchcode, PrincipalGUID.Value, _ChildFormGUID, _ParentGUID, _AppConfigGUIDs, new List<KeyValuePair<int, string>>(), new List<KeyValuePair<Guid, Guid>>(), PageSize, CurrentPage, withSecurity))
            {
                Items.Add(item);
            }
            ItemCount = Items.Count;
        }

        public override void Dispose()
        {
            base.Dispose();
            PropertyChanged -= new PropertyChangedEventHandler(OnCurrentPropertyChanged);
            SeriesGlobalContext.ME.ItemSelected -= new SeriesItemWorker(OnItemSelected);
            SeriesGlobalContext.ME.RelatedItemAdding -= new SeriesRelatedItemWorker(OnRelatedItemAdding);
        }
    }
}
