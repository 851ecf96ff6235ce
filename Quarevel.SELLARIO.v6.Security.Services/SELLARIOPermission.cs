/*
 * Maps rows of the permission table in the security entity model to SELLARIOPermission objects and
 * writes changes back to that table. Each static method opens its own context from
 * SELLARIOSecurityContext.GetContext inside a using block, so no context is shared between calls.
 * When that context is null, the list readers return an empty list, GetItem returns null, and the
 * writers log an error. The three list methods filter by the current mandant, by a principal's
 * GUID or by a level's linked permissions, and each sorts by PermissionOrder. Create and update
 * re-read the saved row through GetItem, and delete first detaches level links through
 * SELLARIOLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Data.Objects;

namespace Quarevel.SELLARIO.v6.Security.Services
{
    /// <summary>
    /// Permission record that adds a mandant key and a display order to the GUID, Title and
    /// Description it inherits and fills from the base object.
    /// </summary>
    public class SELLARIOPermission : SELLARIOBaseObject 
    {
        private Guid _MandantGUID;
        /// <summary>
        /// Mandant the permission belongs to; the list queries filter on this value.
        /// </summary>
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }
        private int _PermissionOrder;
        /// <summary>
        /// Sort key; every list method orders ascending by it, and the list template shows it next
        /// to the title.
        /// </summary>
        public int PermissionOrder
        {
            get { return _PermissionOrder; }
            set { _PermissionOrder = value; }
        }


        /// <summary>
        /// Returns the permissions of the mandant currently set in GlobalSecurityConfiguration. An
        /// unavailable context yields an empty list rather than null, so callers can iterate the
        /// result without a null check.
        /// </summary>
        public static List<SELLARIOPermission> GetAllItems()
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    // The projection maps the database column Permission to Title; the other
                    // columns keep their names.
                    var query = from items in context.tblPermission
                                  where items.MandantGUID == GlobalSecurityConfiguration.Instance.CurrentMandant.GUID
                                  select new SELLARIOPermission
                                  {
                                      GUID = items.GUID,
                                      Title = items.Permission,
                                      Description = items.Description,
                                      MandantGUID = items.MandantGUID,
                                      PermissionOrder = items.PermissionOrder
                                  };
                    var rst = query.OrderBy(item => item.PermissionOrder);
                    // ToList runs the query before the using block disposes the context; a
                    // deferred query returned instead could no longer be executed.
                    return rst.ToList();
                }
                else
                {
                    return new List<SELLARIOPermission>();
                }
            }
        }


        /// <summary>
        /// Same shape as GetAllItems, but it returns rows whose MandantGUID equals the principal's
        /// own GUID. SelectedPrincipal must not be null, since its GUID is read when the query
        /// runs.
        /// </summary>
        public static List<SELLARIOPermission> GetAllPermissionsByPrincipal(SELLARIOPrincipal SelectedPrincipal)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var query = from items in context.tblPermission
                                where items.MandantGUID == SelectedPrincipal.GUID
                                select new SELLARIOPermission
                                {
                                    GUID = items.GUID,
                                    Title = items.Permission,
                                    Description = items.Description,
                                    MandantGUID = items.MandantGUID,
                                    PermissionOrder = items.PermissionOrder
                                };
                    var rst = query.OrderBy(item => item.PermissionOrder);
                    return rst.ToList();
                }
                else
                {
                    return new List<SELLARIOPermission>();
                }
            }
        }



        /// <summary>
        /// Looks up the level row first, then reads the permissions linked to it, keeping those
        /// whose MandantGUID matches the level's. Both a missing context and an unknown level GUID
        /// give an empty list, so the caller cannot tell them apart.
        /// </summary>
        public static List<SELLARIOPermission> GetAllPermissionsByLevel(SELLARIOLevel SelectedLevel)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var level = (from items in context.tblPermissionLevel where items.GUID == SelectedLevel.GUID select items).FirstOrDefault();
                    if (level!=null)
                    {
                        // Querying the level's navigation collection instead of
                        // context.tblPermission limits the result to permissions linked to this
                        // level.
                        var query = from items in level.tblPermission where items.MandantGUID == SelectedLevel.MandantGUID 
                                    select new SELLARIOPermission
                                                {
                                                    GUID = items.GUID,
                                                    Title = items.Permission,
                                                    Description = items.Description,
                                                    MandantGUID = items.MandantGUID,
                                                    PermissionOrder = items.PermissionOrder
                                                };
                    var rst = query.OrderBy(item => item.PermissionOrder);
                    return rst.ToList();
                    }
                    else
                    {
                        return new List<SELLARIOPermission>();
                    }
                }
                else
                {
                    return new List<SELLARIOPermission>();
                }
            }
        }


        /// <summary>
        /// Fetches one permission by GUID, or null when none matches. A missing context is logged
        /// and also yields null, so a null result alone does not tell the two cases apart.
        /// CreateItem and UpdateItem both return their result through this method.
        /// </summary>
        public static SELLARIOPermission GetItem(Guid guid)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var query = from items in context.tblPermission
                                where items.GUID == guid
                                select new SELLARIOPermission
                                {
                                    GUID = items.GUID,
                                    Title = items.Permission,
                                    Description = items.Description,
                                    MandantGUID = items.MandantGUID,
                                    PermissionOrder = items.PermissionOrder
                                };
                    return query.FirstOrDefault();
                }
                else
                {
                    SELLARIOLogging.WriteError("Error while getting permission.", "Get Persmission");
                    return null;
                }
            }
        }

        /// <summary>
        /// Inserts a permission under the current mandant unless a row with the same Permission
        /// name already exists; that check matches on the name alone, across all mandants. Returns
        /// the stored item, or null with a logged error when the name is taken or no context is
        /// available.
        /// </summary>
        public static SELLARIOPermission CreateItem(string name, string description, int order)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var existingItem = (from query in context.tblPermission
                                        where query.Permission == name 
                                        select query).FirstOrDefault();

                    // The GUID is generated in code before the insert, so the new row can be
                    // looked up again after SaveChanges.
                    Guid guid = Guid.NewGuid();
                    if (existingItem == null)
                    {
                        var item = new tblPermission
                        {
                            GUID = guid,
                            Permission = name,
                            Description = description,
                            MandantGUID = GlobalSecurityConfiguration.Instance.CurrentMandant.GUID,
                            PermissionOrder = order
                        };
                        context.tblPermission.AddObject(item);
                        context.SaveChanges();
                        // GetItem opens its own context, so the returned object carries the values
                        // as saved, mapped the same way as in the readers.
                        return GetItem(guid);
                    }
                }

                // Reached both for a duplicate name and for a missing context; both write the same
                // log entry.
                SELLARIOLogging.WriteError("Error while creating permission", "Create Persmission");
                return null;
            }
        }


        /// <summary>
        /// Deletes a permission after detaching it from every level it is linked to. It returns
        /// true only if a follow-up GetItem no longer finds the GUID. An unknown GUID, a missing
        /// context or a row that is still present after the save all log an error and return false.
        /// </summary>
        public static bool DeleteItem(Guid guid)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var item = (from query in context.tblPermission
                                where query.GUID == guid
                                select query).FirstOrDefault();

                    if (item != null)
                    {
                        // Each link is removed by level GUID and permission GUID through
                        // SELLARIOLevel rather than by changing the collection here.
                        foreach (tblPermissionLevel level in item.tblPermissionLevel)
                        {
                            SELLARIOLevel.RemoveLevel4Permission(level.GUID, item.GUID);
                        }

                        // The level links were removed through SELLARIOLevel.RemoveLevel4Permission
                        // rather than through this context, so the loaded item is reloaded from
                        // the database first and the delete works on its stored state instead of
                        // the state read before the removal.
                        context.Refresh(RefreshMode.StoreWins, item);
                        context.DeleteObject(item);
                        context.SaveChanges();

                        // The check reads through a fresh context, so it sees the committed state
                        // rather than this context's tracked objects.
                        if (GetItem(guid) == null)
                        {
                            return true;
                        }
                    }
                }

                SELLARIOLogging.WriteError("Error while deleting permission.", "Delete Permission");
                return false;
            }
        }

        /// <summary>
        /// Links a permission to a level through the many-to-many navigation collection, then
        /// re-queries the permission and looks for the level among its links. It returns true only
        /// when the level is found. A missing permission, level or context logs an error and
        /// returns false.
        /// </summary>
        public static bool AssignPermission2Level(Guid permissionGUID, Guid levelGUID)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var item = (from query in context.tblPermission
                                where query.GUID == permissionGUID
                                select query).FirstOrDefault();
                    if (item!=null)
                    {
                        var subItem = (from query in context.tblPermissionLevel 
                                       where query.GUID == levelGUID
                                       select query).FirstOrDefault();
                        if (subItem != null)
                        {
                            // Adding to the navigation collection stores the link row when
                            // SaveChanges runs.
                            item.tblPermissionLevel.Add(subItem);
                            context.SaveChanges();
                            // This query runs in the same context, so it resolves to the already
                            // tracked permission. The check therefore reads the collection as this
                            // context holds it after the save.
                            var newItem = (from query in context.tblPermission
                                           where query.GUID == permissionGUID
                                           select query).FirstOrDefault();
                            if (newItem!=null)
                            {
                                var tempLevel = (from levels in newItem.tblPermissionLevel
                                           where levels.GUID == levelGUID
                                           select levels).FirstOrDefault();
                                if (tempLevel!=null)
                                {
                                    return true;
                                }
                            }
                        }
                    }

                }

                SELLARIOLogging.WriteError("Error while assigning permission to level.", "Assign Permission 2 Level");
                return false;
            }
        }


        /// <summary>
        /// Copies Title, Description and PermissionOrder onto the stored row and returns a fresh
        /// copy through GetItem. MandantGUID is not copied, so this method cannot move a permission
        /// to another mandant. An unknown GUID returns the argument unchanged, with nothing saved
        /// and nothing logged. A missing context logs an error and returns null.
        /// </summary>
        public static SELLARIOPermission UpdateItem(SELLARIOPermission item)
        {
            using (sellario6securityEntities context = SELLARIOSecurityContext.GetContext())
            {
                if (context != null)
                {
                    var query = (from items in context.tblPermission
                                 where items.GUID == item.GUID
                                 select items).FirstOrDefault();
                    if (query != null)
                    {
                        query.Permission = item.Title;
                        query.Description = item.Description;
                        query.PermissionOrder = item.PermissionOrder;
                        context.SaveChanges();
                        context.Dispose();
                        return GetItem(item.GUID);
                    }
                    else
                    {
                        return item;
                    }
                }
                else
                {
                    SELLARIOLogging.WriteError("Error while updating permission.", "Update Permission");
                    return null;
                }
            }
        }


        /// <summary>
        /// Returns XAML text for a DataTemplate that binds Title, PermissionOrder and Description
        /// on the bound item, so those property names must stay in step with this class. The first
        /// row shows the title in bold at size 14 in the star-width column and the order in the
        /// auto-width column, aligned to the bottom. The second row's description spans both
        /// columns, and the third row is defined but holds nothing.
        /// </summary>
        public static string GetListTemplate()
        {
            string template = String.Empty;
            template = "<DataTemplate><Border>" +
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
            "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />" +
            "<TextBlock Grid.Column='1' Grid.Row='0' Text='{Binding PermissionOrder}' Margin='3' TextTrimming='CharacterEllipsis'  VerticalAlignment='Bottom' />" +
            "<TextBlock Grid.Column='0' Grid.Row='1' Grid.ColumnSpan='2' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />" +
            "</Grid></Border></DataTemplate>";
            return template;
        }

    }
}
