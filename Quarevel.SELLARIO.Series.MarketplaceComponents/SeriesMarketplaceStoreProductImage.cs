/*
 * Shows the large image of one marketplace product inside a templated WPF control. The product is
 * passed to the constructor and stored. When the template is applied, the code finds the template
 * element named "img" and loads its source from the product's BigImage string. Any exception
 * thrown during that load is ignored, so the image is not given a new source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure.OnlineServices;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    public class SeriesMarketplaceStoreProductImage : SeriesControlBase
    {
        /// <summary>
        /// Registered in the static constructor as a WPF dependency property with a null default.
        /// </summary>
        public static readonly DependencyProperty URIProperty;
        public System.Uri URI
        {
            get { return (System.Uri)GetValue(URIProperty); }
            set { SetValue(URIProperty, value); }
        }

        private MBSv6OnlineProduct _Product = null;
        public MBSv6OnlineProduct Product
        {
            get { return _Product; }
            set
            {
                _Product = value;
            }
        }

        private System.Windows.Controls.Image ProductImage = null;

        public SeriesMarketplaceStoreProductImage(MBSv6OnlineProduct product)
        {
            this.Product = product;
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesMarketplaceStoreProductImage()
        {
            URIProperty = DependencyProperty.Register("URI", typeof(System.Uri), typeof(SeriesMarketplaceStoreProductImage), new UIPropertyMetadata(null));
            // Overriding the default style key makes WPF use the style keyed to this type rather
            // than the base control's style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesMarketplaceStoreProductImage), new FrameworkPropertyMetadata(typeof(SeriesMarketplaceStoreProductImage)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as-cast yields null when the template has no element named "img" or that element
            // is not an Image; in that case nothing is loaded.
            this.ProductImage = base.Template.FindName("img", this) as System.Windows.Controls.Image;
            if (this.ProductImage != null)
            {
                // Get the image
                try
                {
                    // ImageSourceConverter parses BigImage as a string such as a URI or path. A
                    // null or empty value skips loading. A null Product throws here and the
                    // exception is caught below.
                    if (!string.IsNullOrEmpty(Product.BigImage))
                    {
                        System.Windows.Media.ImageSourceConverter ImageConverter = new System.Windows.Media.ImageSourceConverter();
                        System.Windows.Media.ImageSource ImageSource = (System.Windows.Media.ImageSource)ImageConverter.ConvertFromString(this.Product.BigImage);
                        this.ProductImage.Source = ImageSource;
                    }
                }
                catch
                {

                }
            }
        }
    }
}
