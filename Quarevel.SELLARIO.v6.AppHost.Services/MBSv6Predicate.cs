/*
 * Reads and writes the predicate rows of tblPredicate for one principal, mapping each row to an
 * MBSv6Predicate whose Title carries the Name column and whose MandantGUID carries PrincipalGUID.
 * Each static method opens its own context from SELLARIOFarmContext and filters by the principal
 * GUID, so rows of another principal are neither returned nor changed. Create and update write
 * through one context, then call GetItem, which opens a fresh one, to return the row as stored.
 * Delete uses GetItem the same way to confirm removal. Errors go through SELLARIOErrorLogging to
 * an "errors" text file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.v6.Content.Services;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    public class MBSv6Predicate : SELLARIOBaseObject
    {
        Guid _MandantGUID;
        /// <summary>
        /// Holds the owning principal's GUID. It is filled from the PrincipalGUID column, and
        /// UpdateItem uses it together with GUID to find the row to change.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        #region GetAllItems
        /// <summary>
        /// Returns the principal's predicates sorted by Title. A null or empty Matchcode keeps all
        /// of them. Otherwise only rows whose Name or Description contains it, ignoring case, are
        /// kept, so "ab" matches both "Tabelle" and "ABC". A null context gives an empty list,
        /// never null.
        /// </summary>
        public static IEnumerable<MBSv6Predicate> GetAllItems(Guid principalGUID, string Matchcode = null)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    // Both branches project the same fields and end in ToList. That runs the query
                    // before the using block disposes the context, so the caller gets finished
                    // objects rather than a query that would run later.
                    if (string.IsNullOrEmpty(Matchcode))
                        return db.tblPredicate.Where(query => query.PrincipalGUID == principalGUID)
                            .Select
                            (
                             query => new MBSv6Predicate
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID
                             }
                            )
                            .OrderBy(item => item.Title)
                            .ToList();
                    else
                        return db.tblPredicate.Where(query => ((query.PrincipalGUID == principalGUID) &&
                            (query.Name.ToLower().Contains(Matchcode.ToLower()) ||
                            (query.Description.ToLower().Contains(Matchcode.ToLower())))
                            ))
                            .Select
                            (
                             query => new MBSv6Predicate
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID
                             }
                            )
                            .OrderBy(item => item.Title)
                            .ToList();
                }
            }
            return new List<MBSv6Predicate>();
        }
        #endregion GetAllItems

        #region GetAllItemsByBusinessHierarchy
        public static IEnumerable<MBSv6Predicate> GetAllItemsByBusinessHierarchy(Guid principalGUID, Guid? businessHierarchy, string Matchcode = "")
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    // A predicate keeps no business hierarchy (tblPredicate has no column for it), so
                    // the items of the principal are filtered by the search text alone, as in
                    // GetAllItems; an empty one keeps them all. Sorted by Title.
                    string filter = (Matchcode ?? string.Empty).ToLower();
                    // The filter is lowered once, outside the query. The filter == "" test lets
                    // this single query cover both the no-search and the search case, which
                    // GetAllItems handles with two.
                    return db.tblPredicate.Where(query => query.PrincipalGUID == principalGUID &&
                        (filter == "" || query.Name.ToLower().Contains(filter) || query.Description.ToLower().Contains(filter)))
                        .Select
                        (
                         query => new MBSv6Predicate
                         {
                             GUID = query.GUID,
                             Title = query.Name,
                             Description = query.Description,
                             MandantGUID = query.PrincipalGUID
                         }
                        )
                        .OrderBy(item => item.Title)
                        .ToList();
                }
            }
            return new List<MBSv6Predicate>();
        }
        #endregion GetAllItemsByBusinessHierarchy

        #region GetItem
        /// <summary>
        /// Gives the predicate with this GUID only when it belongs to principalGUID. A GUID owned
        /// by another principal, an unknown GUID or a null context all give null. It opens its own
        /// context, which lets the other methods call it after disposing theirs.
        /// </summary>
        public static MBSv6Predicate GetItem(Guid guid, Guid principalGUID)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                if (db != null)
                {
                    return db.tblPredicate.Where(query => ((query.GUID == guid) && (query.PrincipalGUID == principalGUID)))
                            .Select
                            (
                             query => new MBSv6Predicate
                             {
                                 GUID = query.GUID,
                                 Title = query.Name,
                                 Description = query.Description,
                                 MandantGUID = query.PrincipalGUID,
                             }
                            )
                            .FirstOrDefault();
                }
            }
            return null;
        }
        #endregion GetItem

        #region CreateItem
        public static MBSv6Predicate CreateItem(string name, string description, Guid? PredicateGUID, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
                {
                    // Names are compared exactly and only within this principal, so the same name
                    // may exist under another principal. A match skips the insert and falls
                    // through to the log line and a null result.
                    var found = db.tblPredicate.Where(query => query.Name == name && query.PrincipalGUID == principalGUID).FirstOrDefault();
                    if (found == null)
                    {
                        tblPredicate newItem = new tblPredicate();
                        // The GUID is generated here, not by the database, so it is already known
                        // for the GetItem call after saving.
                        newItem.GUID = Guid.NewGuid();
                        newItem.Name = name;
                        newItem.Description = description;
                        newItem.PrincipalGUID = principalGUID;
                        db.tblPredicate.AddObject(newItem);
                        db.SaveChanges();
                        db.Dispose();
                        // Re-reads the new row through a fresh context, so the caller gets it in
                        // the same shape as GetItem returns.
                        return MBSv6Predicate.GetItem(newItem.GUID, principalGUID);
                    }
                }
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
                return null;
            }
            catch (Exception e)
            {
                // Any exception, including one from SaveChanges, is logged with its stack trace
                // only and turned into a null result.
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", e.StackTrace.ToString());
                return null;
            }
        }
        #endregion CreateItem

        #region DeleteItem
        /// <summary>
        /// Returns true only when the row existed for this principal and a fresh GetItem no longer
        /// finds it after saving. A missing row, a row of another principal or an exception gives
        /// false.
        /// </summary>
        public static bool DeleteItem(Guid guid, Guid principalGUID)
        {
            try
            {
                using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
                {
                    var found = db.tblPredicate
                        .Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID)
                        .FirstOrDefault();
                    if (found != null)
                    {
                        db.DeleteObject(found);
                        db.SaveChanges();
                        db.Dispose();
                        // The check runs through GetItem's own context, so it reads what the
                        // database now holds rather than this context's tracked state.
                        if (MBSv6Predicate.GetItem(guid, principalGUID) == null)
                            return true;
                        else
                            return false;
                    }
                }
            }
            catch (Exception e)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", e.StackTrace.ToString());
                return false;
            }
            return false;
        }
        #endregion DeleteItem

        #region UpdateItem
        /// <summary>
        /// Copies Title to Name, and copies Description. The item's GUID and MandantGUID only
        /// locate the row and are never written. A missing row is logged and gives null. There is
        /// no try/catch here, so exceptions from the query or SaveChanges reach the caller.
        /// </summary>
        public static MBSv6Predicate UpdateItem(MBSv6Predicate item)
        {
            using (sellario6farmEntities db = SELLARIOFarmContext.GetContext())
            {
                var found = db.tblPredicate.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID).FirstOrDefault();
                if (found != null)
                {
                    found.Name = item.Title;
                    found.Description = item.Description;
                    db.SaveChanges();
                    db.Dispose();
                    // Returns the row as stored, read back through a new context.
                    return MBSv6Predicate.GetItem(item.GUID, item.MandantGUID);
                }
            }
            SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
            return null;
        }
        #endregion UpdateItem
    }
}
