/*
 * Reads and maintains user groups of the security database, copying each tblGroup row into a
 * SELLARIOGroup whose Title holds GroupName, and supplies XAML list templates for showing them.
 * Every data method opens its own context from SELLARIOSecurityContext.GetContext and builds its
 * result before the using block disposes that context. A null context is answered with an empty
 * list, null or false. Groups are scoped by MandantGUID, taken either from the caller or from the
 * current mandant in GlobalSecurityConfiguration. Deleting a group first removes its security
 * references and its user links through calls that open their own contexts, then deletes the row
 * and reads it back to confirm.
 */
using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Linq;
using System.Data.Objects.DataClasses;
using System.Data.Objects;


namespace Quarevel.SELLARIO.v6.Security.Services
{
    #region class Group
    /// <summary>
    /// Instances are detached copies: changing a property changes nothing in the database until the
    /// object is passed to UpdateItem, which writes back only Title and Description.
    /// </summary>
    public class SELLARIOGroup : SELLARIOBaseObject
    {
        #region class members
        /// <summary>
        /// Client the group belongs to; every read except GetItem filters on it, and CreateItem
        /// sets it from the current mandant.
        /// </summary>
        private Guid _MandantGUID;

        /// <summary>
        /// Starts as an empty string, so groups from any method other than the relatedLevels
        /// overload of GetAllGroupsByRelatedForm show an empty second line in
        /// GetRelatedListTemplate.
        /// </summary>
        private string _HelperLevel = string.Empty;

        /// <summary>
        /// Holds the PermissionLevelGUID of the matching security reference; it stays Guid.Empty
        /// unless the relatedLevels overload of GetAllGroupsByRelatedForm sets it.
        /// </summary>
        private Guid _HelperLevelGUID;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the mandant GUID.
        /// </summary>
        /// <value>The mandant GUID.</value>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "MandantGUID", Name = "MandantGUID", IsPrimaryKey = true, DbType = "UniqueIdentifier NOT NULL")]
        public Guid MandantGUID
        {
            get
            {
                return this._MandantGUID;
            }
            set
            {
                this._MandantGUID = value;
            }
        }

        /// <summary>
        /// Gets or sets the helper level.
        /// </summary>
        /// <value>The helper level.</value>
        public string HelperLevel
        {
            get
            {
                return this._HelperLevel;
            }
            set
            {
                this._HelperLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets HelperLevelGUID
        /// </summary>
        /// <value>The helper level GUID.</value>
        public Guid HelperLevelGUID
        {
            get
            {
                return this._HelperLevelGUID;
            }
            set
            {
                this._HelperLevelGUID = value;
            }
        }
        #endregion

        #region Functions
        /// <summary>
        /// Gets all groups from DB.
        /// Dublettes not possible
        /// </summary>
        /// <returns></returns>
        public static List<SELLARIOGroup> GetAllItems()
        {
            // GetContext may return null, in which case the method returns an empty list without
            // logging; the context is disposed when the using block ends.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The query is deferred, so the current mandant GUID is read when ToList runs,
                    // and only groups of that client are returned.
                    var groups = from query in context.tblGroup
                                 where query.MandantGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                                 select new SELLARIOGroup
                                 {
                                     GUID = query.GUID,
                                     Title = query.GroupName,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };
                    // ToList must run inside the using block, because enumerating the query after
                    // the context is disposed fails.
                    return groups.ToList();

                }
                else return new List<SELLARIOGroup>();
            }
        }

