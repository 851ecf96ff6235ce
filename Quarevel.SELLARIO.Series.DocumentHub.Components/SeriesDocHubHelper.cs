/*
 * Loads this assembly's Themes/Generic.xaml on every call, with no caching, and returns its
 * "dt_Picture" entry. It returns null when the loaded object is not a ResourceDictionary or the
 * entry is not a DataTemplate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.DocumentHub.Components
{
    public class SeriesDocHubHelper
    {
        public static DataTemplate GetPictureTemplate()
        {
            DataTemplate dt = null;
            // erzeuge das DT aus der ThemeGeneric-xaml-datei
            ResourceDictionary res = Application.LoadComponent(new Uri("/Quarevel.SELLARIO.Series.DocumentHub.Components;component/Themes/Generic.xaml", System.UriKind.RelativeOrAbsolute)) as ResourceDictionary;
            
            if (res != null)
                dt = res["dt_Picture"] as DataTemplate;

            return dt;
        }
    }
}
