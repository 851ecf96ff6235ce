/*
 * Reads, creates, deletes and updates organizer item rows in the tblOrganizerItem table, mapping
 * each row to a SELLARIOOrganizerItem, with each method getting its context from
 * SELLARIOOrganizerContext.GetContext(). GetItem is the shared read path: CreateItem, DeleteItem
 * and UpdateItem each finish by calling it with the item's GUID. Their results therefore come from
 * a fresh read of the stored row rather than from the values passed in. GetChildItems is a
 * separate filtered listing that fills only the first three Prop fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public partial class SELLARIOOrganizerItem : SELLARIOBaseObject
    {
        /// <summary>
        /// Выбирает из базы данных все дочерние объекты указанного родительского контейнера, принадлежащие пользователю или полученные им
        /// </summary>
        /// <param name="principalGUID">GUID родителя</param>
        /// <param name="ownerGUID">GUID пользователя, с разрешением которого запускается функция</param>
        /// <param name="itemType">Тип элементов, который требуется получить из базы данных</param>
        /// <param name="journal">Журнал (например, "Common")</param>
        /// <returns>Список объектов</returns>
        public static List<SELLARIOOrganizerItem> GetChildItems(Guid principalGUID, Guid ownerGUID, string itemType, string journal)
        {

            // The query below is deferred and only runs at ToList, so it has to stay inside this
            // using block; materializing it after the context is disposed would fail.
            using (sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext())
            {
                // A null context skips the query and falls through to the empty list at the end,
                // so callers get an empty list rather than null.
                if (context != null)
                {
                    // A row matches only when all of these hold: it sits under principalGUID,
                    // ownerGUID is its owner or its receiver, its ItemType equals itemType, and
                    // its Title equals journal. For example, a row owned by another user but with
                    // ReceiverGUID equal to ownerGUID is still returned.
                    var items = context.tblOrganizerItem.Where(query => query.PrincipalGUID == principalGUID && (query.OwnerGUID == ownerGUID || query.ReceiverGUID == ownerGUID)
                                                                        && query.ItemType == itemType && query.Title == journal);
                    // Only GUID, Title, Description, PrincipalGUID, OwnerGUID and Prop1 to Prop3
                    // are projected; Prop4 to Prop15 stay null in these results, so GetItem is
                    // needed when the full set matters.
                    var organizerItems = items.Select(query => new SELLARIOOrganizerItem
                    {
                        GUID = query.GUID,
                        Title = query.Title,
                        Description = query.Description,
                        PrincipalGUID = query.PrincipalGUID,
                        OwnerGUID = query.OwnerGUID,
                        Prop1 = query.Prop1,
                        Prop2 = query.Prop2,
                        Prop3 = query.Prop3
                    });

                    // No matching rows yields an empty list, not null.
                    return organizerItems.ToList();
                }
            }

            return new List<SELLARIOOrganizerItem>();
        }


        /// <summary>
        /// Выбирает из базы данных объект по данному GUID
        /// </summary>
        /// <param name="guid">Уникальный код</param>
        /// <returns>Объект</returns>
        public static SELLARIOOrganizerItem GetItem(Guid guid)
        {
            // CreateItem, DeleteItem and UpdateItem call this after their own save, so the row is
            // read through a separate context and reflects what the database now holds.
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();

            //Достаем только требуемый объект
            var items = context.tblOrganizerItem.Where(query => query.GUID == guid);

            //Создаем объект
            var organizerItem = items.Select(query => new SELLARIOOrganizerItem()
                                                        {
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
                                                        }).FirstOrDefault();

            // Null when no row has this GUID, which DeleteItem uses as its proof of deletion and
            // UpdateItem passes straight back to its caller.
            return organizerItem;         
        }


        /// <summary>
        /// Создание объекта в базе данных
        /// </summary>
        /// <param name="name">Имя объекта</param>
        /// <param name="description">Описание объекта</param>
        /// <param name="principalGUID">Код папки куда будет помещен объект</param>
        /// <param name="ownerGUID">Код пользователя, для которого создается объект</param>
        /// <param name="itemType">Тип объекта, главное назначение</param>
        /// <returns>Созданный объект</returns>
        public static SELLARIOOrganizerItem CreateItem(string name, string description, Guid principalGUID, Guid ownerGUID, string itemType, 
                                                    string prop1 = null, string prop2 = null, string prop3 = null, 
                                                    string prop4 = null, string prop5 = null, string prop6 = null,
                                                    string prop7 = null, string prop8 = null, string prop9 = null,
                                                    string prop10 = null, string prop11 = null, string prop12 = null,
                                                    string prop13 = null, string prop14 = null, string prop15 = null)
        {
            // The GUID is generated here rather than by the database, so the same value can be
            // used after the save to read the row back.
            Guid guid = Guid.NewGuid();

            //Добавляем объект в базу данных
            using (sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext())
            {
                tblOrganizerItem item = new tblOrganizerItem();
                item.GUID = guid;
                item.Title = name;
                item.Description = description;
                item.PrincipalGUID = principalGUID;
                item.OwnerGUID = ownerGUID;
                item.ItemType = itemType;

                // Optional properties default to null, so every PropN the caller leaves out is set
                // to null on the new row.
                item.Prop1 = prop1;
                item.Prop2 = prop2;
                item.Prop3 = prop3;
                item.Prop4 = prop4;
                item.Prop5 = prop5;
                item.Prop6 = prop6;
                item.Prop7 = prop7;
                item.Prop8 = prop8;
                item.Prop9 = prop9;
                item.Prop10 = prop10;
                item.Prop11 = prop11;
                item.Prop12 = prop12;
                item.Prop13 = prop13;
                item.Prop14 = prop14;
                item.Prop15 = prop15;

                // AddObject only queues the insert; SaveChanges writes it, and any database error
                // there propagates out before the read-back is reached.
                context.tblOrganizerItem.AddObject(item);
                context.SaveChanges();
            }

            //Получаем только что созданный объект
            return GetItem(guid);
        }


        /// <summary>
        /// Удаляет объект из базы данных по заданному коду
        /// </summary>
        /// <param name="guid">Уникальный код объекта</param>
        /// <returns>True - объект удален. False - объект не найден или не удален</returns>
        public static bool DeleteItem(Guid guid)
        {
            // The entity is loaded into this context so that DeleteObject can mark the tracked
            // instance; the key alone is not enough for the delete.
            sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext();
            var items = context.tblOrganizerItem.Where(query => query.GUID == guid);
            tblOrganizerItem item = items.FirstOrDefault();
            // When no row has the GUID, nothing is deleted and the method returns false.
            if (item != null)
            {
                context.DeleteObject(item);
                context.SaveChanges();
                // The context is released before the check below, which reads through its own
                // context.
                context.Dispose();

                // Deletion is confirmed by re-reading: the result is true only if the row can no
                // longer be found after SaveChanges.
                if (GetItem(guid) == null)
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        ///  Обновляет объект в базе данных
        /// </summary>
        /// <param name="item">Объект с обновленными данными (по GUID будет найден в базе данных)</param>
        /// <returns>Объект, заново полученный из базы данных после обновления</returns>
        public static SELLARIOOrganizerItem UpdateItem(SELLARIOOrganizerItem item)
        {
            using (sellario6organizerEntities context = SELLARIOOrganizerContext.GetContext())
            {
                // Only item.GUID is used to locate the row; the other fields of item are ignored
                // for matching.
                var items = context.tblOrganizerItem.Where(query => query.GUID == item.GUID);

                //Обновляем объект в базе данных
                tblOrganizerItem dbitem = items.FirstOrDefault();
                // If no row has this GUID, nothing is saved and the GetItem call at the end
                // returns null.
                if (dbitem != null)
                {
                    // PrincipalGUID, OwnerGUID and ItemType are not copied, so this method cannot
                    // move an item or change its owner or type. Null values in item overwrite the
                    // stored ones.
                    dbitem.Title = item.Title;
                    dbitem.Description = item.Description;

                    dbitem.Prop1 = item.Prop1;
                    dbitem.Prop2 = item.Prop2;
                    dbitem.Prop3 = item.Prop3;
                    dbitem.Prop4 = item.Prop4;
                    dbitem.Prop5 = item.Prop5;
                    dbitem.Prop6 = item.Prop6;
                    dbitem.Prop7 = item.Prop7;
                    dbitem.Prop8 = item.Prop8;
                    dbitem.Prop9 = item.Prop9;
                    dbitem.Prop10 = item.Prop10;
                    dbitem.Prop11 = item.Prop11;
                    dbitem.Prop12 = item.Prop12;
                    dbitem.Prop13 = item.Prop13;
                    dbitem.Prop14 = item.Prop14;
                    dbitem.Prop15 = item.Prop15;

                    context.SaveChanges();
                }
            }

            // Re-reading after the save gives the caller the row as stored, including fields this
            // method did not touch, rather than the passed-in item.
            return SELLARIOOrganizerItem.GetItem(item.GUID);
        }
    }

}
