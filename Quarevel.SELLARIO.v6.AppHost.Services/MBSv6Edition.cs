/*
 * Maps rows of the farm context's tblEdition table to MBSv6Edition objects scoped to one principal
 * (mandant), with read, create, update and delete operations and a XAML list template for showing
 * them. Every query filters on the principal GUID, and reads copy Name into Title and
 * PrincipalGUID into MandantGUID. CreateItem, UpdateItem and the success path of DeleteItem save
 * through a fresh context, dispose it, then re-query through GetItem so the caller sees the stored
 * state. Deleting an edition first deletes its application configurations through MBSv6AppConfig.
 */
using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Linq;
using System.Data.Objects;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    [Serializable]
    public class MBSv6Edition : SELLARIOBaseObject, IPrincipal
    {
        #region IPrincipal Members
        /// <summary>
        /// Principal the edition belongs to; filled from PrincipalGUID on read, and UpdateItem uses
        /// it together with GUID to find the row to change.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        private Guid _MandantGUID;

        #endregion
        #region Sort

        /// <summary>
        /// Read from the row; CreateItem stores 1 for new editions and UpdateItem never writes it
        /// back.
        /// </summary>
        private int _Sequence = 0;
        public int Sequence
        {
            get { return _Sequence; }
            set { _Sequence = value; }
        }

        #endregion Sort
        #region CRUD
        /// <summary>
        /// Returns a deferred, Title-ordered query that runs against the context only when
        /// enumerated; if GetContext returns null, an empty list is returned instead.
        /// </summary>
        public static IEnumerable<MBSv6Edition> GetAllItems(Guid principalGUID)
        {
            var db = SELLARIOFarmContext.GetContext();
            if (db != null)
            {
                var query = from query1 in db.tblEdition
                            where query1.PrincipalGUID == principalGUID
                            select new MBSv6Edition()
                            {
                                GUID = query1.GUID,
                                Title = query1.Name,
                                Description = query1.Description,
                                MandantGUID = query1.PrincipalGUID,
                                Sequence = query1.Sequence,
                            };
                return query.OrderBy(item => item.Title);
            }
            else return new List<MBSv6Edition>();
        }
        /// <summary>
        /// Only the editions that configurations of the application use.
        /// </summary>
        public static IEnumerable<MBSv6Edition> GetAllItems(Guid ApplicationGUID, Guid principalGUID)
        {
            var db = SELLARIOFarmContext.GetContext();
            if (db != null)
            {
                // Any tests for existence rather than joining, so an edition used by three
                // configurations of the application still appears once.
                var query = from query1 in db.tblEdition
                            where query1.PrincipalGUID == principalGUID && query1.tblApplicationConfiguration.Any(config => config.ApplicationGUID == ApplicationGUID)
                            select new MBSv6Edition()
                            {
                                GUID = query1.GUID,
                                Title = query1.Name,
                                Description = query1.Description,
                                MandantGUID = query1.PrincipalGUID,
                                Sequence = query1.Sequence,
                            };
                return query.OrderBy(item => item.Title);
            }
            else return new List<MBSv6Edition>();
        }
        /// <summary>
        /// Returns null when no edition matches both the GUID and the principal; the write methods
        /// rely on this to report the stored result.
        /// </summary>
        public static MBSv6Edition GetItem(Guid guid, Guid principalGUID)
        {
            var db = SELLARIOFarmContext.GetContext();
            var query = from query1 in db.tblEdition
                        where query1.GUID == guid && query1.PrincipalGUID == principalGUID
                        select new MBSv6Edition()
                        {
                            GUID = query1.GUID,
                            Title = query1.Name,
                            Description = query1.Description,
                            MandantGUID = query1.PrincipalGUID,
                            Sequence = query1.Sequence,
                        };
            return query.FirstOrDefault();
        }
        public static MBSv6Edition CreateItem(string name, string description, Guid principalGUID)
        {
            var db = SELLARIOFarmContext.GetContext();
            // The name lookup is scoped to the principal, so calling twice with the same name
            // returns the first edition unchanged, including its old description.
            var item = db.tblEdition.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
            // Generated before the check but only used when a new row is inserted.
            Guid itemGUID = Guid.NewGuid();
            if (item == null)
            {
                tblEdition myitem = new tblEdition();
                myitem.GUID = itemGUID;
                myitem.Name = name;
                myitem.Description = description;
                myitem.PrincipalGUID = principalGUID;
                myitem.Sequence = 1;
                db.tblEdition.AddObject(myitem);
                db.SaveChanges();
                db.Dispose();
                // Re-reads through GetItem because the context used for the insert has just been
                // disposed.
                return GetItem(itemGUID, principalGUID);
            }
            else return GetItem(item.GUID, principalGUID);
        }
        public static Boolean DeleteItem(Guid guid, Guid principalGUID)
        {
            var db = SELLARIOFarmContext.GetContext();
            var item = db.tblEdition.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID).FirstOrDefault();
            if (item != null)
            {
                // Each configuration of the edition is deleted before the edition row itself, so
                // no configuration is left pointing at it.
                foreach (var config in item.tblApplicationConfiguration.Select(config => config.GUID))
                {
                    MBSv6AppConfig.DeleteItem(config, principalGUID);
                }
                // StoreWins overwrites the tracked entity with the values still in the database
                // after the configuration deletes, before the edition is marked for deletion.
                db.Refresh(RefreshMode.StoreWins, item);
                db.DeleteObject(item);
                db.SaveChanges();
                db.Dispose();
                // Success is confirmed by re-querying; true only when the row can no longer be
                // found for this principal.
                if (GetItem(guid, principalGUID) == null) return true;
                else
                {
                    SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
                    return false;
                }
            }
            else
            {
                // A GUID that doesn't exist for this principal logs the same message and returns
                // false without touching the database.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "deleting item takes a mistake.");
                return false;
            }
        }
        public static MBSv6Edition UpdateItem(MBSv6Edition item)
        {
            var db = SELLARIOFarmContext.GetContext();
            // The row must match both GUID and MandantGUID, so an item carrying another
            // principal's GUID is not updated.
            var myitem = db.tblEdition.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
            if (myitem != null)
            {
                // Only Name and Description are written; Sequence and the principal stay as
                // stored.
                myitem.Name = item.Title;
                myitem.Description = item.Description;
                db.SaveChanges();
                db.Dispose();
                return GetItem(item.GUID, item.MandantGUID);
            }
            else
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "updating item takes a mistake.");
                // Null signals that no matching row existed.
                return null;
            }
        }
        #endregion CRUD
        #region Templates
        /// <summary>
        /// Returns XAML text for a DataTemplate that shows Title in bold on the first row and
        /// Description beneath it, both bound by property name to this class and trimmed with an
        /// ellipsis.
        /// </summary>
        public static String GetListTemplate()
        {
            String retVal = String.Empty;
            retVal = "<DataTemplate><Border BorderBrush='#fff' BorderThickness='0,0,0,0' ><Grid><Grid.RowDefinitions><RowDefinition Height='Auto'/><RowDefinition Height='Auto'/></Grid.RowDefinitions><Grid.ColumnDefinitions><ColumnDefinition Width='*'/></Grid.ColumnDefinitions><TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' /><TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' /></Grid></Border></DataTemplate>";
            return retVal;
        }
        #endregion Templates
    }

}