        /// <summary>
        /// Gets the all items.
        /// </summary>
        /// <param name="userGUID">The user GUID.</param>
        /// <param name="principalGUID">The principal GUID.</param>
        /// <returns></returns>
        public static List<SELLARIOGroup> GetAllItems(Guid userGUID, Guid principalGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // An unknown user GUID yields an empty list, the same result as a missing
                    // context.
                    tblUser user = context.tblUser.Where(item => item.GUID == userGUID).FirstOrDefault();
                    if (user != null)
                    {
                        // user.tblGroup is the user's navigation collection, so the client filter
                        // runs in memory over that user's groups rather than as a separate store
                        // query. A group outside principalGUID is dropped even when the user
                        // belongs to it.
                        var groups = from query in user.tblGroup.Where(query => query.MandantGUID == principalGUID)
                                     select new SELLARIOGroup
                                     {
                                         GUID = query.GUID,
                                         Title = query.GroupName,
                                         Description = query.Description,
                                         MandantGUID = query.MandantGUID
                                     };

                        return groups.ToList();
                    }
                    else
                    {
                        return new List<SELLARIOGroup>();
                    }
                }
                else return new List<SELLARIOGroup>();
            }
        }

        /// <summary>
        /// Returns the groups that have a security reference to referenceGUID within the given
        /// client, using a raw SQL join rather than a LINQ query.
        /// </summary>
        public static List<SELLARIOGroup> GetAllGroupsByReference(Guid referenceGUID, Guid principalGUID)
        {
            // ExecuteStoreQuery turns {0} and {1} into store parameters rather than splicing text
            // into the SQL. The aliases must match the SELLARIOGroup property names so that rows
            // map onto the objects. {1} appears twice, so both the reference and the group must
            // belong to the given client.
            string sqlQuery = " SELECT grp.GUID as GUID, " +
                            " grp.GroupName as Title, " +
                            " grp.Description as Description, " +
                            " grp.MandantGUID as MandantGUID " +
                            " FROM [sellario6security].[dbo].tblGroup as grp " +
                            " join [sellario6security].[dbo].tblSecurityReference as secRef ON grp.GUID = secRef.UserGroupGUID " +
                            " WHERE secRef.ReferenceGUID = {0} AND " +
                            " secRef.MandantGUID = {1} AND " +
                            " grp.MandantGUID = {1} ";

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The store query already yields SELLARIOGroup objects; the projection copies
                    // the four mapped properties into fresh instances.
                    var groups = from query in context.ExecuteStoreQuery<SELLARIOGroup>(sqlQuery, referenceGUID, principalGUID)
                                 select new SELLARIOGroup
                                 {
                                     GUID = query.GUID,
                                     Title = query.Title,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID,
                                 };

                    // The join produces one row per matching security reference, so a group
                    // referenced several times appears repeatedly. GroupComparer decides which
                    // rows count as the same group, and Distinct keeps the first of each.
                    IEqualityComparer<SELLARIOGroup> groupComparer = new GroupComparer();
                    return groups.Distinct(groupComparer).ToList();
                }
                else
                {
                    return new List<SELLARIOGroup>();
                }
            }
        }

        /// <summary>
        /// Gets all groups by principal.
        /// </summary>
        /// <param name="SelectedPrincipal">The principal.</param>
        /// <returns></returns>
        public static List<SELLARIOGroup> GetAllGroupsByPrincipal(SELLARIOPrincipal SelectedPrincipal)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The principal's own GUID is compared with the group's MandantGUID, so
                    // SelectedPrincipal stands for the client whose groups are listed.
                    var groups = from query in context.tblGroup.Where(query => query.MandantGUID == SelectedPrincipal.GUID)
                                 select new SELLARIOGroup
                                 {
                                     GUID = query.GUID,
                                     Title = query.GroupName,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };

                    return groups.ToList();
                }
                else
                {
                    return new List<SELLARIOGroup>();
                }
            }
        }

        /// <summary>
        /// Returns the groups holding a security reference to modulGUID, with both the group and
        /// the reference restricted to principalGUID.
        /// </summary>
        public static List<SELLARIOGroup> GetAllGroupsByRelatedModul(Guid principalGUID, Guid modulGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // Unlike GetAllGroupsByReference, no duplicate filtering follows the join, so
                    // a group with two references to the same module appears twice in the list.
                    var groups = from query in context.tblGroup
                                 join secRef in context.tblSecurityReference
                                 on query.GUID equals secRef.UserGroupGUID
                                 where query.MandantGUID == principalGUID
                                    && secRef.MandantGUID == principalGUID
                                    && secRef.ReferenceGUID == modulGUID
                                 select new SELLARIOGroup
                                 {
                                     GUID = query.GUID,
                                     Title = query.GroupName,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };
                    return groups.ToList();
                }
                else
                {
                    return new List<SELLARIOGroup>();
                }
            }
        }

        //without helper level
        public static List<SELLARIOGroup> GetAllGroupsByRelatedForm(Guid principalGUID, Guid formGUID, Guid? userGUID)
        {
            // Starts empty so that a null context gives an empty list rather than null.
            var groups = new List<SELLARIOGroup>();

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // Same join as GetAllGroupsByRelatedModul with formGUID as the reference, and
                    // likewise without duplicate filtering.
                    groups = (from query in context.tblGroup
                              join secRef in context.tblSecurityReference
                              on query.GUID equals secRef.UserGroupGUID
                              where query.MandantGUID == principalGUID
                                   && secRef.MandantGUID == principalGUID
                                   && secRef.ReferenceGUID == formGUID
                              select new SELLARIOGroup
                              {
                                  GUID = query.GUID,
                                  Title = query.GroupName,
                                  Description = query.Description,
                                  MandantGUID = query.MandantGUID
                              }).ToList();
                }
            }

            return groups;
        }

        /// <summary>
        /// Runs the same query as the three-argument overload, also carrying each reference's
        /// permission level and resolving its display name from relatedLevels.
        /// </summary>
        public static List<SELLARIOGroup> GetAllGroupsByRelatedForm(Guid principalGUID, Guid formGUID, Guid? userGUID, List<MBSDTO> relatedLevels)
        {
            var groups = new List<SELLARIOGroup>();

            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // HelperLevelGUID comes from the security reference, not the group, so one
                    // group can appear twice with different levels if it has two references to the
                    // form.
                    groups = (from query in context.tblGroup
                              join secRef in context.tblSecurityReference
                              on query.GUID equals secRef.UserGroupGUID
                              where query.MandantGUID == principalGUID
                                   && secRef.MandantGUID == principalGUID
                                   && secRef.ReferenceGUID == formGUID
                              select new SELLARIOGroup
                              {
                                  GUID = query.GUID,
                                  Title = query.GroupName,
                                  Description = query.Description,
                                  MandantGUID = query.MandantGUID,
                                  HelperLevelGUID = secRef.PermissionLevelGUID
                              }
                              ).ToList();

                    // Names are resolved in memory after ToList, because relatedLevels is a local
                    // list that the store query cannot use.
                    for (int i = 0; i < groups.Count; i++)
                    {
                        // Precondition: relatedLevels must hold an entry for every returned
                        // HelperLevelGUID, because FirstOrDefault gives null for a missing entry
                        // and reading Name from it then throws. For example, a reference with
                        // level GUID L and an entry {GUID = L, Name = "Read"} gives HelperLevel
                        // "Read".
                        groups[i].HelperLevel = relatedLevels.Where(lev => lev.GUID == groups[i].HelperLevelGUID).FirstOrDefault().Name;
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// Looks up a single group by its GUID alone, with no client filter. An unknown GUID
        /// returns null without logging, while a missing context logs an error and also returns
        /// null.
        /// </summary>
        public static SELLARIOGroup GetItem(Guid guid)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var groups = from query in context.tblGroup
                                 where query.GUID == guid
                                 select new SELLARIOGroup
                                 {
                                     GUID = query.GUID,
                                     Title = query.GroupName,
                                     Description = query.Description,
                                     MandantGUID = query.MandantGUID
                                 };
                    return groups.FirstOrDefault();
                }
                else
                {
                    SELLARIOLogging.WriteError("Found Empty Group", "Get Group");
                    return null;
                }
            }
        }

        /// <summary>
        /// Creates a group in the current mandant and returns it as read back from the database, or
        /// null when the context is missing or the name already exists.
        /// </summary>
        public static SELLARIOGroup CreateItem(string name, string description)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The name lookup has no client filter, so a group with the same name in any
                    // client blocks creation.
                    tblGroup group = context.tblGroup.Where(query => query.GroupName == name).FirstOrDefault();
                    // The GUID is generated before the check so one value serves both for the new
                    // row and for reading it back.
                    Guid newGUID = Guid.NewGuid();
                    if (group == null)
                    {
                        tblGroup newGroup = new tblGroup()
                        {
                            GUID = newGUID,
                            GroupName = name,
                            Description = description,
                            MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                        };
                        context.tblGroup.AddObject(newGroup);
                        context.SaveChanges();

                        // GetItem opens a new context, so the returned object shows what was
                        // actually stored, including the mandant assigned above.
                        return SELLARIOGroup.GetItem(newGUID);
                    }
                }
                // Reached both when the context is missing and when the name already exists; both
                // cases log the same message and return null.
                SELLARIOLogging.WriteError("Error while creating Group.", "Group Creation");
                return null;
            }
        }

        /// <summary>
        /// Deletes the item.
        /// </summary>
        /// <param name="guid">The GUID.</param>
        /// <returns></returns>
        public static bool DeleteItem(Guid guid)
        {
            // Returns true only when GetItem finds no group after SaveChanges; a missing context
            // or unknown GUID logs an error and returns false.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    tblGroup group = context.tblGroup.Where(query => query.GUID == guid).FirstOrDefault();

                    if (group != null)
                    {
                        //deposit security before delete group
                        SELLARIOSecurityReference.DeleteSecurityByUserGroup(group.GUID);

                        //Remove Group for all users before deleting group

                        foreach (tblUser user in group.tblUser)
                        {
                            // Each call opens its own context and saves at once, so the links are
                            // removed in the database while this context still holds its earlier
                            // view of the group.
                            RemoveGroup4User(group.GUID, user.GUID);
                        }

                        // StoreWins reloads the group's values from the database, replacing what
                        // this context loaded before the references and user links were removed
                        // elsewhere, so DeleteObject works on current values.
                        context.Refresh(RefreshMode.StoreWins, group);
                        // DeleteObject only marks the group as deleted; SaveChanges then issues
                        // the delete.
                        context.DeleteObject(group);
                        context.SaveChanges();

                        // Checks through a separate context that the row is gone; if it still
                        // exists, the method falls through to the error log and returns false.
                        if (SELLARIOGroup.GetItem(guid) == null)
                        {
                            return true;
                        }
                    }
                }
                SELLARIOLogging.WriteError("Error while deleting group", "Group Deleting");
                return false;
            }
        }

        /// <summary>
        /// Removes the group4 user.
        /// </summary>
        /// <param name="GroupGUID">The group GUID.</param>
        /// <param name="UserGUID">The user GUID.</param>
        /// <returns></returns>
        public static bool RemoveGroup4User(Guid GroupGUID, Guid UserGUID)
        {
            // Removes the link between one user and one group and returns true only when a later
            // lookup in this context no longer shows the group among the user's groups.
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    //Delete User from Group
                    tblGroup group = context.tblGroup.Where(query => query.GUID == GroupGUID).FirstOrDefault();

                    // If the group is missing, nothing is checked and the method logs and returns
                    // false. If only the user is missing, the check below finds no user and also
                    // returns false.
                    if (group != null)
                    {
                        tblUser user = context.tblUser.Where(query => query.GUID == UserGUID).FirstOrDefault();
                        if (user != null)
                        {
                            // Removing the user from the group's collection deletes only the link
                            // between them; neither the user row nor the group row is deleted.
                            group.tblUser.Remove(user);
                            // ClientWins refreshes both ends from the database while keeping the
                            // pending removal, so SaveChanges sends it against current store
                            // values.
                            context.Refresh(RefreshMode.ClientWins, group);
                            context.Refresh(RefreshMode.ClientWins, user);
                            context.SaveChanges();
                        }

                        //Check if removing was succesfull
                        tblUser userCheck = context.tblUser.Where(query => query.GUID == UserGUID).FirstOrDefault();

                        if (userCheck != null)
                        {
                            // The group must no longer be in the user's group collection; a user
                            // who is still linked counts as failure.
                            if (userCheck.tblGroup.Where(item => item.GUID == GroupGUID).FirstOrDefault() == null)
                            {
                                return true;
                            }
                        }
                    }
                }
                // Shared by every failing path: missing context, unknown group, unknown user or a
                // link that is still present.
                SELLARIOLogging.WriteError("Error while removing group from user", "Remove Group 4 User");
                return false;
            }
        }

        /// <summary>
        /// Updates the item.
        /// </summary>
        /// <param name="item">The item.</param>
        public static SELLARIOGroup UpdateItem(SELLARIOGroup item)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The group is found by item.GUID alone; MandantGUID and HelperLevel of item
                    // are not written back.
                    tblGroup group = context.tblGroup.Where(query => query.GUID == item.GUID).FirstOrDefault();
                    if (group != null)
                    {
                        // Title is stored as GroupName, mirroring the mapping used by every read
                        // method.
                        group.GroupName = item.Title;
                        group.Description = item.Description;
                        context.SaveChanges();

                        // Returns a fresh copy from GetItem rather than item itself; an unknown
                        // GUID or missing context logs an error and returns null.
                        return GetItem(item.GUID);
                    }
                }
                SELLARIOLogging.WriteError("Error while updating group.", "Update Group");
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Gets the list template.
        /// </summary>
        /// <returns></returns>
        public static string GetListTemplate()
        {
            string template = string.Empty;
            // XAML text for a DataTemplate that binds Title and Description of SELLARIOGroup. Long
            // values are cut with an ellipsis.
            template = "<DataTemplate>" +
                          "<Border>" +
                         "<Grid>" +
                             "<Grid.RowDefinitions>" +
                                 "<RowDefinition Height='Auto'/>" +
                                 "<RowDefinition Height='Auto'/>" +
                                 "<RowDefinition Height='Auto'/>" +
                             "</Grid.RowDefinitions>" +
                             "<Grid.ColumnDefinitions>" +
                                 "<ColumnDefinition Width='*'/>" +
                                 "<ColumnDefinition Width='Auto'/>" +
                             "</Grid.ColumnDefinitions>" +
                              "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' " +
                                        "FontSize='14' FontWeight='Bold' Margin='3' " +
                                        "TextTrimming='CharacterEllipsis' />" +
                             "<TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' " +
                                "Text='{Binding Description}' Margin='3' " +
                                 "TextTrimming='CharacterEllipsis' />" +
                        "</Grid>" +
                        "</Border>" +
                        "</DataTemplate>";
            return template;
        }

        /// <summary>
        /// Same layout as GetListTemplate, except that the second text line binds HelperLevel,
        /// which only the relatedLevels overload of GetAllGroupsByRelatedForm fills.
        /// </summary>
        public static string GetRelatedListTemplate()
        {
            string template = string.Empty;
            // The title sits in row 0 in bold, and the HelperLevel text in row 1 spans both
            // columns; both are cut with an ellipsis when too long.
            template = "<DataTemplate>" +
                          "<Border>" +
                         "<Grid>" +
                             "<Grid.RowDefinitions>" +
                                 "<RowDefinition Height='Auto'/>" +
                                 "<RowDefinition Height='Auto'/>" +
                                 "<RowDefinition Height='Auto'/>" +
                             "</Grid.RowDefinitions>" +
                             "<Grid.ColumnDefinitions>" +
                                 "<ColumnDefinition Width='*'/>" +
                                 "<ColumnDefinition Width='Auto'/>" +
                             "</Grid.ColumnDefinitions>" +
                              "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' " +
                                        "FontSize='14' FontWeight='Bold' Margin='3' " +
                                        "TextTrimming='CharacterEllipsis' />" +
                             "<TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' " +
                                "Text='{Binding HelperLevel}' Margin='3' " +
                                 "TextTrimming='CharacterEllipsis' />" +
                        "</Grid>" +
                        "</Border>" +
                        "</DataTemplate>";
            return template;
        }
    }
    #endregion
}
