/*
 * Manages system-type records in the farm database's tblSystemType table, each owned by one
 * principal whose GUID is stored as PrincipalGUID and exposed as MandantGUID. Every query filters
 * by that principal GUID, so a caller only sees or changes types of the principal it passes in.
 * CreateItem and UpdateItem save through one context, dispose it, and then re-read the row through
 * GetItem to return what is stored. DeleteItem first deletes each system linked to the type
 * through MBSv6System.DeleteItem, then removes the type row and confirms the removal with GetItem.
 * GetListTemplate supplies a XAML list template that binds Title, Description and IsDefault, which
 * are the properties the queries fill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// GUID, Title and Description are not declared here but are assigned in the queries below.
    /// Title maps to the Name column.
    /// </summary>
    public class MBSv6SystemType : SELLARIOBaseObject, IPrincipal
    {
        #region Properties
        /// <summary>
        /// UpdateItem uses this value together with GUID to find the row, so it must hold the
        /// owning principal before an update.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get
            {
                return _MandantGUID;
            }
            set
            {
                _MandantGUID = value;
            }
        }

        /// <summary>
        /// CreateItem always stores false, so only UpdateItem can set a type as default.
        /// </summary>
        private bool _IsDefault = false;
        public bool IsDefault
        {
            get
            { return _IsDefault; }
            set
            { _IsDefault = value; }
        }
        #endregion

        #region Service Interface
        /// <summary>
        /// Returns a deferred query. The filter, the projection and the ordering by Title run only
        /// when the caller enumerates the result, so the context is left undisposed here for that.
        /// A null context gives an empty list.
        /// </summary>
        public static IEnumerable<MBSv6SystemType> GetAllItems(Guid principalGUID)
        {
            sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext();
            if (sellario6farmEntities != null)
            {
                return
                    sellario6farmEntities.tblSystemType
                        .Where(query => query.PrincipalGUID == principalGUID)
                        .Select(query =>
                            new MBSv6SystemType
                            {
                                GUID
                                    = query.GUID,
                                Title
                                    = query.Name,
                                Description
                                    = query.Description,
                                MandantGUID
                                    = query.PrincipalGUID,
                                IsDefault
                                    = query.IsDefault
                            })
                        .OrderBy(item => item.Title);
            }
            else
                return new List<MBSv6SystemType>();
        }

        /// <summary>
        /// Returns null when no row has both GUIDs. For example, the right type GUID passed with a
        /// different principal returns null. Create, update and delete call this to re-read the
        /// stored state.
        /// </summary>
        public static MBSv6SystemType GetItem(Guid guid, Guid principalGUID)
        {
            sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext();
            MBSv6SystemType item = sellario6farmEntities.tblSystemType
                        .Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)
                        .Select(query =>
                            new MBSv6SystemType
                            {
                                GUID
                                    = query.GUID,
                                Title
                                    = query.Name,
                                Description
                                    = query.Description,
                                MandantGUID
                                    = query.PrincipalGUID,
                                IsDefault
                                    = query.IsDefault
                            })
                        .FirstOrDefault();

            return item;
        }

        /// <summary>
        /// Type names must be unique within a principal. A name that already exists is logged and
        /// null is returned. Any exception, including one from a null context, is logged and also
        /// gives null.
        /// </summary>
        public static MBSv6SystemType CreateItem(string name, string description, Guid principalGUID)
        {
            try
            {
                sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext();
                tblSystemType tblSystemTypeFound =
                    sellario6farmEntities.tblSystemType.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();

                if (tblSystemTypeFound == null)
                {
                    tblSystemType tblSystemTypeItem = new tblSystemType();
                    tblSystemTypeItem.GUID = Guid.NewGuid();
                    tblSystemTypeItem.Name = name;
                    tblSystemTypeItem.Description = description;
                    tblSystemTypeItem.PrincipalGUID = principalGUID;
                    tblSystemTypeItem.IsDefault = false;
                    sellario6farmEntities.tblSystemType.AddObject(tblSystemTypeItem);
                    sellario6farmEntities.SaveChanges();
                    // The context is disposed before the re-read because GetItem opens its own
                    // context, so the object returned reflects what the database now holds.
                    sellario6farmEntities.Dispose();

                    return GetItem(tblSystemTypeItem.GUID, tblSystemTypeItem.PrincipalGUID);
                }
                else
                {
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                    return null;
                }
            }
            catch (Exception)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "creating item takes a mistake.");
                return null;
            }
        }

        /// <summary>
        /// The linked systems are deleted first, each through MBSv6System.DeleteItem, before the
        /// type row. Returns true only if the type existed and GetItem no longer finds it. An
        /// unknown GUID or principal gives false and deletes nothing.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            DeleteRelatedSystems(guid, principalGUID);

            using (sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext())
            {
                tblSystemType tblSystemTypeItem =
                    sellario6farmEntities.tblSystemType.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                if (tblSystemTypeItem != null)
                {
                    sellario6farmEntities.DeleteObject(tblSystemTypeItem);
                    sellario6farmEntities.SaveChanges();

                    if (GetItem(guid, principalGUID) == null)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Walks the tblSystem navigation collection of the type and deletes each linked system by
        /// GUID under the same principal. The type row itself stays in place here, and DeleteItem
        /// ignores this method's return value.
        /// </summary>
        private static bool DeleteRelatedSystems(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext())
            {
                tblSystemType tblSystemTypeItem =
                    sellario6farmEntities.tblSystemType.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                if (tblSystemTypeItem != null)
                {
                    foreach (Guid systemGUID in tblSystemTypeItem.tblSystem.Select(system => system.GUID))
                    {
                        MBSv6System.DeleteItem(systemGUID, principalGUID);
                    }

                    if (GetItem(guid, principalGUID) == null)
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the row by item.GUID and item.MandantGUID, then copies Title into Name along with
        /// Description and IsDefault. The principal cannot be changed this way. A row that is not
        /// found is logged and null is returned. Exceptions are not caught.
        /// </summary>
        public static MBSv6SystemType UpdateItem(MBSv6SystemType item)
        {
            sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext();
            tblSystemType tblSystemTypeFound =
                sellario6farmEntities.tblSystemType.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();

            if (tblSystemTypeFound != null)
            {
                tblSystemTypeFound.Name = item.Title;
                tblSystemTypeFound.Description = item.Description;
                tblSystemTypeFound.IsDefault = item.IsDefault;
                sellario6farmEntities.SaveChanges();
                sellario6farmEntities.Dispose();

                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                return null;
            }
        }

        /// <summary>
        /// Builds a XAML DataTemplate with two rows and three columns. Title is bold in the
        /// star-width column of row 0, followed by a "Default" label and the IsDefault value in the
        /// two auto-width columns. Description fills row 1 across all three columns. The binding
        /// names must match the property names of this class.
        /// </summary>
        public static string GetListTemplate()
        {
            String _AResult = String.Empty;
            _AResult =
                "<DataTemplate>" +
                "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >" +
                "<Grid>" +
                "<Grid.RowDefinitions>" +
                "<RowDefinition Height='Auto'/>" +
                "<RowDefinition Height='Auto'/>" +
                "</Grid.RowDefinitions>" +
                "<Grid.ColumnDefinitions>" +
                "<ColumnDefinition Width='*'/>" +
                "<ColumnDefinition Width='Auto'/>" +
                "<ColumnDefinition Width='Auto'/>" +
                "</Grid.ColumnDefinitions>" +
                "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' " +
                "FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' " +
                "Grid.ColumnSpan='3' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='1' Grid.Row='0' Text='Default' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "<TextBlock Grid.Column='2' Grid.Row='0' " +
                "Text='{Binding IsDefault}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                "</Grid>" +
                "</Border>" +
                "</DataTemplate>";
            return _AResult;
        }
        #endregion
    }
}
