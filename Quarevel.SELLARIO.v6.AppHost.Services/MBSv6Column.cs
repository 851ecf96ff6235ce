using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// A column (field) of a principal (MandantGUID), stored in tblColumn. Placed on a form of a
    /// configuration (tblColumnFormConfig) it also carries that placement: edit type, control,
    /// category, its position (ColumnUpdateOrder, the value slot Prop{n} of a content item), the
    /// items form of a combo box (ContentTypeGUID) and whether the list item shows it.
    /// </summary>
    [Serializable]
    public class MBSv6Column : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private string _TextBinding = string.Empty;
        public string TextBinding
        {
            get { return _TextBinding; }
            set { _TextBinding = value; }
        }

        private string _ItemsSourceBinding = string.Empty;
        public string ItemsSourceBinding
        {
            get { return _ItemsSourceBinding; }
            set { _ItemsSourceBinding = value; }
        }

        private string _SelectedItemBinding = string.Empty;
        public string SelectedItemBinding
        {
            get { return _SelectedItemBinding; }
            set { _SelectedItemBinding = value; }
        }

        private UIPropertyTypeENUM _PropertyType = UIPropertyTypeENUM.Add;
        public UIPropertyTypeENUM PropertyType
        {
            get { return _PropertyType; }
            set { _PropertyType = value; }
        }

        private TextControlTypeENUM _ControlType = TextControlTypeENUM.TextBox;
        public TextControlTypeENUM ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }

        private string _ColumnCategory = "Standard";
        public string ColumnCategory
        {
            get { return _ColumnCategory; }
            set { _ColumnCategory = value; }
        }

        private int _ColumnUpdateOrder = 0;
        public int ColumnUpdateOrder
        {
            get { return _ColumnUpdateOrder; }
            set { _ColumnUpdateOrder = value; }
        }

        private Guid? _ContentTypeGUID;
        public Guid? ContentTypeGUID
        {
            get { return _ContentTypeGUID; }
            set { _ContentTypeGUID = value; }
        }

        private bool _IsItemTemplateVisible = false;
        public bool IsItemTemplateVisible
        {
            get { return _IsItemTemplateVisible; }
            set { _IsItemTemplateVisible = value; }
        }
        #endregion

        #region Mapping
        /// <summary>
        /// A stored enum name that is empty or unknown gives the default.
        /// </summary>
        private static T ParseEnum<T>(string value, T defaultValue) where T : struct
        {
            T result;
            if (!string.IsNullOrEmpty(value) && Enum.TryParse<T>(value, true, out result))
            {
                return result;
            }
            return defaultValue;
        }

        private static MBSv6Column FromEntity(tblColumn column)
        {
            MBSv6Column item = new MBSv6Column();
            item.GUID = column.GUID;
            item.Title = column.Name;
            item.Description = column.Description;
            item.MandantGUID = column.PrincipalGUID;
            item.TextBinding = column.TextBinding;
            item.ItemsSourceBinding = column.ItemsSourceBinding;
            item.SelectedItemBinding = column.SelectedItemBinding;
            item.PropertyType = ParseEnum<UIPropertyTypeENUM>(column.PropertyType, UIPropertyTypeENUM.Add);
            item.ControlType = ParseEnum<TextControlTypeENUM>(column.ControlType, TextControlTypeENUM.TextBox);
            item.ColumnCategory = string.IsNullOrEmpty(column.Category) ? "Standard" : column.Category;
            return item;
        }

        /// <summary>
        /// The placement on a form overrides the column's own edit type, control and category
        /// where it names one.
        /// </summary>
        private static MBSv6Column FromEntity(tblColumn column, tblColumnFormConfig config)
        {
            MBSv6Column item = FromEntity(column);
            item.PropertyType = ParseEnum<UIPropertyTypeENUM>(config.PropertyType, item.PropertyType);
            item.ControlType = ParseEnum<TextControlTypeENUM>(config.ControlType, item.ControlType);
            if (!string.IsNullOrEmpty(config.Category))
            {
                item.ColumnCategory = config.Category;
            }
            item.ColumnUpdateOrder = config.OrderPosition;
            item.ContentTypeGUID = config.ItemsSourceGUID;
            item.IsItemTemplateVisible = config.IsItemTemplateVisible;
            return item;
        }
        #endregion

        #region CRUD
        /// <summary>
        /// One page of the principal's columns whose name or description contains the matchcode,
        /// sorted by title.
        /// </summary>
        public static List<MBSv6Column> GetAllItems(Guid principalGUID, string matchcode = "", int pageSize = 10, int currentPage = 1)
        {
            string filter = matchcode ?? string.Empty;
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblColumn.Where(query => query.PrincipalGUID == principalGUID && (query.Name.Contains(filter) || query.Description.Contains(filter)))
                        .OrderBy(query => query.Name)
                        .Skip(pageSize * (currentPage - 1))
                        .Take(pageSize)
                        .ToList()
                        .Select(query => FromEntity(query))
                        .ToList();
                }
            }
            return new List<MBSv6Column>();
        }

        public static int GetAllItemsSize(Guid principalGUID)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblColumn.Where(query => query.PrincipalGUID == principalGUID).Count();
                }
            }
            return 0;
        }

        /// <summary>
        /// Null when the GUID does not exist or belongs to another principal.
        /// </summary>
        public static MBSv6Column GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblColumn column = context.tblColumn.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (column != null)
                    {
                        return FromEntity(column);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The columns placed on the form in the given configurations, in their order on the
        /// form. They become the host's current columns (GlobalColumnsObjectCollectionByTable),
        /// which the list template and the edit panel of the form are built from.
        /// </summary>
        public static List<MBSv6Column> GetAllItemsByForm(MBSv6Form form, List<Guid> appConfigGUIDs)
        {
            List<MBSv6Column> columns = GetAllItemsByRelatedForm(form, appConfigGUIDs);
            MBSv6AppHostServicesInstance.ME.GlobalColumnsObjectCollectionByTable = columns;
            return columns;
        }

        /// <summary>
        /// The columns placed on the form in the given configurations, in their order on the
        /// form, without changing the host's current columns. A column placed in several of the
        /// configurations is listed once.
        /// </summary>
        public static List<MBSv6Column> GetAllItemsByRelatedForm(MBSv6Form form, List<Guid> appConfigGUIDs)
        {
            Guid formGUID = form.GUID;
            Guid principalGUID = form.MandantGUID;
            List<MBSv6Column> result = new List<MBSv6Column>();
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    var rows = (from config in context.tblColumnFormConfig
                                join column in context.tblColumn on config.ColumnGUID equals column.GUID
                                where config.FormGUID == formGUID && config.PrincipalGUID == principalGUID && appConfigGUIDs.Contains(config.AppConfigGUID)
                                orderby config.OrderPosition
                                select new { Column = column, Config = config }).ToList();
                    foreach (var row in rows)
                    {
                        if (!result.Any(item => item.GUID == row.Column.GUID))
                        {
                            result.Add(FromEntity(row.Column, row.Config));
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Names are unique per principal: an existing column of that name is returned unchanged.
        /// Any failure returns null.
        /// </summary>
        public static MBSv6Column CreateItem(string name, string description, Guid principalGUID, string textBinding, string itemsSourceBinding, string selectedItemBinding)
        {
            try
            {
                using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
                {
                    if (context != null)
                    {
                        tblColumn column = context.tblColumn.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                        if (column != null)
                        {
                            return FromEntity(column);
                        }

                        column = new tblColumn();
                        column.GUID = Guid.NewGuid();
                        column.Name = name;
                        column.Description = description;
                        column.PrincipalGUID = principalGUID;
                        column.TextBinding = textBinding;
                        column.ItemsSourceBinding = itemsSourceBinding;
                        column.SelectedItemBinding = selectedItemBinding;
                        column.PropertyType = UIPropertyTypeENUM.Add.ToString();
                        column.ControlType = TextControlTypeENUM.TextBox.ToString();
                        column.Category = "Standard";
                        context.tblColumn.AddObject(column);
                        context.SaveChanges();
                        return FromEntity(column);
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
        /// Writes name, description, bindings and the column's own edit type, control and
        /// category. Null when the column is not found for item.MandantGUID.
        /// </summary>
        public static MBSv6Column UpdateItem(MBSv6Column item)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblColumn column = context.tblColumn.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                    if (column != null)
                    {
                        column.Name = item.Title;
                        column.Description = item.Description;
                        column.TextBinding = item.TextBinding;
                        column.ItemsSourceBinding = item.ItemsSourceBinding;
                        column.SelectedItemBinding = item.SelectedItemBinding;
                        column.PropertyType = item.PropertyType.ToString();
                        column.ControlType = item.ControlType.ToString();
                        column.Category = item.ColumnCategory;
                        context.SaveChanges();
                        return FromEntity(column);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Removes the column's placements on forms, then the column. True only when a fresh read
        /// no longer finds it.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblColumn column = context.tblColumn.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (column == null)
                    {
                        return false;
                    }
                    foreach (tblColumnFormConfig config in context.tblColumnFormConfig.Where(query => query.ColumnGUID == guid).ToList())
                    {
                        context.DeleteObject(config);
                    }
                    context.DeleteObject(column);
                    context.SaveChanges();
                    return GetItem(guid, principalGUID) == null;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets the position of the column on the form in the configuration; false when the column
        /// is not placed there.
        /// </summary>
        public static bool SetColumnPosition(Guid formGUID, Guid columnGUID, Guid appConfigGUID, Guid principalGUID, int position)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    tblColumnFormConfig config = context.tblColumnFormConfig.Where(query => query.FormGUID == formGUID && query.ColumnGUID == columnGUID && query.AppConfigGUID == appConfigGUID && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (config != null)
                    {
                        config.OrderPosition = position;
                        context.SaveChanges();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Shows or hides the column in the list item template of the form, in every
        /// configuration it is placed in there.
        /// </summary>
        public static bool UpdateItemTemplate(Guid formGUID, Guid columnGUID, Guid principalGUID, bool isVisible)
        {
            using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
            {
                if (context != null)
                {
                    List<tblColumnFormConfig> configs = context.tblColumnFormConfig.Where(query => query.FormGUID == formGUID && query.ColumnGUID == columnGUID && query.PrincipalGUID == principalGUID).ToList();
                    foreach (tblColumnFormConfig config in configs)
                    {
                        config.IsItemTemplateVisible = isVisible;
                    }
                    context.SaveChanges();
                    return configs.Count > 0;
                }
            }
            return false;
        }
        #endregion
    }
}
