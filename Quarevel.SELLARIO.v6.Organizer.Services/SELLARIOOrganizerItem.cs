/*
 * Loads a page of organizer items from the tblOrganizerItem table for one principal, owner and
 * item type, and can narrow the results by a search text. The item carries three identifiers and
 * fifteen free string slots, each kept in a private field behind a plain get/set property.
 * GetAllItems opens a context, builds one query from the filter, title ordering and paging, and
 * reads the results into a list. The context is disposed before the method returns, and the method
 * returns an empty list when no context is available.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        # region properties

        /// <summary>
        /// Backing field for PrincipalGUID. In GetAllItems this is one of the three values that
        /// every returned row must match.
        /// </summary>
        private Guid _PrincipalGUID;
        /// <summary>
        /// Backing field for OwnerGUID. GetAllItems requires it to equal the requested owner,
        /// together with the principal and item type.
        /// </summary>
        private Guid _OwnerGUID;
        /// <summary>
        /// Nullable, unlike the other two identifiers. GetAllItems does not assign it in either
        /// projection, so items returned from there hold null here.
        /// </summary>
        private Guid? _ReceiverGUID;
        /// <summary>
        /// Fifteen free string slots. GetAllItems copies each one from the tblOrganizerItem column
        /// with the same name, so Prop1 in the table goes to Prop1 here, and so on up to Prop15.
        /// </summary>
        private string _Prop1, _Prop2, _Prop3, _Prop4, _Prop5, _Prop6, _Prop7, _Prop8, _Prop9, _Prop10, _Prop11, _Prop12, _Prop13, _Prop14, _Prop15;


        public Guid PrincipalGUID
        {
            get { return _PrincipalGUID; }
            set { _PrincipalGUID = value; }
        }


        public Guid OwnerGUID
        {
            get { return _OwnerGUID; }
            set { _OwnerGUID = value; }
        }


        /// <summary>
        /// The getter and setter read and write the nullable field with no check, so null is a
        /// valid value for this property.
        /// </summary>
        public Guid? ReceiverGUID
        {
            get { return _ReceiverGUID; }
            set { _ReceiverGUID = value; }
        }


        public string Prop1
        {
            get { return _Prop1; }
            set { _Prop1 = value; }
        }


        public string Prop2
        {
            get { return _Prop2; }
            set { _Prop2 = value; }
        }


        public string Prop3
        {
            get { return _Prop3; }
            set { _Prop3 = value; }
        }


        public string Prop4
        {
            get { return _Prop4; }
            set { _Prop4 = value; }
        }


        public string Prop5
        {
            get { return _Prop5; }
            set { _Prop5 = value; }
        }


        public string Prop6
        {
            get { return _Prop6; }
            set { _Prop6 = value; }
        }


        public string Prop7
        {
            get { return _Prop7; }
            set { _Prop7 = value; }
        }


        public string Prop8
        {
            get { return _Prop8; }
            set { _Prop8 = value; }
        }


        public string Prop9
        {
            get { return _Prop9; }
            set { _Prop9 = value; }
        }


        public string Prop10
        {
            get { return _Prop10; }
            set { _Prop10 = value; }
        }


        public string Prop11
        {
            get { return _Prop11; }
            set { _Prop11 = value; }
        }


        public string Prop12
        {
            get { return _Prop12; }
            set { _Prop12 = value; }
        }


        public string Prop13
        {
            get { return _Prop13; }
            set { _Prop13 = value; }
        }


        public string Prop14
        {
            get { return _Prop14; }
            set { _Prop14 = value; }
        }


        public string Prop15
        {
            get { return _Prop15; }
            set { _Prop15 = value; }
        }

        # endregion
        
        /// <summary>
        /// Gets all item with the asked type and owner guid and matchcode.
        /// </summary>
        /// <param name="principalGUID">The unique identifier of the principal.</param>
        /// <param name="ownerGUID">The guid of the owner user.</param>
        /// <param name="itemType">The type of the item.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="currentPage">The current page.</param>
        /// <param name="matchcode">The matchcode to search.</param>
        /// <returns>The asked item list of this owner.</returns>
        public static IEnumerable<SELLARIOOrganizerItem> GetAllItems(Guid principalGUID, Guid ownerGUID, string itemType, int pageSize = 10, int currentPage = 1, string matchcode = null)
        {
            // Get context.
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            // Declared as IQueryable so that either branch, followed by the ordering and paging
            // below, builds one deferred query. The database runs it only when ToList is called.
            var result = null as IQueryable<SELLARIOOrganizerItem>;

            // The finally block disposes the context on every exit from this block: after the
            // return inside it, after an exception, and when the context is null.
            try
            {
                // A null context skips the query, so the method falls through to the empty list at
                // the end. When the context exists, results are sorted by Title and then paged.
                // Skip drops pageSize times (currentPage minus 1) rows. For example, pageSize 10
                // and currentPage 3 skip 20 rows and take rows 21 to 30. ToList must run before
                // the finally block disposes the context, because the deferred query cannot
                // execute afterwards.
                if (context != null)
                {
                    // Get entry in database.
                    if (string.IsNullOrEmpty(matchcode))
                    {
                        // Used when matchcode is null or empty, so only the principal, owner and
                        // item type filter the rows.
                        result = from query in context.tblOrganizerItem
                                 where query.PrincipalGUID == principalGUID && query.OwnerGUID == ownerGUID &&
                                            query.ItemType == itemType
                                 select new SELLARIOOrganizerItem
                                 {
                                     // GUID, Title and Description are not declared in this file.
                                     // They are set on the new item in the same way as the
                                     // properties declared here.
                                     GUID = query.GUID,
                                     Title = query.Title,
                                     Description = query.Description,
                                     PrincipalGUID = query.PrincipalGUID,
                                     OwnerGUID = query.OwnerGUID,
                                     Prop1 = query.Prop1,
                                     Prop2 = query.Prop2,
                                     Prop3 = query.Prop3,
                                     Prop4 = query.Prop4,
                                     Prop5 = query.Prop5,
                                     Prop6 = query.Prop6,
                                     Prop7 = query.Prop7,
                                     Prop8 = query.Prop8,
                                     Prop9 = query.Prop9,
                                     Prop10 = query.Prop10,
                                     Prop11 = query.Prop11,
                                     Prop12 = query.Prop12,
                                     Prop13 = query.Prop13,
                                     Prop14 = query.Prop14,
                                     Prop15 = query.Prop15
                                 };
                    }
                    else
                    {
                        // Adds a case-insensitive substring test by lowering both sides. Matching
                        // either Title or Description is enough. For example, matchcode "Call"
                        // matches a row whose Title is "conference call" even if its Description
                        // does not contain the text.
                        result = from query in context.tblOrganizerItem
                                 where query.PrincipalGUID == principalGUID && query.OwnerGUID == ownerGUID &&
                                            query.ItemType == itemType &&
                                                (query.Title.ToLower().Contains(matchcode.ToLower()) ||
                                                    query.Description.ToLower().Contains(matchcode.ToLower()))
                                 select new SELLARIOOrganizerItem
                                 {
                                     // Same field mapping as the branch without a search text, so
                                     // both branches return items of the same shape.
                                     GUID = query.GUID,
                                     Title = query.Title,
                                     Description = query.Description,
                                     PrincipalGUID = query.PrincipalGUID,
                                     OwnerGUID = query.OwnerGUID,
                                     Prop1 = query.Prop1,
                                     Prop2 = query.Prop2,
                                     Prop3 = query.Prop3,
                                     Prop4 = query.Prop4,
                                     Prop5 = query.Prop5,
                                     Prop6 = query.Prop6,
                                     Prop7 = query.Prop7,
                                     Prop8 = query.Prop8,
                                     Prop9 = query.Prop9,
                                     Prop10 = query.Prop10,
                                     Prop11 = query.Prop11,
                                     Prop12 = query.Prop12,
                                     Prop13 = query.Prop13,
                                     Prop14 = query.Prop14,
                                     Prop15 = query.Prop15
                                 };
                    }
                    
                    // Order items by title.
                    result = result.OrderBy(item => item.Title);

                    // Get items with page parameters.
                    result = result.Skip(pageSize * (currentPage - 1)).Take(pageSize);

                    // Return.
                    return result.ToList();
                }
            }
            finally
            {
                // Dispose.
                if (context != null)
                    context.Dispose();
            }

            // Reached only when GetContext returned null. Callers get an empty list rather than
            // null.
            return new List<SELLARIOOrganizerItem>();

        }
    }

}
