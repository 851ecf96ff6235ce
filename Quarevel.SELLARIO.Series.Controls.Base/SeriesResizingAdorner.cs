using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;


namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// This adorner class is a base for all resizing adorners and helps create the base adorner mechanism.
    /// </summary>
    public class SeriesResizingAdorner : Adorner
    {
        // Resizing adorner uses Thumbs to allow the user to resize the viewbox.
        private SeriesThumb right;
        private SeriesThumb bottom;
        private VisualCollection visualChildren;

        // Constructor
        public SeriesResizingAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            // Thumbs live in this collection; the overrides at the end expose it, and without them
            // WPF would neither render the thumbs nor route mouse input to them.
            visualChildren = new VisualCollection(this);

            // Only a right and a bottom handle exist, so the element can be resized only by moving
            // its right or bottom edge.
            this.BuildAdornerCorner(ref right, Cursors.SizeWE);
            this.BuildAdornerCorner(ref bottom, Cursors.SizeNS);

            bottom.DragDelta += new DragDeltaEventHandler(this.HandleBottom);
            right.DragDelta += new DragDeltaEventHandler(this.HandleRight);

        }


        private void HandleRight(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = this.AdornedElement as FrameworkElement;
            Thumb hitThumb = sender as Thumb;

            if (adornedElement == null || hitThumb == null) return;

            FrameworkElement parentElement = adornedElement.Parent as FrameworkElement;

            // Ensure that the Width and Height are properly initialized after the resize.
            this.EnforceSize(adornedElement);

            // EnforceSize runs first because an Auto width is NaN, and NaN plus any change stays
            // NaN. The thumb's measured width is the floor: a width of 100 dragged by -95 becomes
            // 10 if the thumb measures 10.
            adornedElement.Width = Math.Max(adornedElement.Width + args.HorizontalChange, hitThumb.DesiredSize.Width);
        }

        private void HandleBottom(object sender, DragDeltaEventArgs args)
        {
            FrameworkElement adornedElement = AdornedElement as FrameworkElement;
            Thumb hitThumb = sender as Thumb;

            if (adornedElement == null || hitThumb == null) return;

            // Ensure that the Width and Height are properly initialized after the resize.
            this.EnforceSize(adornedElement);

            // Change the size by the amount the user drags the mouse, as long as it's larger 
            // than the width or height of an adorner, respectively.
            adornedElement.Height = Math.Max(args.VerticalChange + adornedElement.Height, hitThumb.DesiredSize.Height);
        }

        // Arrange the Adorners.
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Desired size is the suggested size that an element has measured for itself during the first phase of layout.
            double adornedElementWidth = this.AdornedElement.DesiredSize.Width;
            double adornedElementHeight = this.AdornedElement.DesiredSize.Height;

            // Desired size for adorners cursors that appear on the Resizing adorner.
            double _width = this.DesiredSize.Width;
            double _heingt = this.DesiredSize.Height;


            // Offsets and rect sizes come from this adorner's own DesiredSize. With an adorned
            // width of 200 and a desired width of 10, the right thumb starts at x = 195 and
            // straddles the right edge.
            right.Arrange(new Rect(adornedElementWidth - _width / 2, _heingt / 4, _width, _heingt));
            bottom.Arrange(new Rect(_width / 4, adornedElementHeight - _heingt / 2, _width, _heingt));

            return finalSize;
        }


        // Helper method to instantiate the corner Thumbs, set the Cursor property, 
        // set some appearance specific properties, and add the elements to the visual tree.
        private void BuildAdornerCorner(ref SeriesThumb cornerThumb, Cursor customizedCursor)
        {
            // A field that already holds a thumb is left alone, so no thumb is added to the visual
            // children twice.
            if (cornerThumb != null) return;

            cornerThumb = new SeriesThumb();

            // Set some arbitrary visual characteristics.
            cornerThumb.Cursor = customizedCursor;
            cornerThumb.Height = cornerThumb.Width = 10;

            visualChildren.Add(cornerThumb);
        }

        private void EnforceSize(FrameworkElement adornedElement)
        {
            // Equals is required here: NaN == NaN is false, but NaN.Equals(NaN) is true. NaN means
            // Auto, so the measured size is written back as a fixed value.
            if (adornedElement.Width.Equals(Double.NaN)) adornedElement.Width = adornedElement.DesiredSize.Width;
            if (adornedElement.Height.Equals(Double.NaN)) adornedElement.Height = adornedElement.DesiredSize.Height;

            FrameworkElement parent = adornedElement.Parent as FrameworkElement;
            if (parent != null)
            {
                // Reapplied on every drag, so the caps follow the parent's current size. If the
                // parent is not a FrameworkElement, no cap is set.
                adornedElement.MaxHeight = parent.ActualHeight;
                adornedElement.MaxWidth = parent.ActualWidth;
            }
        }


        #region Arrange and Visual Tree Overrides


        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        #endregion
    }
}
