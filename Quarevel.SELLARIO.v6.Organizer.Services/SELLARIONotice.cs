/*
 * Reads and writes notice rows through SELLARIOOrganizerContext, mapping each tblNotice row to a
 * SELLARIONotice whose Title comes from the Name column. Every query is scoped to the current
 * mandant. Listing, deleting and updating also require the current user's GUID, but GetItem does
 * not. Create and update save, dispose their context, then re-read the row through GetItem, so
 * callers receive the stored values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    /// <summary>
    /// GUID, Title and Description are set in the queries below but are not declared here, so they
    /// come from SELLARIOBaseObject.
    /// </summary>
    public class SELLARIONotice : SELLARIOBaseObject
    {
        private string _No;
        private Guid _PrincipalGUID;

        public string No
        {
            get { return _No; }
            set { _No = value; }
        }


        public Guid PrincipalGUID
        {
            get { return _PrincipalGUID; }
            set { _PrincipalGUID = value; }
        }



        /// <summary>
        /// Returns the current user's notices within the current mandant, or an empty list when
        /// GetContext yields null. The result is a query that runs only when enumerated, against a
        /// context this method leaves open.
        /// </summary>
        public static IEnumerable<SELLARIONotice> GetAllItems()
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            if (context != null)
            {
                var items = from query in context.tblNotice
                            where (query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID &&
                                   query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID)
                            select new SELLARIONotice
                            {
                                GUID = query.GUID,
                                No = query.No,
                                Title = query.Name,
                                Description = query.Description,
                                PrincipalGUID = query.PrincipalGUID
                            };
                return items;
            }
            else return new List<SELLARIONotice>();
        }



        /// <summary>
        /// Looks up by GUID within the current principal, with no user filter. Returns null when no
        /// row matches.
        /// </summary>
        public static SELLARIONotice GetItem(Guid guid)
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            var items = from query in context.tblNotice
                        where query.GUID == guid && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                        select new SELLARIONotice
                        {
                            GUID = query.GUID,
                            No = query.No,
                            Title = query.Name,
                            Description = query.Description,
                            PrincipalGUID = query.PrincipalGUID
                        };

            // FirstOrDefault runs the query at this point, so the store is read at call time.
            return items.FirstOrDefault<SELLARIONotice>();
        }


        /// <summary>
        /// Inserts a row with a fresh GUID, the current mandant and user, and no No value, then
        /// returns the row as read back by GetItem.
        /// </summary>
        public static SELLARIONotice CreateItem(string name, string description)
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            Guid guid = Guid.NewGuid();

            tblNotice item = new tblNotice();
            item.GUID = guid;
            item.Name = name;
            item.Description = description;
            item.PrincipalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            item.UserGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;

            // The row is written only on SaveChanges. The context is disposed before GetItem,
            // which obtains its own context through GetContext.
            context.tblNotice.AddObject(item);
            context.SaveChanges();
            context.Dispose();

            return GetItem(guid);
        }


        /// <summary>
        /// Works like the two-argument overload, but also stores the No value.
        /// </summary>
        public static SELLARIONotice CreateItem(string no, string name, string description)
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            Guid guid = Guid.NewGuid();

            tblNotice item = new tblNotice();
            item.GUID = guid;
            item.No = no;
            item.Name = name;
            item.Description = description;
            item.PrincipalGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID;
            item.UserGUID = GlobalSecurityConfiguration.Instance.CurrentUser.GUID;

            context.tblNotice.AddObject(item);
            context.SaveChanges();
            context.Dispose();

            return GetItem(guid);
        }



        /// <summary>
        /// Deletes the row only when GUID, mandant and user all match. Returns true once GetItem no
        /// longer finds the row and throws in every other case, so it never returns false.
        /// </summary>
        public static bool DeleteItem(Guid guid)
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            tblNotice deleteObjekt = (from query in context.tblNotice
                                      where query.GUID == guid && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID && query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                      select query).FirstOrDefault<tblNotice>();

            if (deleteObjekt != null)
            {
                context.DeleteObject(deleteObjekt);
                context.SaveChanges();
                context.Dispose();

                // This check reads by GUID and mandant only, so it confirms the row is gone for
                // the whole mandant.
                if (SELLARIONotice.GetItem(guid) == null)
                {
                    return true;
                }
                else throw new Exception("deleting item takes a mistake.");
            }
            else throw new Exception("deleting item takes a mistake.");
        }


        /// <summary>
        /// Copies No, Title (into Name) and Description onto the stored row matched by the item's
        /// GUID, mandant and user, leaving PrincipalGUID and the owning user unchanged. Throws when
        /// no row matches; otherwise returns the row as re-read.
        /// </summary>
        public static SELLARIONotice UpdateItem(SELLARIONotice item)
        {
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            tblNotice updateObject = (from query in context.tblNotice
                                      where query.GUID == item.GUID && query.PrincipalGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID && query.UserGUID == GlobalSecurityConfiguration.Instance.CurrentUser.GUID
                                      select query).FirstOrDefault<tblNotice>();

            if (updateObject != null)
            {
                updateObject.No = item.No;
                updateObject.Name = item.Title;
                updateObject.Description = item.Description;

                context.SaveChanges();
                context.Dispose();

                return SELLARIONotice.GetItem(item.GUID);
            }
            else throw new Exception("updating item takes a mistake.");
        }
    }
}
