using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// A form (content type) of a principal (MandantGUID): its list template, page layout and
    /// list type, and which of title and description it shows. Its columns are linked per
    /// application configuration through tblColumnFormConfig, related forms through
    /// tblFormRelated. The static members load and store it through tblForm.
    /// </summary>
    [Serializable]
    public class MBSv6Form : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private string _Name = string.Empty;
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Type = string.Empty;
        public string Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        private int _Sequence = 0;
        public int Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }

        private string _DataTemplate = string.Empty;
        public string DataTemplate
        {
            get { return _DataTemplate; }
            set { _DataTemplate = value; }
        }

        private string _PageLayoutValue = string.Empty;
        public string PageLayoutValue
        {
            get { return _PageLayoutValue; }
            set { _PageLayoutValue = value; }
        }

        private string _ListTypeValue = string.Empty;
        public string ListTypeValue
        {
            get { return _ListTypeValue; }
            set { _ListTypeValue = value; }
        }

        private bool _DisplayTitle = true;
        public bool DisplayTitle
        {
            get { return _DisplayTitle; }
            set { _DisplayTitle = value; }
        }

        private bool _DisplayDescription = true;
        public bool DisplayDescription
        {
            get { return _DisplayDescription; }
            set { _DisplayDescription = value; }
        }

        private bool _IsMarketplace = false;
        public bool IsMarketplace
        {
            get { return _IsMarketplace; }
            set { _IsMarketplace = value; }
        }

        private string _MPKey = string.Empty;
        public string MPKey
        {
            get { return _MPKey; }
            set { _MPKey = value; }
        }
        #endregion

        #region CRUD
        private static readonly Expression<Func<tblForm, MBSv6Form>> Projection =
            query => new MBSv6Form
            {
                GUID = query.GUID,
                Title = query.Name,
                Name = query.Name,
                Description = query.Description,
                MandantGUID = query.PrincipalGUID,
                Type = query.Type,
                Sequence = query.Sequence,
                DataTemplate = query.DataTemplate,
                PageLayoutValue = query.PageLayoutValue,
                ListTypeValue = query.ListTypeValue,
                DisplayTitle = query.DisplayTitle,
                DisplayDescription = query.DisplayDescription,
                IsMarketplace = query.IsMarketplace,
                MPKey = query.MPKey
            };

        private static List<MBSv6Form> Load(Expression<Func<tblForm, bool>> filter)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblForm.Where(filter).Select(Projection).OrderBy(item => item.Title).ToList();
                }
            }
            return new List<MBSv6Form>();
        }

        /// <summary>
        /// Forms whose name or description contains the matchcode; an empty matchcode lists all.
        /// </summary>
        public static List<MBSv6Form> GetAllItems(Guid principalGUID, string matchcode)
        {
            if (string.IsNullOrEmpty(matchcode))
            {
                return Load(query => query.PrincipalGUID == principalGUID);
            }
            return Load(query => query.PrincipalGUID == principalGUID && (query.Name.Contains(matchcode) || query.Description.Contains(matchcode)));
        }

        public static IEnumerable<MBSv6Form> GetAllFormItems(Guid principalGUID)
        {
            return Load(query => query.PrincipalGUID == principalGUID);
        }

        /// <summary>
        /// The forms the column is placed on, in any configuration.
        /// </summary>
        public static List<MBSv6Form> GetAllItemsByColumn(Guid columnGUID, Guid principalGUID)
        {
            return Load(query => query.PrincipalGUID == principalGUID && query.tblColumnFormConfig.Any(config => config.ColumnGUID == columnGUID));
        }

        /// <summary>
        /// The forms related to the given form (shown below its items) in one of the given
        /// configurations.
        /// </summary>
        public static List<MBSv6Form> GetAllRelatedForms(MBSv6Form form, List<Guid> appConfigGUIDs)
        {
            List<Guid> relatedGUIDs = LoadRelations(form, appConfigGUIDs, true);
            return Load(query => query.PrincipalGUID == form.MandantGUID && relatedGUIDs.Contains(query.GUID));
        }

        /// <summary>
        /// The parent forms: those that have the given form as a related form in one of the given
        /// configurations; their items filter the items of the given form.
        /// </summary>
        public static List<MBSv6Form> GetAllFilter(MBSv6Form form, List<Guid> appConfigGUIDs)
        {
            List<Guid> parentGUIDs = LoadRelations(form, appConfigGUIDs, false);
            return Load(query => query.PrincipalGUID == form.MandantGUID && parentGUIDs.Contains(query.GUID));
        }

        /// <summary>
        /// The GUIDs of the forms related to the form (children true) or of the forms the form is
        /// related to (children false), in the given configurations.
        /// </summary>
        private static List<Guid> LoadRelations(MBSv6Form form, List<Guid> appConfigGUIDs, bool children)
        {
            Guid formGUID = form.GUID;
            Guid principalGUID = form.MandantGUID;
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    IQueryable<tblFormRelated> relations = context.tblFormRelated.Where(rel => rel.PrincipalGUID == principalGUID && appConfigGUIDs.Contains(rel.AppConfigGUID));
                    if (children)
                    {
                        return relations.Where(rel => rel.FormGUID == formGUID).Select(rel => rel.RelatedFormGUID).ToList();
                    }
                    return relations.Where(rel => rel.RelatedFormGUID == formGUID).Select(rel => rel.FormGUID).ToList();
                }
            }
            return new List<Guid>();
        }

        /// <summary>
        /// Null when the GUID does not exist or belongs to another principal.
        /// </summary>
        public static MBSv6Form GetItem(Guid guid, Guid principalGUID)
        {
            return Load(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
        }

        /// <summary>
        /// Names are unique per principal: an existing form of that name is returned unchanged.
        /// A new form shows title and description and is not on the marketplace. Any failure
        /// returns null.
        /// </summary>
        public static MBSv6Form CreateItem(string name, string description, string type, Guid principalGUID, string pageLayout, string listType, string mpKey)
        {
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    if (context != null)
                    {
                        tblForm item = context.tblForm.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                        if (item != null)
                        {
                            return GetItem(item.GUID, principalGUID);
                        }

                        Guid newGUID = Guid.NewGuid();
                        item = new tblForm();
                        item.GUID = newGUID;
                        item.Name = name;
                        item.Description = description;
                        item.PrincipalGUID = principalGUID;
                        item.Sequence = 1;
                        item.Type = type;
                        item.PageLayoutValue = pageLayout;
                        item.ListTypeValue = listType;
                        item.DisplayTitle = true;
                        item.DisplayDescription = true;
                        item.IsMarketplace = false;
                        item.MPKey = mpKey ?? string.Empty;
                        context.tblForm.AddObject(item);
                        context.SaveChanges();
                        return GetItem(newGUID, principalGUID);
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Null when the form is not found for item.MandantGUID. GUID and principal stay.
        /// </summary>
        public static MBSv6Form UpdateItem(MBSv6Form item)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblForm existing = context.tblForm.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (existing != null)
                    {
                        existing.Name = item.Title;
                        existing.Description = item.Description;
                        existing.Type = item.Type;
                        existing.Sequence = item.Sequence;
                        existing.DataTemplate = item.DataTemplate;
                        existing.PageLayoutValue = item.PageLayoutValue;
                        existing.ListTypeValue = item.ListTypeValue;
                        existing.DisplayTitle = item.DisplayTitle;
                        existing.DisplayDescription = item.DisplayDescription;
                        existing.IsMarketplace = item.IsMarketplace;
                        existing.MPKey = item.MPKey ?? string.Empty;
                        context.SaveChanges();
                        return GetItem(item.GUID, item.MandantGUID);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Places the column on the form of the configuration, or changes its edit type, control,
        /// items form and category when it is already placed there. A new placement goes after the
        /// form's last column of that configuration.
        /// </summary>
        public static bool AssignColumn(MBSv6Form form, MBSv6Column column, MBSv6AppConfig appConfig, string editType, string controlType, Guid? itemsFormGUID, string category)
        {
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    if (context != null)
                    {
                        tblColumnFormConfig config = context.tblColumnFormConfig.Where(query => query.FormGUID == form.GUID && query.ColumnGUID == column.GUID && query.AppConfigGUID == appConfig.GUID && query.PrincipalGUID == form.MandantGUID).FirstOrDefault();
                        if (config == null)
                        {
                            int count = context.tblColumnFormConfig.Where(query => query.FormGUID == form.GUID && query.AppConfigGUID == appConfig.GUID && query.PrincipalGUID == form.MandantGUID).Count();
                            config = new tblColumnFormConfig();
                            config.GUID = Guid.NewGuid();
                            config.FormGUID = form.GUID;
                            config.ColumnGUID = column.GUID;
                            config.AppConfigGUID = appConfig.GUID;
                            config.PrincipalGUID = form.MandantGUID;
                            config.OrderPosition = count + 1;
                            config.IsItemTemplateVisible = false;
                            context.tblColumnFormConfig.AddObject(config);
                        }
                        config.PropertyType = editType;
                        config.ControlType = controlType;
                        config.ItemsSourceGUID = itemsFormGUID;
                        config.Category = category;
                        context.SaveChanges();
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// An unsaved form with a new GUID under the given module (ParentGUID), for applications
        /// that define their structure in code.
        /// </summary>
        public static MBSv6Form BuildItem(string name, string description, Guid modulGUID, Guid principalGUID)
        {
            return new MBSv6Form { GUID = Guid.NewGuid(), Title = name, Name = name, Description = description, ParentGUID = modulGUID, MandantGUID = principalGUID };
        }
        #endregion
    }
}
