/*
 * Places every child on an ellipse centred in the panel, at equal angles, starting at the
 * right-hand point and going counterclockwise. Children are first measured with unlimited space so
 * each reports its natural size. Arrange then centres each child on its computed point at exactly
 * that size.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    public class RadialPanel : Panel
    {

        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement child in Children)
            {
                // Infinite available size lets each child choose its own DesiredSize, which
                // ArrangeOverride later uses unchanged as the child's arranged size.
                child.Measure(new Size(
                    double.PositiveInfinity,
                    double.PositiveInfinity));
            }

            return base.MeasureOverride(availableSize);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {

            // With no children there is nothing to place, so the full offered size is returned at
            // once.
            if (Children.Count == 0)
                return finalSize;

            double angle_step = 0;
            double angle = 0;

            // Each child gets an equal share of a full turn: 4 children give 90 degrees, which is
            // about 1.571 radians after the next line.
            angle_step = 360.0 / (double)(Children.Count);
            angle_step *= (Math.PI / 180); // convert angle_step into radians      

            // arrange the children (just the number of Children):
            double b = finalSize.Width / 2.4;
            // The ellipse radii are the width and height divided by 2.4, so a 240x120 panel gives
            // 100 horizontally and 50 vertically.
            double a = finalSize.Height / 2.4;

            Point point = new Point();

            foreach (UIElement child in Children)
            {

                // Y is negated because screen Y grows downward, so rising angles move
                // counterclockwise on screen; at angle 0 the point is (b, 0), straight right of
                // centre.
                point = new Point
                (
                Math.Cos(angle) * b,
                -Math.Sin(angle) * a
                );
                // interpreted as relative to the center position of finalsize:
                Point upperLeft = new Point
                (
                finalSize.Width / 2.0 + point.X - child.DesiredSize.Width / 2.0,
                finalSize.Height / 2.0 + point.Y - child.DesiredSize.Height / 2.0
                );

                // The upper-left corner is the centre plus the offset, minus half the child's
                // size: in a 240x120 panel a 20x20 child at angle 0 lands at (120+100-10, 60+0-10)
                // = (210, 50).
                child.Arrange(new Rect(upperLeft.X, upperLeft.Y, child.DesiredSize.Width, child.DesiredSize.Height));

                // point is now relative to center
                angle += angle_step;
            }

            return finalSize;
        }


    }
}
