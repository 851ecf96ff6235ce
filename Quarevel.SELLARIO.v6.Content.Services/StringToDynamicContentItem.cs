/*
 * Converts a GUID held as text into the matching MBSv6DynamicContent from the collection given to
 * the constructor, and converts a title back into that item's GUID. The collection is kept by
 * reference, so items added to it later are found by later conversions.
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
    [ValueConversion(typeof(String), typeof(MBSv6DynamicContent))]
    public class StringToDynamicContentItem : IValueConverter
    {

        private ObservableCollection<MBSv6DynamicContent> _ContentItems = new ObservableCollection<MBSv6DynamicContent>();

        public StringToDynamicContentItem(ObservableCollection<MBSv6DynamicContent> contentItems)
        {
            _ContentItems = contentItems;
        }

        public object Convert(object value, Type targetType,
         object parameter, System.Globalization.CultureInfo culture)
        {
            MBSv6DynamicContent item = new MBSv6DynamicContent();

            if (value != null)
            {
                Guid guid;

                // Null and any text that does not parse as a GUID both give null instead of an
                // item.
                if (Guid.TryParse(value.ToString(), out guid))
                {
                    try
                    {
                        var query = from item1 in this._ContentItems
                                    where item1.GUID == guid
                                    select item1;
                        // FirstOrDefault yields null when no item has this GUID, so an unknown
                        // GUID also converts to null; if several items share the GUID, the first
                        // one wins.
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
                    // Matching uses the exact, case-sensitive Title text, and the first of any
                    // duplicate titles is taken.
                    var query = from item in this._ContentItems
                                where item.Title == value.ToString()
                                select item;
                    // When no title matches, FirstOrDefault returns null and reading GUID throws;
                    // the catch turns this into Guid.Empty, while a null value returns null.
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
