/*
 * Looks up a SELLARIOUser by a GUID given as text in the user collection passed to the
 * constructor, and maps a user's Title back to its GUID. It works the same way as the dynamic
 * content converter, but over users.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Collections.ObjectModel;
using System.Linq;
using Quarevel.SELLARIO.v6.Security.Services;
using Quarevel.SELLARIO.General;

namespace Quarevel.SELLARIO.v6.Content.Services
{
    [ValueConversion(typeof(String), typeof(SELLARIOUser))]
    public class StringToUserItem : IValueConverter
    {

        private ObservableCollection<SELLARIOUser> _UserItems = new ObservableCollection<SELLARIOUser>();

        public StringToUserItem(ObservableCollection<SELLARIOUser> userItems)
        {
            _UserItems = userItems;
        }

        public object Convert(object value, Type targetType,
         object parameter, System.Globalization.CultureInfo culture)
        {
            SELLARIOUser item = new SELLARIOUser();

            if (value != null)
            {
                Guid guid;

                // A null value, or text that is not a valid GUID, skips the lookup and returns
                // null.
                if (Guid.TryParse(value.ToString(), out guid))
                {
                    try
                    {
                        var query = from item1 in this._UserItems
                                    where item1.GUID == guid
                                    select item1;
                        // No user with this GUID gives null from FirstOrDefault, so the result is
                        // null; with duplicate GUIDs the first user in collection order is
                        // returned.
                        item = query.FirstOrDefault();

                        return item;
                    }
                    catch
                    {
                        return null;      
                    }
                }  
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {

            Guid guid = Guid.Empty;

            if (value != null)
            {
                try
                {
                    // The comparison is an exact string match on Title against value.ToString().
                    var query = from item in this._UserItems
                                where item.Title == value.ToString()
                                select item;
                    // An unmatched title makes FirstOrDefault return null, and reading GUID on it
                    // throws; the catch then returns Guid.Empty instead.
                    guid = query.FirstOrDefault().GUID;

                    return guid;
                }
                catch
                {
                    guid = Guid.Empty;
                    return guid;
                }  
            }
            else
                return null;
        }
    }

}
