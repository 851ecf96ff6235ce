using System;
using System.Resources;
using System.Windows;


namespace Quarevel.SELLARIO.General.Controls
{
    #region Geometriefunktionen
    /// <summary>
    /// Contains math-methods neccessary for Circle-Ui
    /// </summary>
    public static class SELLARIOMath
    {
        /// <summary>
        /// Draw a circle
        /// </summary>
        public static Point DrawCircle(int radius = 50, int angle = 6)
        {
            // Math.Sin and Math.Cos take radians, so the default angle 6 is about 344 degrees.
            // With radius 50 the result is (48, -14), rounded to whole units.
            Point origin = new Point(0, 0);

            return new Point(0, 0) { Y = origin.Y + (int)Math.Round(radius * Math.Sin(angle)), X = origin.X + (int)Math.Round(radius * Math.Cos(angle)) };
        }
        public static void draw()
        {
            double[] x = new double[12];//Zwischenspeicher für x
            double[] y = new double[12];//Zwischenspeicher für y
            // Twelve points spaced pi/5 (36 degrees) apart. x is negated, so the first point is
            // (-1, 0).
            for (int i = 0; i <= 11; i++)
            { //Berechnung der Ecke
                x[i] = -1 * Math.Cos(i * Math.PI / 5);
                y[i] = Math.Sin(i * Math.PI / 5);
            }

        }
        /// <summary>
        /// Get random number
        /// </summary>
        /// <returns>a random number</returns>
        public static int GetRandom()
        {

            // Next(99999) returns 0 to 99998.
            Random n = new Random();

            return n.Next(99999);


        }

        /// <summary>
        /// Get random number
        /// </summary>
        /// <param name="Border">up to</param>
        /// <returns>a random number below border</returns>
        public static int GetRandom(int Border)
        {


            // Returns 0 to Border - 1. A Border of 0 returns 0, and a negative Border throws
            // ArgumentOutOfRangeException.
            Random n = new Random();

            return n.Next(Border);

        }

    }
    #endregion

}
