/*
 * Reads and writes marketplace feature rows through the extensible data context. Each
 * tblMarketplaceFeature record is mapped onto an MBSv6MPFeature, with Name copied to Title and
 * PrincipalGUID copied to MandantGUID. Every query filters by the principal GUID as well as by the
 * key, name or solution, so rows are only returned or changed for the given principal. CreateItem,
 * UpdateItem and DeleteItem each save their change, dispose the context and then call GetItem to
 * re-read the row, so their result reflects what was stored. GetListTemplate returns a XAML
 * DataTemplate string that binds to Title and Description.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Security.Services;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    public class MBSv6MPFeature : SELLARIOBaseObject
    {
        /// <summary>
        /// Holds the row's PrincipalGUID. UpdateItem uses it together with GUID to find the row it
        /// changes, so it must be set on any item passed there.
        /// </summary>
        private Guid _MandantGUID;

        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        /// <summary>
        /// Like UserGUID, SolutionGUID and CustomizationTypeGUID below, this is written to the
        /// store only by CreateItem; UpdateItem changes just the name and description.
        /// </summary>
        private Guid _DeveloperGUID;

        public Guid DeveloperGUID
        {
            get { return _DeveloperGUID; }
            set { _DeveloperGUID = value; }
        }

        private Guid _UserGUID;

        public Guid UserGUID
        {
            get { return _UserGUID; }
            set { _UserGUID = value; }
        }

        private Guid _SolutionGUID;

        public Guid SolutionGUID
        {
            get { return _SolutionGUID; }
            set { _SolutionGUID = value; }
        }

        private Guid _CustomizationTypeGUID;

        public Guid CustomizationTypeGUID
        {
            get { return _CustomizationTypeGUID; }
            set { _CustomizationTypeGUID = value; }
        }

        /// <summary>
        /// Gets all items.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<MBSv6MPFeature> GetAllItems(Guid principalGUID, Guid solutionGUID)
        {
            // Returns the features of one principal within one solution, sorted by Title. The
            // query is deferred, so it runs only when the caller enumerates the result. If the
            // context is null, an empty list is returned instead.
            sellario6extensibleEntities _context;

            IQueryable<MBSv6MPFeature> _items;

            _context = SELLARIOExtensibleDataContext.GetContext();

            if (_context != null)
            {
                // The same column-to-property mapping appears in GetItem, so a new column must be
                // added to both projections.
                _items = from query in _context.tblMarketplaceFeature
                         where query.PrincipalGUID == principalGUID &&
                         query.SolutionGUID == solutionGUID
                         select new MBSv6MPFeature
                         {
                             GUID = query.GUID,
                             Title = query.Name,
                             Description = query.Description,
                             MandantGUID = query.PrincipalGUID,
                             DeveloperGUID = query.DeveloperGUID,
                             UserGUID = query.UserGUID,
                             SolutionGUID = query.SolutionGUID,
                             CustomizationTypeGUID = query.CustomizationType
                         };

                // Title holds the Name column, so this sorts by feature name.
                return _items.OrderBy(item => item.Title);
            }

            return new List<MBSv6MPFeature>();
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns></returns>
        public static MBSv6MPFeature GetItem(Guid guid, Guid principalGUID)
        {
            // Looks up a single feature by key, restricted to the given principal. Both an unknown
            // key and a key belonging to another principal yield null.
            sellario6extensibleEntities _context;

            MBSv6MPFeature _item;

            _context = SELLARIOExtensibleDataContext.GetContext();

            _item = (from query in _context.tblMarketplaceFeature
                     where query.GUID == guid && query.PrincipalGUID == principalGUID
                     select new MBSv6MPFeature
                     {
                         GUID = query.GUID,
                         Title = query.Name,
                         Description = query.Description,
                         MandantGUID = query.PrincipalGUID,
                         DeveloperGUID = query.DeveloperGUID,
                         UserGUID = query.UserGUID,
                         SolutionGUID = query.SolutionGUID,
                         CustomizationTypeGUID = query.CustomizationType
                     }).FirstOrDefault();

            return _item;
        }

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="principalGUID">The principal GUID.</param>
        /// <param name="userGUID">The user GUID.</param>
        /// <returns></returns>
        public static MBSv6MPFeature CreateItem(string name, string description, Guid principalGUID, Guid userGUID, Guid devGUID, Guid solutionGUID, Guid customizationTypeGUID)
        {
            sellario6extensibleEntities _context;

            tblMarketplaceFeature _item;

            try
            {
                _context = SELLARIOExtensibleDataContext.GetContext();

                // The duplicate check matches on name and principal only, not on solution. For
                // example, creating a feature with a name already used by the same principal in
                // another solution is refused.
                _item = _context.tblMarketplaceFeature.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();

                if (_item == null)
                {
                    _item = new tblMarketplaceFeature();

                    // The key is generated here rather than taken from the caller, so the returned
                    // object is the only way for the caller to learn it.
                    _item.GUID = Guid.NewGuid();
                    _item.Name = name;
                    _item.Description = description;
                    _item.SolutionGUID = solutionGUID;
                    _item.PrincipalGUID = principalGUID;
                    _item.DeveloperGUID = devGUID;
                    _item.UserGUID = userGUID;
                    _item.CustomizationType = customizationTypeGUID;

                    _context.tblMarketplaceFeature.AddObject(_item);

                    _context.SaveChanges();
                    _context.Dispose();

                    // The row is read back by calling GetContext again through GetItem, so the
                    // caller receives the stored values rather than the local entity.
                    return GetItem(_item.GUID, principalGUID);
                }
                else
                {
                    // A duplicate name is logged and returns null, the same result as an
                    // exception, so callers cannot tell the two cases apart from the return value.
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                    return null;
                }
            }
            catch (Exception ex)
            {
                // Any exception during lookup, insert or save is caught here. Its stack trace is
                // appended to the errors log and null is returned.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
        }

        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <param name="principalGUID">The principal GUID.</param>
        /// <returns></returns>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            // Returns true only when a matching row was found, deleted, and then no longer found
            // by GetItem after the save. An unknown key, a key of another principal, or an
            // exception gives false.
            sellario6extensibleEntities _context;

            tblMarketplaceFeature _item;

            try
            {
                _context = SELLARIOExtensibleDataContext.GetContext();

                _item = _context.tblMarketplaceFeature.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

                if (_item != null)
                {
                    _context.DeleteObject(_item);

                    _context.SaveChanges();
                    _context.Dispose();

                    // Re-reading after the save confirms against the store that the row is gone.
                    if (GetItem(guid, principalGUID) == null)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }

            return false;
        }

        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns></returns>
        public static MBSv6MPFeature UpdateItem(MBSv6MPFeature item)
        {
            sellario6extensibleEntities _context;

            tblMarketplaceFeature _feature;

            _context = SELLARIOExtensibleDataContext.GetContext();

            // Only Name and Description are copied from the passed item below. The stored
            // solution, developer, user and customization GUIDs stay unchanged whatever the item
            // holds.
            _feature = _context.tblMarketplaceFeature.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();

            if (_feature != null)
            {
                // Title maps back to the Name column, mirroring the projection in GetAllItems and
                // GetItem.
                _feature.Name = item.Title;
                _feature.Description = item.Description;

                _context.SaveChanges();
                _context.Dispose();

                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                // A missing row is logged and returns null. This method has no try block, so
                // exceptions from the query or the save reach the caller.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");

                return null;
            }
        }

        public static string GetListTemplate()
        {
            // Builds a borderless two-row grid with a bold Title on top and Description below,
            // both trimmed with an ellipsis when too long. The binding paths must match the
            // property names of the listed objects.
            string _result = string.Empty;

            _result = "<DataTemplate>";
            _result += "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >";
            _result += "<Grid>";
            _result += "<Grid.RowDefinitions>";
            _result += "<RowDefinition Height='Auto'/>";
            _result += "<RowDefinition Height='Auto'/>";
            _result += "</Grid.RowDefinitions>";
            _result += "<Grid.ColumnDefinitions>";
            _result += "<ColumnDefinition Width='*'/>";
            _result += "</Grid.ColumnDefinitions>";
            _result += "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />";
            _result += "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />";
            _result += "</Grid>";
            _result += "</Border>";
            _result += "</DataTemplate>";

            return _result;
        }
    }
}
