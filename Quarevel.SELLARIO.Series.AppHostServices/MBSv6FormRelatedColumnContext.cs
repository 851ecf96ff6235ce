/*
 * Holds the pick lists and current choices for a form-column editing view: forms, columns,
 * designed app configs, edit types, control types and content types, each an ObservableCollection
 * paired with a chosen item. Each Load method clears its collection in place and refills it from
 * data looked up by the base class's PrincipalGUID. Bound views therefore see the new items
 * through collection notifications rather than a property change. Nothing is loaded on
 * construction, so callers run the Load methods they need, and LoadContentTypes keeps the current
 * selection across a reload by matching GUIDs.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

using Quarevel.SELLARIO.v6.AppHost.Services;
using DataTypes = Quarevel.SELLARIO.v6.AppHost.Services;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
namespace Quarevel.SELLARIO.Series.AppHostServices
{
    public class MBSv6FormRelatedColumnContext : MBSv6ContextBase
    {
        /// <summary>
        /// Each collection is created up front, so the Load methods can Clear it without a null
        /// check.
        /// </summary>
        private ObservableCollection<MBSv6Form> _AllFormItems = new ObservableCollection<MBSv6Form>();
        private MBSv6Form _ChosenForm;
        private ObservableCollection<MBSv6Column> _ColumnItems = new ObservableCollection<MBSv6Column>();
        private MBSv6Column _ChosenColumn;
        private String _ChosenTypedColumn = String.Empty;
        private ObservableCollection<MBSv6AppConfig> _AppConfigItems = new ObservableCollection<MBSv6AppConfig>();
        private MBSv6AppConfig _ChosenAppConfig;
        private ObservableCollection<SELLARIOBaseObject> _EditTypeItems = new ObservableCollection<SELLARIOBaseObject>();
        private SELLARIOBaseObject _ChosenEditType;
        private ObservableCollection<SELLARIOBaseObject> _ControlTypeItems = new ObservableCollection<SELLARIOBaseObject>();
        private SELLARIOBaseObject _ChosenControlType;
        private ObservableCollection<MBSv6Form> _ContentTypeItems = new ObservableCollection<MBSv6Form>();
        private MBSv6Form _SelectedContentType;
        private String _ChosenCategory = String.Empty;

        /// <summary>
        /// Only passes both GUIDs to the base; every list stays empty until its Load method is
        /// called.
        /// </summary>
        public MBSv6FormRelatedColumnContext(Guid principalGUID, Guid userGUID)
            : base(principalGUID, userGUID)
        {
        }
        public ObservableCollection<MBSv6Form> AllFormItems { get => _AllFormItems; set { _AllFormItems = value; NotifyPropertyChanged("AllFormItems"); } }
        public MBSv6Form ChosenForm { get => _ChosenForm; set { _ChosenForm = value; NotifyPropertyChanged("ChosenForm"); } }
        public void LoadAllForms()
        {
            // Clearing the existing instance keeps any view bound to it attached, whereas
            // assigning a new collection through AllFormItems relies on the property-changed
            // notification instead.
            _AllFormItems.Clear();
            foreach (MBSv6Form item in MBSv6Form.GetAllFormItems(PrincipalGUID.Value))
                _AllFormItems.Add(item);
        }
        public ObservableCollection<MBSv6Column> ColumnItems { get => _ColumnItems; set { _ColumnItems = value; NotifyPropertyChanged("ColumnItems"); } }
        public MBSv6Column ChosenColumn { get => _ChosenColumn; set { _ChosenColumn = value; NotifyPropertyChanged("ChosenColumn"); } }
        /// <summary>
        /// Unlike the other choices, this setter raises no property change, so a value set in code
        /// is not pushed to bound controls.
        /// </summary>
        public String ChosenTypedColumn { get => _ChosenTypedColumn; set => _ChosenTypedColumn = value; }
        public void LoadColumns()
        {
            _ColumnItems.Clear();
            foreach (MBSv6Column item in MBSv6Column.GetAllItems(PrincipalGUID.Value, "", 10, 1))
                _ColumnItems.Add(item);
        }
        public ObservableCollection<MBSv6AppConfig> AppConfigItems { get => _AppConfigItems; set { _AppConfigItems = value; NotifyPropertyChanged("AppConfigItems"); } }
        public MBSv6AppConfig ChosenAppConfig { get => _ChosenAppConfig; set { _ChosenAppConfig = value; NotifyPropertyChanged("ChosenAppConfig"); } }
        public void LoadAppConfigs()
        {
            _AppConfigItems.Clear();
            // Only configs whose IsDesignedApp is true are listed; all others are dropped.
            foreach (MBSv6AppConfig item in MBSv6AppConfig.GetAllItems(PrincipalGUID.Value).Where(item => item.IsDesignedApp))
                _AppConfigItems.Add(item);
        }
        public ObservableCollection<SELLARIOBaseObject> EditTypeItems { get => _EditTypeItems; set { _EditTypeItems = value; NotifyPropertyChanged("EditTypeItems"); } }
        public SELLARIOBaseObject ChosenEditType { get => _ChosenEditType; set { _ChosenEditType = value; NotifyPropertyChanged("ChosenEditType"); } }
        public void LoadEditTypes()
        {
            _EditTypeItems.Clear();
            // Builds one SELLARIOBaseObject per enum name with only Title set, so the chosen edit
            // type can be told apart only by its Title.
            foreach (String item in SeriesHelper.GetEnumNames(typeof(UIPropertyTypeENUM)))
            {
                SELLARIOBaseObject obj = new SELLARIOBaseObject();
                obj.Title = item;
                _EditTypeItems.Add(obj);
            }
        }
        public ObservableCollection<SELLARIOBaseObject> ControlTypeItems { get => _ControlTypeItems; set { _ControlTypeItems = value; NotifyPropertyChanged("ControlTypeItems"); } }
        public SELLARIOBaseObject ChosenControlType { get => _ChosenControlType; set { _ChosenControlType = value; NotifyPropertyChanged("ChosenControlType"); } }
        public void LoadControlTypes()
        {
            _ControlTypeItems.Clear();
            // An enum name is listed only when SeriesHelper.AllowedControlTypes contains it, so
            // names outside that set never appear even though the enum defines them.
            foreach (String item in Enum.GetNames(typeof(TextControlTypeENUM)))
                if (SeriesHelper.AllowedControlTypes.Contains(item))
                {
                    SELLARIOBaseObject obj = new SELLARIOBaseObject();
                    obj.Title = item;
                    _ControlTypeItems.Add(obj);
                }
        }
        public ObservableCollection<MBSv6Form> ContentTypeItems { get => _ContentTypeItems; set { _ContentTypeItems = value; NotifyPropertyChanged("ContentTypeItems"); } }
        public MBSv6Form SelectedContentType { get => _SelectedContentType; set { _SelectedContentType = value; NotifyPropertyChanged("SelectedContentType"); } }
        public void LoadContentTypes()
        {
            // A plain object acts as a placeholder that fails the later MBSv6Form test, so no
            // reselection happens when nothing was chosen.
            Object selectedItem = new object();
            if (SelectedContentType != null)
                selectedItem = SelectedContentType;

            // The reloaded list holds new instances, so the old selection object cannot be reused
            // and is looked up again by GUID below.
            _ContentTypeItems.Clear();
            foreach (MBSv6Form item in MBSv6Form.GetAllFormItems(PrincipalGUID.Value))
                _ContentTypeItems.Add(item);

            if (selectedItem is MBSv6Form)
            {
                var _ContentType = selectedItem as MBSv6Form;
                if (_ContentType != null)
                    SelectedContentType = ContentTypeItems.Where(item => item.GUID == _ContentType.GUID).FirstOrDefault();
            }
        }
        /// <summary>
        /// Like ChosenTypedColumn, this setter raises no property-change notification.
        /// </summary>
        public String ChosenCategory { get => _ChosenCategory; set => _ChosenCategory = value; }
        /// <summary>
        /// Releases nothing of its own and leaves the collections as they are; all cleanup is left
        /// to the base class.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
    }
}
