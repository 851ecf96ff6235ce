/*
 * Fills WPF panels with image thumbnails from an asynchronous image search. The search starts on
 * the calling thread, so the public methods return before any image exists. Its completion
 * callback takes the result list, and the tiles are built inside a delegate sent to the
 * application dispatcher. Each thumbnail's bytes are fetched synchronously by DownloadImage, and
 * TryDownloadImage turns a network failure into an empty image. Tiles from GetGoogleImagesAsync
 * carry mouse handlers: entering adds a translucent gradient overlay named "GlassRectangle", and
 * leaving finds that name and removes it.
 */
namespace Quarevel.SELLARIO.General.Infrastructure 
{
  using System;
  using System.Collections.Generic;
  using System.Net;
  using System.Windows;
  using System.Windows.Controls;
  using System.Windows.Media;
  using System.Windows.Threading;
  using Google.API.Search;
  using System.IO;
  using System.Windows.Media.Imaging;
  using System.Windows.Shapes;
  using System.Windows.Input;
  using System.Windows.Markup;
  using System.Windows.Media.Animation;
  
  public class MBSv5GoogleHelper
  {
    public static void GetGoogleImagesAsync(string search, Panel panel, int width = 150, int height = 120)
    {
      // Old tiles are removed at once, before the search starts, so the panel stays empty until
      // results arrive, or stays empty if the search fails.
      panel.Children.Clear();
      var client = new GimageSearchClient("http://www.google.com");
      IList<IImageResult> results = new List<IImageResult>();
      // Twenty-five results are requested. The lambda is the completion callback, and BeginSearch
      // returns without waiting for it.
      IAsyncResult arResult =
          client.BeginSearch(search.Trim(), 25, result =>
          {
            try
            {
              results = client.EndSearch(result);
            }
            catch (WebException)
            {
              // The search service cannot be reached: no thumbnails are added.
              return;
            }
            // The loop creates WPF elements and changes the panel, which belong to the
            // dispatcher's thread, so it runs through Dispatcher.Invoke. Invoke blocks the
            // callback until the dispatcher has run the delegate at SystemIdle priority, after
            // other pending work. The loop reads the captured results list; the delegate's own
            // argument is passed as null.
            Application.Current.Dispatcher.Invoke(DispatcherPriority.SystemIdle,
                                                  new Action<IList<IImageResult>>(data =>
                                                                                  {
                                                                                    for (int i = 0; i < results.Count; i++)
                                                                                    {
                                                                                      var g = new Grid();
                                                                                      // If a thumbnail fails to download, Source is null,
                                                                                      // so its bordered tile still appears but is empty.
                                                                                      // UniformToFill keeps the aspect ratio, fills the
                                                                                      // box and crops any overflow.
                                                                                      var image = new Image()
                                                                                                  {
                                                                                                    Source =
                                                                                                      TryDownloadImage(results[i].TbImage.Url),
                                                                                                    Stretch = Stretch.UniformToFill
                                                                                                  };

                                                                                      // Gradient Rectangle needs to be added as well on mouse over.
                                                                                      g.MouseEnter += new MouseEventHandler(OnMouseEnter);
                                                                                      // The handlers sit on the Grid rather than the
                                                                                      // Border, so the overlay added on entry becomes the
                                                                                      // Border's sibling. Because it comes later in
                                                                                      // Children, it is drawn above the Border.
                                                                                      g.MouseLeave += new MouseEventHandler(OnMouseLeave);
                                                                                      // With the defaults each tile is 150 by 120, with
                                                                                      // the 1-pixel gray frame drawn inside that size. A
                                                                                      // margin of 5 pixels on the right and bottom spaces
                                                                                      // it from the next tile in the panel.
                                                                                      var b = new Border
                                                                                              {
                                                                                                Width = width,
                                                                                                Height = height,
                                                                                                BorderBrush = Brushes.Gray,
                                                                                                BorderThickness = new Thickness(1),
                                                                                                Margin = new Thickness(
                                                                                                 0, 0, 5, 5),
                                                                                                Child = image
                                                                                              };
                                                                                      g.Children.Add(b);
                                                                                      panel.Children.Add(g);
                                                                                    }
                                                                                  }), null);
          }, null);
    }
    static void OnMouseEnter(object sender, MouseEventArgs e)
    {
      // Only Grid senders are handled; any other sender is ignored.
      Grid g = sender as Grid;
      if (g == null) return;
      // A new overlay is created on every entry. No size is set, so it stretches over the Grid's
      // cell on top of the Border.
      var rect = GetGlassRectangle();
      // OnMouseLeave uses this name to find the element again.
      rect.Name = "GlassRectangle";
      g.Children.Add(rect);
    }

