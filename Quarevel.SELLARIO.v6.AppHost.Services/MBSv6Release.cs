/*
 * Manages release records scoped to one principal. Each static method maps rows of the farm
 * context's tblRelease set into MBSv6Release objects, copying Name into Title and PrincipalGUID
 * into MandantGUID. Create, update and delete save their change and then re-read the row through
 * GetItem, so callers get the stored state or a null or false result. Deleting a release first
 * removes its application configurations through MBSv6AppConfig. GetListTemplate supplies XAML
 * that displays these objects in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// Serializable object that carries the principal GUID of its row in MandantGUID, which
    /// UpdateItem uses to scope its lookup.
    /// </summary>
    [Serializable()]
    public class MBSv6Release : SELLARIOBaseObject, IPrincipal
    {
        /// <summary>
        /// Filled from the row's PrincipalGUID by every query in this class.
        /// </summary>
        private Guid _MandantGUID;
        /// <summary>
        /// New rows get Sequence 1 in CreateItem, and UpdateItem never writes this value back.
        /// </summary>
        private int _Sequence = 0;

        public MBSv6Release() { }

        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        public int Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }

        #region Static Methods

        /// <summary>
        /// Returns the principal's releases ordered by Title, or an empty list instead of null when
        /// no context is available. Standard LINQ defers the query until the caller enumerates the
        /// result.
        /// </summary>
        public static IEnumerable<MBSv6Release> GetAllItems(Guid principalGUID)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();
            if (farmcontext == null) return new List<MBSv6Release>();
            return (from query in farmcontext.tblRelease
                    where query.PrincipalGUID == principalGUID
                    select new MBSv6Release
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.PrincipalGUID,
                        Sequence = query.Sequence

                    }).OrderBy(item => item.Title);
        }

        /// <summary>
        /// Only the releases that configurations of the application use.
        /// </summary>
        public static IEnumerable<MBSv6Release> GetAllItems(Guid ApplicationGUID, Guid principalGUID)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();
            if (farmcontext == null) return new List<MBSv6Release>();
            // Keeps a release when at least one of its configurations has the given application
            // GUID. The filter runs on tblRelease, so a release used by several such
            // configurations still appears once.
            return (from query in farmcontext.tblRelease
                    where query.PrincipalGUID == principalGUID && query.tblApplicationConfiguration.Any(config => config.ApplicationGUID == ApplicationGUID)
                    select new MBSv6Release
                    {
                        GUID = query.GUID,
                        Title = query.Name,
                        Description = query.Description,
                        MandantGUID = query.PrincipalGUID,
                        Sequence = query.Sequence

                    }).OrderBy(item => item.Title);
        }

        /// <summary>
        /// Returns null when no row matches both the GUID and the principal, so a GUID belonging to
        /// another principal also yields null.
        /// </summary>
        public static MBSv6Release GetItem(Guid guid, Guid principalGUID)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();

            var item = (from query in farmcontext.tblRelease
                        where query.GUID == guid && query.PrincipalGUID == principalGUID
                        select new MBSv6Release
                        {
                            GUID = query.GUID,
                            Title = query.Name,
                            Description = query.Description,
                            MandantGUID = query.PrincipalGUID,
                            Sequence = query.Sequence

                        }).FirstOrDefault();
            return item;
        }

        /// <summary>
        /// Release names are unique per principal through this lookup. If the name already exists,
        /// the existing release is returned unchanged and the given description is ignored.
        /// </summary>
        public static MBSv6Release CreateItem(string name, string description, Guid principalGUID)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();
            tblRelease item = farmcontext.tblRelease.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();

            // A GUID is generated on every call but only becomes the new row's key in the insert
            // branch.
            Guid applicationGUID = Guid.NewGuid();

            if (item == null)
            {
                item = new tblRelease();
                item.GUID = applicationGUID;
                item.Name = name;
                item.Description = description;
                item.PrincipalGUID = principalGUID;
                item.Sequence = 1;
                farmcontext.tblRelease.AddObject(item);
                farmcontext.SaveChanges();
                farmcontext.Dispose();

                // Re-reads the inserted row so the result reflects what was saved.
                return GetItem(applicationGUID, principalGUID);
            }
            return GetItem(item.GUID, principalGUID);
        }

        public static Boolean DeleteItem(Guid guid, Guid principalGUID)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();

            var item = farmcontext.tblRelease.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();

            if (item != null)
            {
                // Collects the GUID of each dependent configuration and deletes it through
                // MBSv6AppConfig.DeleteItem before the release row itself is removed.
                foreach (var config in from tblApplicationConfiguration config in item.tblApplicationConfiguration
                                       select config.GUID)
                {
                    MBSv6AppConfig.DeleteItem(config, principalGUID);
                }

                // StoreWins reloads the release's values from the store, because the configuration
                // deletions above went through another method rather than this context.
                farmcontext.Refresh(System.Data.Objects.RefreshMode.StoreWins, item);
                farmcontext.DeleteObject(item);
                farmcontext.SaveChanges();
                farmcontext.Dispose();

                // Confirms the delete by re-reading. The method returns true only when no matching
                // row remains.
                MBSv6Release tmp = MBSv6Release.GetItem(guid, principalGUID);

                if (tmp == null)
                    return true;

                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
                return false;
            }

            // Reached when no release matches the GUID and principal, in which case a line is
            // logged and false is returned.
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
            return false;
        }

        /// <summary>
        /// Finds the row by item.GUID and item.MandantGUID and writes only Title and Description
        /// into it; Sequence and the principal stay as stored. Returns null and logs a line when no
        /// row matches.
        /// </summary>
        public static MBSv6Release UpdateItem(MBSv6Release item)
        {
            sellario6farmEntities farmcontext = SELLARIOFarmContext.GetContext();


            var release = farmcontext.tblRelease.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();


            if (release != null)
            {
                release.Name = item.Title;
                release.Description = item.Description;

                farmcontext.SaveChanges();
                farmcontext.Dispose();

                return GetItem(item.GUID, item.MandantGUID);
            }

            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
            return null;
        }

        /// <summary>
        /// Builds a XAML DataTemplate as a string with a single-column grid of two auto-height
        /// rows. Row 0 binds Title in bold at size 14, and row 1 binds Description; both are
        /// trimmed with an ellipsis.
        /// </summary>
        public static string GetListTemplate()
        {
            string returnvalue = string.Empty;

            returnvalue = "<DataTemplate>";
            returnvalue += "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >";
            returnvalue += "<Grid>";
            returnvalue += "<Grid.RowDefinitions>";
            returnvalue += "<RowDefinition Height='Auto'/>";
            returnvalue += "<RowDefinition Height='Auto'/>";
            returnvalue += "</Grid.RowDefinitions>";
            returnvalue += "<Grid.ColumnDefinitions>";
            returnvalue += "<ColumnDefinition Width='*'/>";
            returnvalue += "</Grid.ColumnDefinitions>";
            returnvalue += "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />";
            returnvalue += "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />";
            returnvalue += "</Grid>";
            returnvalue += "</Border>";
            returnvalue += "</DataTemplate>";

            return returnvalue;
        }

        #endregion

    }
}
