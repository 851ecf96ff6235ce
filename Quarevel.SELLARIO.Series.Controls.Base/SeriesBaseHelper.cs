/*
 * Maps a SeriesTypeENUM value to brushes from SeriesColors and assigns them to an element, with
 * one extension overload per target kind: a SeriesControlBase gets Foreground, BorderBrush and
 * AccentBrush, a general Control gets Foreground and BorderBrush, a Border gets only BorderBrush
 * and a TextBlock gets only Foreground. Every overload switches on the same cases, writes the case
 * name to Debug output for every case except light and dark, and returns the value it was given.
 * The compiler picks the overload from the static type of the receiver, so a control held in a
 * variable of a base type gets the base overload's mapping. DisposeKnownContext is separate from
 * the mapping: it disposes a data context that is one of three known context types.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Content.Services;


namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Keeps no state of its own; each call only assigns brushes to the element it is given.
    /// </summary>
    public static class SeriesBaseHelper
    {
        #region SeriesTypeChanges

        /// <summary>
        /// Sets all three brushes of a SeriesControlBase for the given type and returns that type
        /// unchanged, so a caller can apply and store the value in one expression. Every case
        /// writes all three brushes except Neo. Enum values outside the listed cases fall to the
        /// default branch and get the same brushes as NULL.
        /// </summary>
        public static SeriesTypeENUM OnChangeSeriesType(this SeriesControlBase ctl, SeriesTypeENUM seriesType)
        {
            switch (seriesType)
            {
                case SeriesTypeENUM.light:
                    ctl.Foreground = SeriesColors.light_Foreground_dark;
                    ctl.BorderBrush = SeriesColors.light_Border_Line;
                    ctl.AccentBrush = SeriesColors.light_Accent;
                    break;
                case SeriesTypeENUM.dark:
                    ctl.Foreground = SeriesColors.dark_Foreground_dark;
                    ctl.BorderBrush = SeriesColors.dark_Border_Line;
                    ctl.AccentBrush = SeriesColors.dark_Accent;
                    break;
                case SeriesTypeENUM.NULL:
                    ctl.Foreground = SeriesColors.NULL_Foreground;
                    ctl.BorderBrush = SeriesColors.NULL_Border;
                    ctl.AccentBrush = SeriesColors.NULL_Accent;
                    Debug.WriteLine("NULL");
                    break;
                // Metro uses the foreground brush for the border too, so text and border share one
                // brush, and the accent comes from Metro_Dark.
                case SeriesTypeENUM.Metro:
                    ctl.Foreground = SeriesColors.Metro_Foreground;
                    ctl.BorderBrush = SeriesColors.Metro_Foreground;
                    ctl.AccentBrush = SeriesColors.Metro_Dark;
                    Debug.WriteLine("Metro");
                    break;
                case SeriesTypeENUM.Glass:
                    ctl.Foreground = SeriesColors.GLASS_Foreground;
                    ctl.BorderBrush = SeriesColors.GLASS_Border;
                    ctl.AccentBrush = SeriesColors.GLASS_Accent;
                    Debug.WriteLine("Glass");
                    break;

                // Google takes its accent from GoogleFontLight, and Win8 below likewise uses its
                // inverted foreground as the accent.
                case SeriesTypeENUM.Google:
                    ctl.Foreground = SeriesColors.GoogleFontDark;
                    ctl.BorderBrush = SeriesColors.GoogleBorder;
                    ctl.AccentBrush = SeriesColors.GoogleFontLight;
                    Debug.WriteLine("Google");
                    break;
                case SeriesTypeENUM.Win8:
                    ctl.Foreground = SeriesColors.Win8Foreground;
                    ctl.BorderBrush = SeriesColors.Win8Border;
                    ctl.AccentBrush = SeriesColors.Win8ForegroundInverted;
                    Debug.WriteLine("Win8");
                    break;
                case SeriesTypeENUM.Zune:
                    ctl.Foreground = SeriesColors.ZuneForeground;
                    ctl.BorderBrush = SeriesColors.ZuneBorder;
                    ctl.AccentBrush = SeriesColors.ZuneAccent;
                    Debug.WriteLine("Zune");
                    break;
                case SeriesTypeENUM.Transparent:
                    ctl.Foreground = SeriesColors.TransForeground;
                    ctl.BorderBrush = SeriesColors.TransBorder;
                    ctl.AccentBrush = SeriesColors.TransAccent;
                    Debug.WriteLine("Transparent");
                    break;
                // Neo assigns no brush here, so Foreground, BorderBrush and AccentBrush keep the
                // values from the last type applied. The other three overloads set White on
                // whichever brush they handle.
                case SeriesTypeENUM.Neo:
                    Debug.WriteLine("Neo");
                    break;


                // Reached for any enum value not named above, for example an integer cast to
                // SeriesTypeENUM. It applies the NULL brushes but logs Default instead of NULL,
                // which tells the two paths apart in the debug output.
                default:
                    ctl.Foreground = SeriesColors.NULL_Foreground;
                    ctl.BorderBrush = SeriesColors.NULL_Border;
                    ctl.AccentBrush = SeriesColors.NULL_Accent;
                    Debug.WriteLine("Default");
                    break;
            }

            return seriesType;
        }

        /// <summary>
        /// Same mapping for any Control, without AccentBrush, because Control has no such property.
        /// Border and TextBlock derive from FrameworkElement rather than Control, which is why they
        /// need the two overloads below.
        /// </summary>
        public static SeriesTypeENUM OnChangeSeriesType(this Control ctl, SeriesTypeENUM seriesType)
        {
            switch (seriesType)
            {
                case SeriesTypeENUM.light:
                    ctl.Foreground = SeriesColors.light_Foreground_dark;
                    ctl.BorderBrush = SeriesColors.light_Border_Line;
                    break;
                case SeriesTypeENUM.dark:
                    ctl.Foreground = SeriesColors.dark_Foreground_dark;
                    ctl.BorderBrush = SeriesColors.dark_Border_Line;
                    break;
                case SeriesTypeENUM.NULL:
                    ctl.Foreground = SeriesColors.NULL_Foreground;
                    ctl.BorderBrush = SeriesColors.NULL_Border;
                    Debug.WriteLine("NULL");
                    break;
                case SeriesTypeENUM.Metro:
                    ctl.Foreground = SeriesColors.Metro_Foreground;
                    ctl.BorderBrush = SeriesColors.Metro_Foreground;
                    Debug.WriteLine("Metro");
                    break;
                case SeriesTypeENUM.Glass:
                    ctl.Foreground = SeriesColors.GLASS_Foreground;
                    ctl.BorderBrush = SeriesColors.GLASS_Border;
                    Debug.WriteLine("Glass");
                    break;
                case SeriesTypeENUM.Google:
                    ctl.Foreground = SeriesColors.GoogleFontDark;
                    ctl.BorderBrush = SeriesColors.GoogleBorder;
                    Debug.WriteLine("Google");
                    break;
                case SeriesTypeENUM.Win8:
                    ctl.Foreground = SeriesColors.Win8Foreground;
                    ctl.BorderBrush = SeriesColors.Win8Border;
                    Debug.WriteLine("Win8");
                    break;
                case SeriesTypeENUM.Zune:
                    ctl.Foreground = SeriesColors.ZuneForeground;
                    ctl.BorderBrush = SeriesColors.ZuneBorder;
                    Debug.WriteLine("Zune");
                    break;
                case SeriesTypeENUM.Transparent:
                    ctl.Foreground = SeriesColors.TransForeground;
                    ctl.BorderBrush = SeriesColors.TransBorder;
                    Debug.WriteLine("Transparent");
                    break;
                // Neo sets only BorderBrush to White. Foreground is untouched, so it still shows
                // the brush from the last non-Neo type applied.
                case SeriesTypeENUM.Neo:
                    ctl.BorderBrush = Brushes.White;
                    Debug.WriteLine("Neo");
                    break;


                default:
                    ctl.Foreground = SeriesColors.NULL_Foreground;
                    ctl.BorderBrush = SeriesColors.NULL_Border;
                    Debug.WriteLine("Default");
                    break;
            }

            return seriesType;
        }

        /// <summary>
        /// Border has no Foreground, so only BorderBrush follows the type. The cases otherwise
        /// mirror the Control overload, including White for Neo and the NULL border for the default
        /// branch.
        /// </summary>
        public static SeriesTypeENUM OnChangeSeriesType(this Border ctl, SeriesTypeENUM seriesType)
        {
            switch (seriesType)
            {
                case SeriesTypeENUM.light:
                    ctl.BorderBrush = SeriesColors.light_Border_Line;

                    break;
                case SeriesTypeENUM.dark:
                    ctl.BorderBrush = SeriesColors.dark_Border_Line;

                    break;
                case SeriesTypeENUM.NULL:
                    ctl.BorderBrush = SeriesColors.NULL_Border;

                    Debug.WriteLine("NULL");
                    break;
                case SeriesTypeENUM.Metro:
                    ctl.BorderBrush = SeriesColors.Metro_Foreground;

                    Debug.WriteLine("Metro");
                    break;
                case SeriesTypeENUM.Glass:
                    ctl.BorderBrush = SeriesColors.GLASS_Border;

                    Debug.WriteLine("Glass");
                    break;
                case SeriesTypeENUM.Google:
                    ctl.BorderBrush = SeriesColors.GoogleBorder;

                    Debug.WriteLine("Google");
                    break;
                case SeriesTypeENUM.Win8:
                    ctl.BorderBrush = SeriesColors.Win8Border;

                    Debug.WriteLine("Win8");
                    break;
                case SeriesTypeENUM.Zune:
                    ctl.BorderBrush = SeriesColors.ZuneBorder;

                    Debug.WriteLine("Zune");
                    break;
                case SeriesTypeENUM.Transparent:
                    ctl.BorderBrush = SeriesColors.TransBorder;

                    Debug.WriteLine("Transparent");
                    break;
                case SeriesTypeENUM.Neo:
                    ctl.BorderBrush = Brushes.White;
                    Debug.WriteLine("Neo");
                    break;


                default:
                    ctl.BorderBrush = SeriesColors.NULL_Border;
                    Debug.WriteLine("Default");
                    break;
            }

            return seriesType;
        }



        /// <summary>
        /// TextBlock has no BorderBrush, so only Foreground follows the type: Neo gives White text
        /// and any unlisted value gives the NULL foreground.
        /// </summary>
        public static SeriesTypeENUM OnChangeSeriesType(this TextBlock ctl, SeriesTypeENUM seriesType)
        {
            switch (seriesType)
            {
                case SeriesTypeENUM.light:
                    ctl.Foreground = SeriesColors.light_Foreground_dark;

                    break;
                case SeriesTypeENUM.dark:
                    ctl.Foreground = SeriesColors.dark_Foreground_dark;

                    break;
                case SeriesTypeENUM.NULL:
                    ctl.Foreground = SeriesColors.NULL_Foreground;

                    Debug.WriteLine("NULL");
                    break;
                case SeriesTypeENUM.Metro:
                    ctl.Foreground = SeriesColors.Metro_Foreground;

                    Debug.WriteLine("Metro");
                    break;
                case SeriesTypeENUM.Glass:
                    ctl.Foreground = SeriesColors.GLASS_Foreground;

                    Debug.WriteLine("Glass");
                    break;
                case SeriesTypeENUM.Google:
                    ctl.Foreground = SeriesColors.GoogleFontDark;

                    Debug.WriteLine("Google");
                    break;
                case SeriesTypeENUM.Win8:
                    ctl.Foreground = SeriesColors.Win8Foreground;

                    Debug.WriteLine("Win8");
                    break;
                case SeriesTypeENUM.Zune:
                    ctl.Foreground = SeriesColors.ZuneForeground;

                    Debug.WriteLine("Zune");
                    break;
                case SeriesTypeENUM.Transparent:
                    ctl.Foreground = SeriesColors.TransForeground;

                    Debug.WriteLine("Transparent");
                    break;
                case SeriesTypeENUM.Neo:
                    ctl.Foreground = Brushes.White;
                    Debug.WriteLine("Neo");
                    break;


                default:
                    ctl.Foreground = SeriesColors.NULL_Foreground;
                    Debug.WriteLine("Default");
                    break;
            }

            return seriesType;
        }

        #endregion


        /// <summary>
        /// Disposes the known context.
        /// </summary>
        /// <param name="datactx">The datactx.</param>
        public static void DisposeKnownContext(object datactx)
        {
            // Each cast has its own try block with an empty catch, so an exception thrown by one
            // Dispose is swallowed and the later checks still run. The as casts yield null for a
            // null argument or an unrelated type, and then nothing is disposed.
            try
            {
                SeriesBaseContext ctx = datactx as SeriesBaseContext;
                if (ctx != null)
                {
                    ctx.Dispose();
                }
            }
            catch { }

            // This test is not an else branch of the first one. An object that matches more than
            // one of the three types therefore has Dispose called once per matching test.
            try
            {
                MBSv6ContextBase ctx = datactx as MBSv6ContextBase;
                if (ctx != null)
                {
                    ctx.Dispose();
                }
            }
            catch { }

            // This is the last known type. A context of none of the three types is left as it is,
            // and the caller is not told which case applied.
            try
            {
                MBSv6ContentContextBase ctx = datactx as MBSv6ContentContextBase;
                if (ctx != null)
                {
                    ctx.Dispose();
                }
            }
            catch { }
        }
    }
}