    static void OnMouseLeave(object sender, MouseEventArgs e)
    {
      Grid g = sender as Grid;
      if (g == null) return;
      Rectangle rect=null;
      // A child matches only if its exact type is Rectangle and its name is "GlassRectangle". The
      // match is removed after the loop, because removing from Children while enumerating it would
      // throw. If several children match, only the last one is removed.
      foreach (var child in g.Children)
      {
        if (child.GetType() == typeof(Rectangle))
        {
          var r = child as Rectangle;
          if (r.Name == "GlassRectangle")
          {
            rect = r;
          }
        }
      }
      if (rect != null)
        g.Children.Remove(rect);
    }

    public static Rectangle GetGlassRectangle()
    {
      // The presentation namespace lets XamlReader resolve Rectangle. The brush runs diagonally
      // from top-left to bottom-right. It is transparent in the first and last tenth and peaks at
      // white in the middle, and the whole brush is at 35% opacity, which gives a faint diagonal
      // sheen.
      var bitmapString = "<Rectangle xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml'>" +
                         "<Rectangle.Fill>" +
                         "<LinearGradientBrush StartPoint='0,0' EndPoint='1,1' Opacity='0.35'>" +
                         "<GradientStop Color='Transparent' Offset='0.0' />" +
                         "<GradientStop Color='Transparent' Offset='0.1' />" +
                         "<GradientStop Color='White' Offset='0.5' />" +
                         "<GradientStop Color='Transparent' Offset='0.9' />" +
                         "<GradientStop Color='Transparent' Offset='1' />" +
                         "</LinearGradientBrush>" +
                         "</Rectangle.Fill>" +
                         "</Rectangle>";
      // Each call parses the markup again, so every caller gets its own element. This is needed
      // because a WPF element can have only one parent, so one overlay cannot be shared by several
      // grids.
      return XamlReader.Parse(bitmapString) as Rectangle;
    }

    public static List<KeyValuePair<string, Image>> DownloadImages(string search, int count, List<KeyValuePair<string, Image>> images, Panel panel)
    {
      // The caller's list is cleared here and returned as the same instance. It is filled later on
      // the dispatcher thread, so it is still empty when this method returns.
      images.Clear();
      var client = new GimageSearchClient("http://www.google.com");
      IList<IImageResult> results = new List<IImageResult>();
      // Up to count results are requested. Unlike GetGoogleImagesAsync, this method does not clear
      // the panel, so new images are added after whatever it already holds.
      IAsyncResult arResult =
          client.BeginSearch(search.Trim(), count, result =>
          {
            try
            {
              results = client.EndSearch(result);
            }
            catch (WebException)
            {
              return;
            }
            Application.Current.Dispatcher.Invoke(DispatcherPriority.SystemIdle,
                                                  new Action<IList<IImageResult>>(data =>
                                                                                  {
                                                                                    for (int i = 0; i < results.Count; i++)
                                                                                    {
                                                                                      // DownOnly lets an image shrink to fit but never
                                                                                      // grow past its natural size. These images get no
                                                                                      // border, grid or hover overlay.
                                                                                      var image = new Image
                                                                                                  {
                                                                                                    Source =
                                                                                                      TryDownloadImage(
                                                                                                        results[i].TbImage.Url),
                                                                                                    Stretch = Stretch.UniformToFill,
                                                                                                    StretchDirection = StretchDirection.DownOnly
                                                                                                  };
                                                                                      
                                                                                      panel.Children.Add(image);
                                                                                      // The key is the thumbnail URL, so a repeated URL
                                                                                      // gives a repeated entry. The list follows result
                                                                                      // order, which matches the order of images in the
                                                                                      // panel.
                                                                                      var kvp = new KeyValuePair<string, Image>(results[i].TbImage.Url,image);
                                                                                      images.Add(kvp);
                                                                                    }
                                                                                  }), null);
          }, null);
      return images;
    }

    public static BitmapImage DownloadImage(string url)
    {
      BitmapImage bitmapImage;
      // The whole response is read into memory before decoding, and any exception from the
      // download reaches the caller.
      using (var ms = new MemoryStream(new WebClient().DownloadData(url)))
      {
        bitmapImage = new BitmapImage();
        bitmapImage.BeginInit();
        bitmapImage.StreamSource = ms;
        // OnLoad makes EndInit decode the whole image at once, so the bitmap no longer needs the
        // stream after the using block disposes it. Without it, a later lazy decode would read a
        // closed stream.
        bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
        bitmapImage.EndInit();
      }
      return bitmapImage;
    }

    /// <summary>
    /// Like DownloadImage, but returns null when the address cannot be fetched.
    /// </summary>
    private static BitmapImage TryDownloadImage(string url)
    {
      // Only WebException is caught; any other exception from DownloadImage reaches the caller.
      try
      {
        return DownloadImage(url);
      }
      catch (WebException)
      {
        return null;
      }
    }
  }
}
