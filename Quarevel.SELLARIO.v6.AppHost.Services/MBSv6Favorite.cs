/*
 * Reads and writes rows of the tblFavorites table as MBSv6Favorite objects, always scoped by a
 * principal and user pair, where the principal id is exposed as MandantGUID. Each static method
 * opens its own context through SELLARIOFarmContext.GetContext and disposes it. Reads project each
 * row into a new object, with the row's Name landing in Title. The create, delete and update
 * methods write first, then call GetItem in a fresh context to return or verify the stored row.
 * Create and delete catch exceptions, log the stack trace and return null or false, while update
 * lets exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.AppHost.Services
{
  public class MBSv6Favorite: SELLARIOBaseObject
  {
    /// <summary>
    /// Defaults to the empty Guid until a read or caller sets it; UpdateItem uses this value as the
    /// principal key when matching rows.
    /// </summary>
    private Guid                      _MandantGUID              = new Guid();
    private Guid                      _UserGUID                 = new Guid();
    private Guid                      _ReferenceGUID            = new Guid();
    private String                    _FavoritesType;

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

    public Guid UserGUID
    {
      get
      {
        return this._UserGUID;
      }
      set
      {
        this._UserGUID = value;
      }
    }

    public Guid ReferenceGUID
    {
      get
      {
        return this._ReferenceGUID;
      }
      set
      {
        this._ReferenceGUID = value;
      }
    }

    public String FavoritesType
    {
      get
      {
        return this._FavoritesType;
      }
      set
      {
        this._FavoritesType = value;
      }
    }

    /// <summary>
    /// Returns every favorite of the principal and user pair, sorted by Title. If favType is null
    /// or empty, no type filter is applied; otherwise only rows whose FavoritesType equals it are
    /// returned. When no context is obtained, the result is an empty list, not null.
    /// </summary>
    static public List<MBSv6Favorite> GetAllItems(Guid principalGUID, Guid userGUID, string favType = "")
    {
      List<MBSv6Favorite>        erg                   = new List<MBSv6Favorite>();

      using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
      {
        if (context != null)
        {
          if (String.IsNullOrEmpty(favType) == true)
          {
            // Sorting happens after projection, so it orders by Title, which holds the row's Name.
            erg = context.tblFavorites
                         .Where(query => query.PrincipalGUID == principalGUID && query.UserGUID == userGUID)
                         .Select
                         (
                           query => new MBSv6Favorite
                                    {
                                      GUID            = query.GUID,
                                      ReferenceGUID   = query.ReferenceGUID,
                                      Title           = query.Name,
                                      FavoritesType   = query.FavoritesType,
                                      MandantGUID     = query.PrincipalGUID,
                                      UserGUID        = query.UserGUID
                                    }
                         )
                         .OrderBy(item => item.Title)
                         .ToList();
          }
          else
          {
            // Same projection as the unfiltered branch; for example, a favType of "Article" keeps
            // only rows stored with exactly that type.
            erg = context.tblFavorites
                         .Where(query => query.PrincipalGUID == principalGUID && query.UserGUID == userGUID && query.FavoritesType == favType)
                         .Select
                         (
                           query => new MBSv6Favorite
                                    {
                                      GUID            = query.GUID,
                                      ReferenceGUID   = query.ReferenceGUID,
                                      Title           = query.Name,
                                      FavoritesType   = query.FavoritesType,
                                      MandantGUID     = query.PrincipalGUID,
                                      UserGUID        = query.UserGUID
                                    }
                         )
                         .OrderBy(item => item.Title)
                         .ToList();
          }  
        }
      }

      return erg;
    }

    /// <summary>
    /// Matches on the row id together with the principal and user. An id that exists under another
    /// user therefore returns null, as does a missing row or a null context.
    /// </summary>
    static public MBSv6Favorite GetItem(Guid guid, Guid principalGUID, Guid userGUID)
    {
      MBSv6Favorite            erg             = null;

      using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
      {
        if (context != null)
        {
          erg = context.tblFavorites
                       .Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID && query.UserGUID == userGUID)
                       .Select
                       (
                         query => new MBSv6Favorite
                                  {
                                    GUID            = query.GUID,
                                    ReferenceGUID   = query.ReferenceGUID,
                                    Title           = query.Name,
                                    FavoritesType   = query.FavoritesType,
                                    MandantGUID     = query.PrincipalGUID,
                                    UserGUID        = query.UserGUID
                                  }
                       )
                       .FirstOrDefault();
        }
      }
      
      return erg;
    }

    /// <summary>
    /// Returns null without inserting when the pair already has a favorite for referenceGUID. That
    /// is the same result as a failure, so callers cannot tell the two apart.
    /// </summary>
    static public MBSv6Favorite CreateItem(String name, String favType, Guid referenceGUID, Guid userGUID, Guid principalGUID)
    {
      MBSv6Favorite            erg             = null;

      try
      {
        using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
        {
          // The duplicate check ignores name and favType, so one reference can hold only one
          // favorite per user, whatever its type.
          tblFavorites existItem = context.tblFavorites.Where(query => query.PrincipalGUID == principalGUID && query.UserGUID == userGUID && query.ReferenceGUID == referenceGUID).FirstOrDefault();
          if (existItem == null)
          {
            tblFavorites newItem         = new tblFavorites();
          
            // The id is generated here so the new row can be read back by GetItem after
            // SaveChanges.
            newItem.GUID                 = System.Guid.NewGuid();
            newItem.Name                 = name;
            newItem.FavoritesType        = favType;
            newItem.PrincipalGUID        = principalGUID;
            newItem.UserGUID             = userGUID;
            newItem.ReferenceGUID        = referenceGUID;
          
            context.tblFavorites.AddObject(newItem);
            context.SaveChanges();
          
            // Reading back through GetItem, which opens a separate context, returns the stored
            // values with Name mapped into Title.
            erg = MBSv6Favorite.GetItem(newItem.GUID, principalGUID, userGUID);
          }
        }
      }
      catch (Exception ex)
      {
        // Only the stack trace, not the exception message, is appended to the errors text file.
        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
        erg = null;
      }
      
      return erg;
    }

    /// <summary>
    /// Returns true only when a matching row was found, deleted and then no longer found by
    /// GetItem. A missing row or any exception gives false.
    /// </summary>
    static public bool DeleteItem(Guid guid, Guid principalGUID, Guid userGUID)
    {
      bool                     erg             = false;

      try
      {
        using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
        {
          tblFavorites deleteItem = context.tblFavorites.Where(query => query.GUID == guid && query.PrincipalGUID == principalGUID && query.UserGUID == userGUID).FirstOrDefault();
          if (deleteItem != null)
          {
            context.DeleteObject(deleteItem);
            context.SaveChanges();
            // The context is released before GetItem opens its own; the using block disposes it
            // again when it ends.
            context.Dispose();
            // The check reads through a new context, so it reflects the saved state rather than
            // this context's tracked objects.
            if (MBSv6Favorite.GetItem(guid, principalGUID, userGUID) == null)
            {
              erg = true;
            }
            else
            {
              erg = false;
            }
          }
        }
      }
      catch (Exception ex)
      {
        SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
        erg = false;
      }
      
      return erg;
    }

    /// <summary>
    /// Finds the row by item.GUID, item.MandantGUID as principal, and item.UserGUID. Only Name is
    /// written, taken from item.Title, so changes to ReferenceGUID or FavoritesType on item are not
    /// saved.
    /// </summary>
    static public MBSv6Favorite UpdateItem(MBSv6Favorite item)
    {
      MBSv6Favorite            erg             = null;

      using (sellario6farmEntities context = SELLARIOFarmContext.GetContext())
      {
        tblFavorites updateItem = context.tblFavorites.Where(query => query.GUID == item.GUID && query.PrincipalGUID == item.MandantGUID && query.UserGUID == item.UserGUID).FirstOrDefault();
        if (updateItem != null)
        {
          updateItem.Name = item.Title;

          context.SaveChanges();
          context.Dispose();

          erg             = GetItem(item.GUID, item.MandantGUID, item.UserGUID);
        }
        else
        {
          // When no row matches, a fixed text is logged and null is returned.
          SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", "Fehler beim Update.");
        }
      }

      return erg;
    }
  }
}
