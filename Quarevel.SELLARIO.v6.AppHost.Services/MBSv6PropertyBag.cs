/*
 * Stores string settings by key in the farm database's property bag table and reads them back. Set
 * looks the key up and either inserts a new row with a fresh GUID or overwrites the stored value
 * of the row it found. Get and GetAsInt run the same lookup, project the row into an instance of
 * this class and return only its Value. Each call opens its own context from SELLARIOFarmContext
 * inside a using block, so calls share no state and need no order. Set catches any exception and
 * writes its stack trace to the errors log, while Get and GetAsInt let exceptions reach the
 * caller.
 */
using System;
using System.Data;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
    /// <summary>
    /// An instance carries one row: GUID is the row id, Key comes from the Property column and
    /// Value from the Bag column.
    /// </summary>
    public class MBSv6PropertyBag
    {
        #region Properties
        private Guid _GUID;
        public Guid GUID
        {
            get
            {
                return this._GUID;
            }
            set
            {
                this._GUID = value;
            }
        }

        private string _Key;
        public string Key
        {
            get
            { return _Key; }
            set
            { _Key = value; }
        }

        private string _Value;
        public string Value
        {
            get
            { return _Value; }
            set
            { _Value = value; }
        }
        #endregion

        #region Service Interface
        /// <summary>
        /// Works as an upsert keyed on Property. If GetContext returns null, nothing is written and
        /// no exception is raised.
        /// </summary>
        public static void Set(string key, string value)
        {
            try
            {
                using (sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext())
                {
                    if (sellario6farmEntities != null)
                    {
                        // FirstOrDefault takes a single match, so if several rows share the key,
                        // only that one is changed.
                        tblPropertyBag tblPropertyBagFound =
                              sellario6farmEntities.tblPropertyBag.Where(query => query.Property == key).FirstOrDefault();

                        // No row for this key yet, so a new row is built with a newly generated
                        // GUID as its id.
                        if (tblPropertyBagFound == null)
                        {
                            tblPropertyBag tblPropertyBagItem = new tblPropertyBag();
                            tblPropertyBagItem.GUID = Guid.NewGuid();
                            tblPropertyBagItem.Property = key;
                            tblPropertyBagItem.Bag = value;
                            sellario6farmEntities.tblPropertyBag.AddObject(tblPropertyBagItem);
                            sellario6farmEntities.SaveChanges();
                        }
                        else
                        {
                            // The found row is tracked by this context, so assigning Bag and
                            // saving is enough to update it.
                            tblPropertyBagFound.Bag = value;
                            sellario6farmEntities.SaveChanges();
                        }
                    }
                }

                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Items already exits");
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText(
                    "errors", "txt", ex.StackTrace.ToString());
            }

        }

        /// <summary>
        /// A missing key and a null context both give string.Empty, so callers cannot tell them
        /// apart from a stored empty string. A row whose Bag is null returns null.
        /// </summary>
        public static string Get(string key)
        {
            using (sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext())
            {
                if (sellario6farmEntities != null)
                {
                    MBSv6PropertyBag mBSv6PropertyBagItem =
                        sellario6farmEntities.tblPropertyBag
                            .Where(query => query.Property == key)
                            .Select(query =>
                                new MBSv6PropertyBag
                                {
                                    GUID
                                        = query.GUID,
                                    Key
                                        = query.Property,
                                    Value
                                        = query.Bag
                                })
                            .FirstOrDefault();

                    if (mBSv6PropertyBagItem == null)
                        return string.Empty;

                    return mBSv6PropertyBagItem.Value;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The stored text is parsed with int.TryParse, so "42" gives 42 and " -7 " gives -7.
        /// "4.2", "abc", a value beyond int range such as "3000000000", a missing key or a null
        /// context all give 0.
        /// </summary>
        public static int GetAsInt(string key)
        {
            using (sellario6farmEntities sellario6farmEntities = SELLARIOFarmContext.GetContext())
            {
                if (sellario6farmEntities != null)
                {
                    MBSv6PropertyBag mBSv6PropertyBagItem =
                        sellario6farmEntities.tblPropertyBag
                            .Where(query => query.Property == key)
                            .Select(query =>
                                new MBSv6PropertyBag
                                {
                                    GUID
                                        = query.GUID,
                                    Key
                                        = query.Property,
                                    Value
                                        = query.Bag
                                })
                            .FirstOrDefault();

                    int res = 0;
                    if (mBSv6PropertyBagItem != null && int.TryParse(mBSv6PropertyBagItem.Value, out res))
                    {
                        return res;
                    }
                    else
                    { return 0; }
                }
            }

            return 0;
        }

        #endregion
    }
}
