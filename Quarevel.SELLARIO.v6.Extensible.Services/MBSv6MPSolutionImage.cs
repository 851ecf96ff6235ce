/*
 * Stores and reads image URLs attached to a marketplace solution. Each tblSolutionImage row is
 * mapped onto an MBSv6MPSolutionImage whose Title and Url both carry the row's Url. These lookups
 * do not filter by principal, and no query here fills MandantGUID. CreateItem and DeleteItem save
 * their change, dispose the context and then re-read through GetItem to produce their result.
 * GetListTemplate returns a XAML DataTemplate string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    public class MBSv6MPSolutionImage : SELLARIOBaseObject
    {
        private Guid _MandantGUID;

        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private Guid _SolutionGUID;

        public Guid SolutionGUID
        {
            get { return _SolutionGUID; }
            set { _SolutionGUID = value; }
        }

        /// <summary>
        /// Starts as an empty string, so a new instance does not expose a null Url. The queries
        /// overwrite it with the stored value.
        /// </summary>
        string _Url = string.Empty;

        public string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }

        /// <summary>
        /// Gets all items.
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<MBSv6MPSolutionImage> GetAllItems(Guid solutionGUID)
        {
            // Returns every image of one solution, unordered, as a deferred query that runs when
            // the caller enumerates it. A null context yields an empty list.
            sellario6extensibleEntities _context;

            IQueryable<MBSv6MPSolutionImage> _images;

            _context = SELLARIOExtensibleDataContext.GetContext();

            if (_context != null)
            {
                _images = from query in _context.tblSolutionImage
                          where query.SolutionGUID == solutionGUID
                          select new MBSv6MPSolutionImage
                          {
                              // Title is filled with the URL as well, so a binding on Title shows
                              // the address.
                              GUID = query.GUID,
                              Title = query.Url,
                              SolutionGUID = query.SolutionGUID,
                              Url = query.Url
                          };

                return _images;
            }

            return new List<MBSv6MPSolutionImage>();
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="imageGUID">The image GUID.</param>
        /// <returns></returns>
        public static MBSv6MPSolutionImage GetItem(Guid imageGUID)
        {
            // Returns the image with the given key. It returns null when no such row exists or
            // when no context is available.
            sellario6extensibleEntities _context;

            MBSv6MPSolutionImage _image;

            _context = SELLARIOExtensibleDataContext.GetContext();

            if (_context != null)
            {
                _image = (from query in _context.tblSolutionImage
                          where query.GUID == imageGUID
                          select new MBSv6MPSolutionImage
                          {
                              GUID = query.GUID,
                              Title = query.Url,
                              SolutionGUID = query.SolutionGUID,
                              Url = query.Url
                          }).FirstOrDefault();

                return _image;
            }

            return null;
        }

        /// <summary>
        /// Creates the item.
        /// </summary>
        /// <param name="url">The URL.</param>
        /// <param name="solutionGUID">The solution GUID.</param>
        /// <returns></returns>
        public static MBSv6MPSolutionImage CreateItem(string url, Guid solutionGUID)
        {
            // Adds an image unless the same URL is already stored. The check ignores solutionGUID,
            // so a URL already attached to one solution cannot be added to another. Both a
            // duplicate and an exception return null, and neither case is logged.
            sellario6extensibleEntities _context;

            tblSolutionImage _item;

            try
            {
                _context = SELLARIOExtensibleDataContext.GetContext();

                _item = _context.tblSolutionImage.Where(query => query.Url == url).FirstOrDefault();

                if (_item == null)
                {
                    _item = new tblSolutionImage();

                    // The key is generated here, and the row is re-read through GetItem after the
                    // save, so the caller learns the key and the stored values from the result.
                    _item.GUID = Guid.NewGuid();
                    _item.SolutionGUID = solutionGUID;
                    _item.Url = url;

                    _context.tblSolutionImage.AddObject(_item);

                    _context.SaveChanges();
                    _context.Dispose();

                    return GetItem(_item.GUID);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception)
            {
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
            // Returns true only if a row with this key existed and GetItem no longer finds it
            // after the save. An unknown key falls through to false. An exception has its stack
            // trace logged and also returns false.
            sellario6extensibleEntities _context;

            tblSolutionImage _item;

            try
            {
                _context = SELLARIOExtensibleDataContext.GetContext();

                _item = _context.tblSolutionImage.Where(query => query.GUID == guid).FirstOrDefault();

                if (_item != null)
                {
                    _context.DeleteObject(_item);

                    _context.SaveChanges();
                    _context.Dispose();

                    if (GetItem(guid) == null)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return false;
            }

            return false;
        }

        public static string GetListTemplate()
        {
            // Same layout as the feature list template: a bold Title over Description. For images,
            // Title holds the URL.
            string _result = string.Empty;

            _result = "<DataTemplate>";
            _result += "<Border BorderBrush='#fff' BorderThickness='0,0,0,0' >";
            _result += "<Grid>";
            _result += "<Grid.RowDefinitions>";
            _result += "<RowDefinition Height='Auto'/>";
            _result += "<RowDefinition Height='Auto'/>";
            _result += "</Grid.RowDefinitions>";
            _result += "<Grid.ColumnDefinitions>";
            _result += "<ColumnDefinition Width='*'/>";
            _result += "</Grid.ColumnDefinitions>";
            _result += "<TextBlock Grid.Column='0' Grid.Row='0' Text='{Binding Title}' FontSize='14' FontWeight='Bold' Margin='3' TextTrimming='CharacterEllipsis' />";
            _result += "<TextBlock Grid.Column='0' Grid.Row='1' Text='{Binding Description}' Margin='3' TextTrimming='CharacterEllipsis' />";
            _result += "</Grid>";
            _result += "</Border>";
            _result += "</DataTemplate>";

            return _result;
        }
    }
}
