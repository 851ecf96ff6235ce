/*
 * Declares property contracts whose members each carry a UIPropertyTypeATTRIBUTE describing an
 * editor field; there are no methods, fields or shared state. Record-style interfaces (form,
 * module, page, predicate, release) pair a hidden GUID with text, number and check-box fields
 * bound through paths such as SelectedModul.Title. Link-style interfaces (form column, related
 * form, group levels, principal log-in, extensibility) are mostly combo boxes, each naming an
 * items path and a selection path, for example AllFormItems and ChosenForm. Several interfaces
 * reuse the same property names, so one class implementing them together satisfies each shared
 * name with a single property.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;
using Quarevel.SELLARIO.v6.AppHost.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Form record contract; each attribute gives a caption, a path under SelectedForm or an
    /// items/selection pair, the group "Standard" and a control kind.
    /// </summary>
    public interface IMBSv6Form
    {
        /// <summary>
        /// The InVisible overload takes the two enums first, then caption and path; every GUID key
        /// in this document uses it, marked InVisible rather than Add.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedForm.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedForm.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        /// <summary>
        /// Name is one of only two members in this document marked OnlyAdd instead of Add, the
        /// other being IMBSv6Page.Name.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Title", "SelectedForm.Name", "Standard", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string Name { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedForm.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("DataItemTemplate", "SelectedForm.DataTemplate", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string DataItemTemplate { get; set; }

        /// <summary>
        /// The six-argument overload for combo boxes takes caption, items path, selection path,
        /// group and the two enums; here they are ListTypeItems and SelectedListType.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("List Type", "ListTypeItems", "SelectedListType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> ListType { get; set; }

        [UIPropertyTypeATTRIBUTE("Page Layout", "PageLayoutItems", "SelectedPageLayout", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> PageLayout { get; set; }

        /// <summary>
        /// Type is declared string, not a collection, while ListType and PageLayout are collections
        /// under the same combo-box overload.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Type", "FormTypeItems", "SelectedFormType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        string Type { get; set; }

        /// <summary>
        /// Sequence is an int bound through SelectedForm.Sequence and shown in a text box captioned
        /// Order.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Order", "SelectedForm.Sequence", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        int Sequence { get; set; }

        /// <summary>
        /// tit and desc are ints although their attributes name CheckBox controls, bound to
        /// SelectedForm.DisplayTitle and SelectedForm.DisplayDescription.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Display Title", "SelectedForm.DisplayTitle", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
        int tit { get; set; }

        [UIPropertyTypeATTRIBUTE("Display Description", "SelectedForm.DisplayDescription", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
        int desc { get; set; }

        /// <summary>
        /// IsMarketplace is a string marked CheckBox, the same as in IMBSv6Page.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("on Marketplace", "SelectedForm.IsMarketplace", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
        string IsMarketplace { get; set; }
    }
    /// <summary>
    /// Four combo boxes typed as ObservableCollection of MBSv6Application: application
    /// configuration, form, extensibility control and its control type.
    /// </summary>
    public interface IMBSv6FormAppConfigExtensibility
    {
        #region "Versionm/Release/Edition Items"
        /// <summary>
        /// The names EditionItems, allForms, ReleaseItems and VersionItems recur in
        /// IMBSv6FormExtensibilityControl and IMBSv6FormExtensibilityEvent; only the attribute
        /// strings differ between them.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Application Configuration", "AppConfigItems", "ChosenAppConfig", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> EditionItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> allForms { get; set; }

        [UIPropertyTypeATTRIBUTE("Extensibility Control", "ExtensibleObjectItems", "ChosenExtensibleObject", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> ReleaseItems { get; set; }

        [UIPropertyTypeATTRIBUTE("ControlType", "ExtensibleControlTypeItems", "ChosenExtensibleControlType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> VersionItems { get; set; }
        #endregion
    }
    /// <summary>
    /// Mixes five combo boxes (form, app config, control type, edit type, content type) with text
    /// boxes for column and category.
    /// </summary>
    public interface IMBSv6FormColumn
    {
        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> FormItems { get; set; }

        /// <summary>
        /// The path ChosenTypedColumn equals the property name, unlike the record interfaces, whose
        /// paths start with a Selected prefix.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Column", "ChosenTypedColumn", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string ChosenTypedColumn { get; set; }

        [UIPropertyTypeATTRIBUTE("App Config", "AppConfigItems", "ChosenAppConfig", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> AppConfigItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Control Type", "ControlTypeItems", "ChosenControlType", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> ControlTypeItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Edit Type", "EditTypeItems", "ChosenEditType", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> EditTypeItems { get; set; }

        /// <summary>
        /// CTItems is the only collection here typed with MBSv6Application; the other four use
        /// object.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("ContentType", "ContentTypeItems", "SelectedContentType", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> CTItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Category", "ChosenCategory", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string ChosenCategory { get; set; }
    }
    /// <summary>
    /// Same names, types and attribute strings as IMBSv6FormAppConfigExtensibility, except the
    /// caption "Control Type" on VersionItems.
    /// </summary>
    public interface IMBSv6FormExtensibilityControl
    {
        #region "ControlType Items"
        [UIPropertyTypeATTRIBUTE("Application Configuration", "AppConfigItems", "ChosenAppConfig", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> EditionItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> allForms { get; set; }

        [UIPropertyTypeATTRIBUTE("Extensibility Control", "ExtensibleObjectItems", "ChosenExtensibleObject", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> ReleaseItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Control Type", "ExtensibleControlTypeItems", "ChosenExtensibleControlType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> VersionItems { get; set; }
        #endregion
    }
    /// <summary>
    /// ReleaseItems and VersionItems here point to ExtensibleObjectItems and
    /// ExtensibleEventTypeItems with event captions, while EditionItems and allForms keep the
    /// shared paths.
    /// </summary>
    public interface IMBSv6FormExtensibilityEvent
    {
        #region "Event Type Items"
        [UIPropertyTypeATTRIBUTE("Application Configuration", "AppConfigItems", "ChosenAppConfig", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> EditionItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> allForms { get; set; }

        [UIPropertyTypeATTRIBUTE("Extensibility Event", "ExtensibleObjectItems", "ChosenExtensibleObject", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> ReleaseItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Event Type", "ExtensibleEventTypeItems", "ChosenExtensibleEventType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<MBSv6Application> VersionItems { get; set; }
        #endregion
    }
    /// <summary>
    /// Three object combo boxes: form, related form and app configuration.
    /// </summary>
    public interface IMBSv6FormRelated
    {
        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                        UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> FormItems { get; set; }

        /// <summary>
        /// ChosenRelatedFormItems is the only items path in this document that starts with Chosen.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Related Form", "ChosenRelatedFormItems", "ChosenRelatedForm", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> RelatedFormItems { get; set; }

        [UIPropertyTypeATTRIBUTE("App Config", "AppConfigItems", "ChosenAppConfig", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> AppConfigItems { get; set; }
    }
    /// <summary>
    /// Form, group and level combo boxes; RelatedFormItems and RelatedlevelItems recur in
    /// IMBSv6GroupModulLevel with the same GroupItems and LevelItems paths.
    /// </summary>
    public interface IMBSv6GroupFormLevel
    {
        [UIPropertyTypeATTRIBUTE("Form", "AllFormItems", "ChosenForm", "Standard",
                        UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> FormItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Group", "GroupItems", "ChosenGroup", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> RelatedFormItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Level", "LevelItems", "ChosenLevel", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> RelatedlevelItems { get; set; }
    }
    /// <summary>
    /// Matches IMBSv6GroupFormLevel except FormItems, whose attribute points at AllModulItems and
    /// ChosenModul.
    /// </summary>
    public interface IMBSv6GroupModulLevel
    {
        [UIPropertyTypeATTRIBUTE("Modul", "AllModulItems", "ChosenModul", "Standard",
                        UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> FormItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Group", "GroupItems", "ChosenGroup", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> RelatedFormItems { get; set; }

        [UIPropertyTypeATTRIBUTE("Level", "LevelItems", "ChosenLevel", "Standard",
                    UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> RelatedlevelItems { get; set; }
    }
    /// <summary>
    /// Module record split across three groups: Standard for title, description and short name,
    /// Structure for application and order, and Layout for the control template.
    /// </summary>
    public interface IMBSv6Modul
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedModul.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedModul.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedModul.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("Short Name", "SelectedModul.ShortName", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string ShortName { get; set; }

        /// <summary>
        /// ApplicationGUID is a string although the record's own key is a Guid; it is picked from
        /// ApplicationItems with selection SelectedApplication.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Applikation", "ApplicationItems", "SelectedApplication", "Structure",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        string ApplicationGUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Order", "SelectedModul.Sequence", "Structure", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        int Sequence { get; set; }

        [UIPropertyTypeATTRIBUTE("Control Template", "SelectedModul.ControlTemplate", "Layout", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string ControlTemplate { get; set; }
    }
    /// <summary>
    /// Repeats IMBSv6Form's GUID, Title, Name, Description, DataItemTemplate, PageLayout, Type and
    /// IsMarketplace with the same SelectedForm paths, leaving out ListType, Sequence, tit and
    /// desc.
    /// </summary>
    public interface IMBSv6Page
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedForm.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedForm.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedForm.Name", "Standard", UIPropertyTypeENUM.OnlyAdd, TextControlTypeENUM.TextBox)]
        string Name { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedForm.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        [UIPropertyTypeATTRIBUTE("DataItemTemplate", "SelectedForm.DataTemplate", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string DataItemTemplate { get; set; }

        [UIPropertyTypeATTRIBUTE("Page Layout", "PageLayoutItems", "SelectedPageLayout", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        ObservableCollection<object> PageLayout { get; set; }

        [UIPropertyTypeATTRIBUTE("Type", "FormTypeItems", "SelectedFormType", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        string Type { get; set; }

        [UIPropertyTypeATTRIBUTE("on Marketplace", "SelectedForm.IsMarketplace", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.CheckBox)]
        string IsMarketplace { get; set; }
    }
    /// <summary>
    /// Predicate record: hidden key, title, description and a parent picked from
    /// ParentPredicateItems.
    /// </summary>
    public interface IMBSv6Predicate
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedPredicate.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedPredicate.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedPredicate.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }

        /// <summary>
        /// Predicate is a single Guid while its attribute describes a combo box selecting
        /// SelectedParentPredicate.
        /// </summary>
        [UIPropertyTypeATTRIBUTE("Predicate", "ParentPredicateItems", "SelectedParentPredicate", "Standard",
                UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox)]
        Guid Predicate { get; set; }
    }
    /// <summary>
    /// A log-in links a principal to an application configuration.
    /// </summary>
    public interface IMBSv6PrincipalAppLogin
    {
        /// <summary>
        /// This overload starts with the two enums, then caption, items path and selection path,
        /// and passes no group string; selections use Selected- rather than Chosen- names.
        /// </summary>
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox,
                    "Principal", "PrincipalItems", "SelectedPrincipal")]
        ObservableCollection<object> PrincipalItems { get; set; }

        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.Add, TextControlTypeENUM.ComboBox,
                    "Application", "AppConfigItems", "SelectedAppConfig")]
        ObservableCollection<object> AppConfigItems { get; set; }
    }
    /// <summary>
    /// Smallest record contract: hidden GUID plus title and description under SelectedRelease.
    /// </summary>
    public interface IMBSv6Release
    {
        [UIPropertyTypeATTRIBUTE(UIPropertyTypeENUM.InVisible, TextControlTypeENUM.TextBox, "GUID", "SelectedRelease.GUID")]
        Guid GUID { get; set; }

        [UIPropertyTypeATTRIBUTE("Title", "SelectedRelease.Title", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.TextBox)]
        string Title { get; set; }

        [UIPropertyTypeATTRIBUTE("Description", "SelectedRelease.Description", "Standard", UIPropertyTypeENUM.Add, TextControlTypeENUM.MultiLineTextBox)]
        string Description { get; set; }
    }
}
