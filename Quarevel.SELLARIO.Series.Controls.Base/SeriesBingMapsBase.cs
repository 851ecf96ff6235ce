using System;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Map of a place: Search shows the Bing Maps page for the given address in a browser.
    /// </summary>
    public class SeriesBingMapsBase : ContentControl
    {
        private readonly WebBrowser _browser = new WebBrowser();

        public SeriesBingMapsBase()
        {
            Content = _browser;
        }

        public void Search(string address)
        {
            if (string.IsNullOrEmpty(address))
                return;

            _browser.Navigate(new Uri("https://www.bing.com/maps?q=" + Uri.EscapeDataString(address)));
        }
    }
}
