/*
 * Maps rows of the farm context's tblVersion table to MBSv6Version objects scoped by a principal
 * GUID, and offers static read, create, update and delete operations plus a XAML list template.
 * Each operation gets a context from SELLARIOFarmContext.GetContext. The create and update paths
 * save and dispose that context, then call GetItem so the caller gets the stored row as a fresh
 * projection. Deleting a version first deletes each application configuration linked to it through
 * MBSv6AppConfig.DeleteItem. Failed updates and deletes append a line to an "errors" text file
 * through SELLARIOErrorLogging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Base information of version entity
    /// </summary>
    [Serializable]
    public class MBSv6Version : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// Holds the owning principal; the queries fill it from the PrincipalGUID column, and
        /// UpdateItem uses it together with GUID to find the row.
        /// </summary>
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        /// <summary>
        /// CreateItem stores 1 in the row's Sequence, and UpdateItem never writes this value back.
        /// </summary>
        private int _Sequence = 0;
        public int Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }

        /// <summary>
        /// Basic constructor of Version object
        /// </summary>
        public MBSv6Version()
        {

        }

        /// <summary>
        /// Get all version items of a principal, ordered by title
        /// </summary>
        public static IEnumerable<MBSv6Version> GetAllItems(Guid principalGUID)
        {
            // When no context is available, an empty list is returned instead of null, so callers
            // can enumerate the result without a check.
            var _farm = SELLARIOFarmContext.GetContext();
            if (_farm != null)
            {
                // The query is deferred: it runs only when the caller enumerates the result. Rows
                // are projected first and then ordered by Title, which comes from the Name column.
                return from query in _farm.tblVersion
                       where query.PrincipalGUID == principalGUID
                       select new MBSv6Version
                       {
                           GUID = query.GUID,
                           Title = query.Name,
                           Description = query.Description,
                           MandantGUID = query.PrincipalGUID,
                           Sequence = query.Sequence
                       } into item
                       orderby item.Title ascending
                       select item;
            }
            else
                return new List<MBSv6Version>();
        }

        /// <summary>
        /// Get the version items of a principal that configurations of the application use, ordered by title
        /// </summary>
        public static IEnumerable<MBSv6Version> GetAllItems(Guid ApplicationGUID, Guid principalGUID)
        {
            var _farm = SELLARIOFarmContext.GetContext();
            if (_farm != null)
            {
                // Any over the navigation collection keeps only versions that at least one
                // configuration of the given application refers to. A version used by several such
                // configurations still appears once, because the filter runs over tblVersion rows.
                return from query in _farm.tblVersion
                       where query.PrincipalGUID == principalGUID && query.tblApplicationConfiguration.Any(config => config.ApplicationGUID == ApplicationGUID)
                       select new MBSv6Version
                       {
                           GUID = query.GUID,
                           Title = query.Name,
                           Description = query.Description,
                           MandantGUID = query.PrincipalGUID,
                           Sequence = query.Sequence
                       } into item
                       orderby item.Title ascending
                       select item;
            }
            else
                return new List<MBSv6Version>();
        }
        
        /// <summary>
        /// get one version item from database due to version guid
        /// </summary>
        public static MBSv6Version GetItem(Guid guid, Guid principalGUID)
        {
            // Unlike GetAllItems, this method does not check the context for null.
            var _farm = SELLARIOFarmContext.GetContext();
            var item = from query in _farm.tblVersion
                       where query.GUID == guid && query.PrincipalGUID == principalGUID
                       select new MBSv6Version
                       {
                           GUID = query.GUID,
                           Title = query.Name,
                           Description = query.Description,
                           MandantGUID = query.PrincipalGUID,
                           Sequence = query.Sequence
                       };
            // FirstOrDefault yields null when no row matches, including when the GUID exists but
            // belongs to a different principal.
            return item.FirstOrDefault();
        }

        /// <summary>
        /// Create new item in entities
        /// </summary>
        public static MBSv6Version CreateItem(string name, string description, Guid principalGUID)
        {
            var _farm = SELLARIOFarmContext.GetContext();
            // A name is kept unique within a principal here. If a row with the same name exists,
            // that row is returned and the given description is ignored. For example, calling
            // CreateItem("Release", "a", p) and then CreateItem("Release", "b", p) returns the
            // same version both times, and its description stays "a".
            var _item = _farm.tblVersion.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
            // The GUID is generated before the existence check, so it goes unused when a matching
            // row is found.
            var _guid = Guid.NewGuid();
            if (_item == null)
            {
                var item = new tblVersion();
                item.GUID = _guid;
                item.Name = name;
                item.Description = description;
                item.PrincipalGUID = principalGUID;
                item.Sequence = 1;

                _farm.tblVersion.AddObject(item);
                _farm.SaveChanges();
                _farm.Dispose();

                // Re-reading through GetItem returns the row as stored, with Sequence set to 1.
                return GetItem(_guid, principalGUID);
            }
            else
                return GetItem(_item.GUID, principalGUID);
        }

        /// <summary>
        /// Delete Item due to guid identifier
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            var _farm = SELLARIOFarmContext.GetContext();

            var item = _farm.tblVersion.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
            if (item != null)
            {
                // Collects the GUID of each configuration linked to this version, and each one is
                // deleted before the version row itself.
                var configGUID = item.tblApplicationConfiguration.Select<tblApplicationConfiguration, Guid>(config => config.GUID);
                foreach (var guidItem in configGUID)
                {
                    MBSv6AppConfig.DeleteItem(guidItem, principalGUID);
                }

                // StoreWins reloads the tracked entity from the database, dropping in-memory
                // values. This makes the entity reflect the store after the configuration
                // deletions and before DeleteObject.
                _farm.Refresh(System.Data.Objects.RefreshMode.StoreWins, item);
                _farm.DeleteObject(item);
                _farm.SaveChanges();
                _farm.Dispose();

                // Success is confirmed by reading the row again: a null result from GetItem means
                // the row is gone.
                if (GetItem(guid, principalGUID) == null)
                    return true;
                else
                {
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", @"deleting item takes a mistake.");
                    return false;
                }
            }
            else
            {
                // A missing row is logged with the same text and returns the same false as a
                // failed deletion, so callers cannot tell the two cases apart.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", @"deleting item takes a mistake.");
                return false;
            }
        }

        /// <summary>
        /// Update item from entities
        /// </summary>
        public static MBSv6Version UpdateItem(MBSv6Version item)
        {
            var _farm = SELLARIOFarmContext.GetContext();
            // The row must match both GUID and MandantGUID. Only Title and Description are copied,
            // into Name and Description; Sequence and the principal stay unchanged.
            var _item = _farm.tblVersion.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
            if (_item != null)
            {
                _item.Name = item.Title;
                _item.Description = item.Description;
                _farm.SaveChanges();
                _farm.Dispose();

                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", @"updating item takes a mistake.");
                // Callers get null when no row matches the GUID and principal pair.
                return null;
            }
        }

        /// <summary>
        /// Get List Template of Version object.
        /// </summary>
        public static string GetListTemplate()
        {
            string result = String.Empty;

            // Builds a XAML DataTemplate: one star-width column with two auto-height rows, showing
            // Title in bold at size 14 above Description. Both text blocks are cut with an
            // ellipsis when too long.
            result = "<DataTemplate>" +
                        "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >" +
                            "<Grid>" +
                                "<Grid.RowDefinitions>" +
                                    "<RowDefinition Height='Auto'/>" +
                                    "<RowDefinition Height='Auto'/>" +
                                "</Grid.RowDefinitions>" +
                                "<Grid.ColumnDefinitions>" +
                                    "<ColumnDefinition Width='*'/>" +
                                "</Grid.ColumnDefinitions>" +
                                "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
                                "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />" +
                            "</Grid>" +
                        "</Border>" +
                    "</DataTemplate>";

            return result;
        }
    }
}
