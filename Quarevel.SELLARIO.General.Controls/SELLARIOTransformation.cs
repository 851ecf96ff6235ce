/*
 * Extension helpers for FrameworkElement. One centres the render origin, and one gathers a
 * sequence of transforms into a new TransformGroup. The rest build rotate, scale, skew and
 * translate transforms, with centres either fixed or taken from the element's size. Each transform
 * is stored in a static field that all callers share.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    public static class SELLARIOTransformation
    {
        private static TransformGroup transformGroup;
        private static RotateTransform rotateTransform;
        private static ScaleTransform scaleTransform;
        private static SkewTransform skewTransform;
        private static TranslateTransform translateTransform;

        //FrameworkElement Extends

        //Add Transform RenderTransformOrigin
        public static void SELLARIOAddCenterTransform(this FrameworkElement fe)
        {
            // The render origin is relative, so (0.5, 0.5) is the element's middle at any size and
            // RenderTransform then pivots on the centre.
            fe.RenderTransformOrigin = new Point(0.5, 0.5);
        }

        //Create a Transform Group
        public static TransformGroup SELLARIOTransformGroup(this FrameworkElement fe, IEnumerable<Transform> transformations)
        {
            // A new group is made on every call; its children apply in the order of the sequence,
            // so scaling then translating differs from translating then scaling.
            transformGroup = new TransformGroup();

            foreach (Transform transform in transformations)
            {
                transformGroup.Children.Add(transform);
            }

            return transformGroup;
        }

        //Rotate by 45 degrees
        public static void SELLARIORotateTransform(this FrameworkElement fe)
        {
            rotateTransform = new RotateTransform(45, 0.5, 0.5);
        }

        //Scale from the center
        public static void SELLARIOScaleTransform(this FrameworkElement fe, int scaleX, int scaleY)
        {
            // The centre comes from ActualWidth and ActualHeight, which are 0 before layout, so
            // the centre is the upper-left corner until then.
            scaleTransform = new ScaleTransform(scaleX, scaleY, fe.ActualWidth / 2, fe.ActualHeight / 2);
        }

        //Skew from the center
        public static void SELLARIOSkewTransform(this FrameworkElement fe, int angleX = 45, int angleY = 0)
        {
            // Skew angles are in degrees; the defaults slant 45 degrees along X around the
            // element's centre.
            skewTransform = new SkewTransform(angleX, angleY, fe.ActualWidth / 2, fe.ActualHeight / 2);
        }

        //Translate by an offset
        public static void SELLARIOTranslateTransform(this FrameworkElement fe, int offsetX = 100, int offsetY = 0)
        {
            translateTransform = new TranslateTransform(offsetX, offsetY);
        }
    }
}
