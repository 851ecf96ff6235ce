/*
 * Keeps one process-wide set of theme brushes and a border thickness in static properties, and
 * defines the palettes those values are picked from. SetTheme maps a SeriesTypeENUM value to one
 * palette and passes ten of its values to SetColors, which writes them into the Global* properties
 * that other code reads. Palette getters build a new brush on every read, either by parsing a hex
 * string through the shared brushConverter and colorConverter or by constructing a gradient
 * directly. Values that SetTheme does not list leave every Global* property as it was.
 * GetGlassRectangle separately builds a gradient-filled Rectangle from inline XAML markup.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Every member is static, so the theme is one shared state for the whole process, with no
    /// locking around reads and writes.
    /// </summary>
    public static class SeriesColors
    {
       /// <summary>
       /// Must stay above _OptionsBrush: static field initializers run in textual order, so if this
       /// moved below that field, _OptionsBrush would be initialized from a still-null value.
       /// </summary>
       static SolidColorBrush _TransBrush = Brushes.Transparent;
        #region Brushes
        /// <summary>
        /// The Global* properties are bare pass-throughs to the backing fields further down. A
        /// setter raises no change notification and does no null check, so code that copied a brush
        /// before a later SetTheme call keeps the old brush until it reads the property again.
        /// </summary>
        public static Brush GlobalBackground
        {
            get { return _GlobalBackground; }
            set { _GlobalBackground = value; }
        }
        public static Brush GlobalForeground
        {
            get { return _GlobalForeground; }
            set { _GlobalForeground = value; }
        }
        /// <summary>
        /// Filled from the last SetColors argument; for example, the light theme sets #dddddd here,
        /// and the dark theme sets #333, the same color as its background.
        /// </summary>
        public static Brush GlobalForegroundInvert{
                  get { return _GlobalForegroundInvert; }
            set { _GlobalForegroundInvert = value; }
        }
        public static Brush GlobalTitle
        {
            get { return _GlobalTitle; }
            set { _GlobalTitle = value; }
        }
        public static Brush GlobalBorder
        {
            get { return _GlobalBorder; }
            set { _GlobalBorder = value; }
        }
        public static Brush GlobalPanelBackground
        {
            get { return _GlobalPanelBackground; }
            set { _GlobalPanelBackground = value; }
        }
        public static Brush GlobalAccent
        {
            get { return _GlobalAccent; }
            set { _GlobalAccent = value; }
        }
        public static Brush GlobalChrome
        {
            get { return _GlobalChrome; }
            set { _GlobalChrome = value; }
        }

        /// <summary>
        /// Thickness is a struct, so getting or setting this copies the value; changing a copied
        /// Thickness does not alter the stored one.
        /// </summary>
        public static Thickness GlobalThickness
        {
            get { return _GlobalThickness; }
            set { _GlobalThickness = value; }
        }
        public static Brush GlobalSelectionBrush
        {
            get
            {
                return _SelectionBrush;
            }

            set
            {
                _SelectionBrush = value;
            }
        }

        /// <summary>
        /// Starts as the transparent brush and is written only by the Metro branch of SetTheme, not
        /// by SetColors, so it keeps whatever value it last had when another theme is chosen.
        /// </summary>
        public static Brush GlobalOptionsBrush
        {
            get
            {
                return _OptionsBrush;
            }

            set
            {
                _OptionsBrush = value;
            }
        }
        #endregion

        #region Theme - overwrite for project settigs
        /// <summary>
        /// Until SetTheme or SetColors runs, every brush field reads as Brushes.White and the
        /// thickness is zero on all four sides.
        /// </summary>
        static Brush _GlobalBackground = Brushes.White;
        static Brush _GlobalForeground = Brushes.White;
        static Brush _GlobalForegroundInvert = Brushes.White;
        static Brush _GlobalTitle = Brushes.White;
        static Brush _GlobalBorder = Brushes.White;
        static Brush _GlobalPanelBackground = Brushes.White;
        static Brush _GlobalAccent = Brushes.White;

        static Brush _GlobalChrome = Brushes.White;
        static Thickness _GlobalThickness = new Thickness(0);
        static Brush _SelectionBrush = Brushes.White;

        /// <summary>
        /// Relies on _TransBrush being initialized first, as described at its declaration.
        /// </summary>
        static Brush _OptionsBrush = _TransBrush;


        #region Theme Reader

        /// <summary>
        /// Each case passes ten values positionally to SetColors. The seventh argument is the
        /// border thickness, given as left, top, right, bottom. (0,0,0,1) draws only a bottom edge,
        /// and (1) draws all four edges. A value with no case falls through the switch, and nothing
        /// changes.
        /// </summary>
        public static void SetTheme(SeriesTypeENUM SeriesType)
        {

            switch (SeriesType)
            {
                #region Theme light
                case SeriesTypeENUM.light:

                    // Traced through SetColors: Background #fff, Foreground #333333, Border
                    // #bbbbbb, Panel #cecece, Accent #333333, Chrome #cecece, bottom-only
                    // thickness, Title and Selection #cecece, ForegroundInvert #dddddd. Each
                    // palette read makes its own brush, so Panel, Chrome, Title and Selection are
                    // four separate objects of the same color.
                    SetColors(light_Background, light_Foreground_dark, light_Border_Line, light_Chrome, light_Accent, light_Chrome, new Thickness(0d, 0d, 0d, 1d), light_Chrome, light_Chrome, light_Foreground_light);

                    break;

                #endregion

                #region Theme dark

                case SeriesTypeENUM.dark:

                    SetColors(dark_Background, dark_Foreground_dark, dark_Border_Line, dark_Chrome, dark_Accent, dark_Chrome, new Thickness(0d, 0d, 0d, 1d), dark_Chrome, dark_Chrome, dark_Foreground_light);

                    break;
                #endregion

                #region Theme Zune

                case SeriesTypeENUM.Zune:

                    // The ZuneAccent gradient fills Panel, Accent and Chrome. ForegroundInvert
                    // takes the background color, #333333.
                    SetColors(ZuneBackground, ZuneForeground, ZuneBorder, ZuneAccent, ZuneAccent, ZuneAccent, new Thickness(1d), ZuneForeground, ZuneForeground, ZuneBackground);

                    break;
                #endregion

                #region Theme Metro

                case SeriesTypeENUM.Metro:

                    // Panel, Accent and Chrome get the dark, deep and normal gray gradients, drawn
                    // over the shared black background with white text and border.
                    SetColors(Metro_Background, Metro_Foreground, Metro_Border, Metro_Dark, Metro_Deep, Metro_Normal, new Thickness(0d, 0d, 0d, 1d), Metro_Foreground, Metro_Foreground, Metro_Background);



                    // Set after SetColors because SetColors never touches the options brush; this
                    // theme is the only one that assigns it.
                    GlobalOptionsBrush = Metro_Navy;
                    break;

                #endregion

                #region Theme Windows8

                case SeriesTypeENUM.Windows8:

                    // Background is the green solid brush. The border and text use the shared
                    // white brush, and ForegroundInvert uses #565656.
                    SetColors(Win8Green, Win8Foreground, Win8Border, Win8Anthrazit, Win8Blue, Win8Orange, new Thickness(1d), Win8Foreground, Win8Foreground, Win8Gray);

                    break;
                #endregion

                #region Theme Slate

                case SeriesTypeENUM.Slate:

                    // Panel gets the violet gradient, Accent green and Chrome blue, over a white
                    // background with #878787 text and border.
                    SetColors(SlateBackground, SlateForeground, SlateBorder, SlateViolett, SlateGreen, SlateBlue, new Thickness(1d), SlateForeground, SlateForeground, SlateBackground);

                    break;
                #endregion

                #region Theme Transparent

                case SeriesTypeENUM.Transparent:

                    // Background, Panel, Accent and Chrome all take TransBackground, which has an
                    // alpha of 45. The other five brush slots are opaque #fff.
                    SetColors(TransBackground, TransForeground, TransBorder, TransBackground, TransBackground, TransBackground, new Thickness(0d, 0d, 0d, 1d), TransForeground, TransForeground, TransForeground);

                    break;
                #endregion

                #region Theme Glass

                case SeriesTypeENUM.Glass:

                    // Background, Panel and Chrome get the 65-alpha white from GLASS_Background.
                    // Text, title, selection and inverted text are #fff, and the border is
                    // #cccccc.
                    SetColors(GLASS_Background, GLASS_Foreground, GLASS_Border, GLASS_Background, GLASS_Accent, GLASS_Background, new Thickness(1d), GLASS_Foreground, GLASS_Foreground, GLASS_Foreground);

                    break;
                #endregion

                #region Theme Google

                case SeriesTypeENUM.Google:

                    // Unlike most themes, Title uses the dark font (#222222) while Selection and
                    // ForegroundInvert use the light font (#fff).
                    SetColors(GoogleBackground, GoogleFontDark, GoogleBorder, GoogleBackgroundDark, GoogleRed, GoogleBlue, new Thickness(1d), GoogleFontDark, GoogleFontLight, GoogleFontLight);

                    break;
                #endregion

                #region Theme Neo

                case SeriesTypeENUM.Neo:

                    // Thickness (1,0,0,1) draws only the left and bottom edges. Title is the
                    // orange brush through NeoTitle, Selection is orange too, and ForegroundInvert
                    // is white.
                    SetColors(NeoBackground, NeoForeground, NeoBorder, NeoPanel, NeoSilver, NeoChrome, new Thickness(1d, 0d, 0d, 1d), NeoTitle, NeoOrange, NeoForegroundWhite);

                    break;
                #endregion

            }

        }
        /// <summary>
        /// Writes ten of the eleven Global* properties in one step, leaving GlobalOptionsBrush
        /// unchanged. The EditTitles parameter lands in GlobalTitle. Null arguments are stored as
        /// given, since no argument is checked. Calling this directly lets a caller set a custom
        /// palette without a SeriesTypeENUM value.
        /// </summary>
        public static void SetColors(Brush Background, Brush Foreground, Brush Border, Brush Panel, Brush Accent, Brush Chrome, Thickness thickness, Brush EditTitles, Brush SelectionBrush, Brush ForegroundInvert)
        {
            GlobalBackground = Background;
            GlobalForeground = Foreground;
            GlobalBorder = Border;
            GlobalPanelBackground = Panel;
            GlobalAccent = Accent;
            GlobalChrome = Chrome;
            GlobalThickness = thickness;
            GlobalTitle = EditTitles;
            GlobalSelectionBrush = SelectionBrush;
            GlobalForegroundInvert = ForegroundInvert;
        }

        #endregion
        #endregion

        #region light
        /// <summary>
        /// Each hex getter parses its string on every read and returns a new SolidColorBrush.
        /// "#fff" is the three-digit shorthand the converter expands to #ffffff. The cast is needed
        /// because ConvertFrom returns object.
        /// </summary>
        public static Brush light_Background { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush light_Foreground_dark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#333333"); } }
        public static Brush light_Accent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#333333"); } }
        public static Brush light_Foreground_light { get { return (SolidColorBrush)brushConverter.ConvertFrom("#dddddd"); } }
        public static Brush light_Border_Line { get { return (SolidColorBrush)brushConverter.ConvertFrom("#bbbbbb"); } }
        public static Brush light_Chrome { get { return (SolidColorBrush)brushConverter.ConvertFrom("#cecece"); } }
        #endregion

        #region dark
        /// <summary>
        /// Foreground_light repeats the background (#333), so text drawn in GlobalForegroundInvert
        /// matches the dark background.
        /// </summary>
        public static Brush dark_Background { get { return (SolidColorBrush)brushConverter.ConvertFrom("#333"); } }
        public static Brush dark_Foreground_dark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush dark_Accent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#777"); } }
        public static Brush dark_Foreground_light { get { return (SolidColorBrush)brushConverter.ConvertFrom("#333"); } }
        public static Brush dark_Border_Line { get { return (SolidColorBrush)brushConverter.ConvertFrom("#555"); } }
        public static Brush dark_Chrome { get { return (SolidColorBrush)brushConverter.ConvertFrom("#444"); } }
        #endregion

        #region  Trans
        public static Brush NULL_Accent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#999999"); } }
        public static Brush NULL_Border { get { return (SolidColorBrush)brushConverter.ConvertFrom("#cccccc"); } }
        public static Brush NULL_Foreground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush NULL_Background
        {
            get
            {

                return (SolidColorBrush)brushConverter.ConvertFrom("#666");
            }
        }

        public static Brush TransAccent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#999999"); } }
        public static Brush TransBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush TransForeground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        /// <summary>
        /// Built from ARGB bytes instead of a string: an alpha of 45 out of 255 gives about 18%
        /// opacity over a #212121 gray.
        /// </summary>
        public static Brush TransBackground
        {
            get
            {
                return new SolidColorBrush(Color.FromArgb(45, 33, 33, 33));
            }
        }
        #endregion

        #region Slate

        public static Brush SlateBackground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush SlateBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#E9E9EB"); } }
        public static Brush SlateForeground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#878787"); } }
        public static Brush SlateGreen { get { return (SolidColorBrush)brushConverter.ConvertFrom("#91C53D"); } }
        public static Brush SlateBlue { get { return (SolidColorBrush)brushConverter.ConvertFrom("#249FD8"); } }
        /// <summary>
        /// colorConverter returns a boxed Color, which the cast unboxes, because this
        /// LinearGradientBrush constructor takes two Colors and an angle in degrees. Here the angle
        /// is 45, a diagonal blend from #7E1E64 to #82327D.
        /// </summary>
        public static Brush SlateViolett
        {
            get
            {
                return new LinearGradientBrush((Color)colorConverter.ConvertFrom("#7E1E64"), (Color)colorConverter.ConvertFrom("#82327D"), 45d);
            }
        }
        public static Brush SlateOrange { get { return (SolidColorBrush)brushConverter.ConvertFrom("#EB7A2A"); } }
        #endregion

        #region Bing
        public static Brush BingDark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#919BA5"); } }
        public static Brush BingAccent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#9BAFB9"); } }
        public static Brush BingBackground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#AFBEC8"); } }

        public static Brush BingBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#D7DADF"); } }
        public static Brush BingSelected { get { return (SolidColorBrush)brushConverter.ConvertFrom("#D2D7DC"); } }
        public static Brush BingForeground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#E6E9ED"); } }
        #endregion
        #region Zune Colors

        public static Brush ZuneDark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#161616"); } }
        /// <summary>
        /// The same color-pair-plus-angle constructor as SlateViolett, with a 270-degree angle and
        /// two nearly equal grays. A new gradient is built on every read.
        /// </summary>
        public static Brush ZuneAccent
        {
            get
            {
                return new LinearGradientBrush((Color)colorConverter.ConvertFrom("#272727"), (Color)colorConverter.ConvertFrom("#2c2c2c"), 270d);
            }
        }
        public static Brush ZuneBackground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#333333"); } }
        public static Brush ZuneBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#969696"); } }
        public static Brush ZuneSelected { get { return (SolidColorBrush)brushConverter.ConvertFrom("#515151"); } }
        public static Brush ZuneForeground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#969696"); } }

        #endregion

        #region Metro

        #region preset Colors

        /// <summary>
        /// StartPoint (0,1) is the bottom edge and EndPoint (0,0) the top, so the first color is
        /// drawn at the bottom. Here that is #163B5F, blending up to #477AAB. Every Metro_ gradient
        /// below uses the same two points.
        /// </summary>
        public static LinearGradientBrush Metro_Navy
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#163B5F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#477AAB");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Royal
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#2F567C");
                Color darkColor = (Color)colorConverter.ConvertFrom("#6494C3");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Minze
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#34628E");
                Color darkColor = (Color)colorConverter.ConvertFrom("#6AA4DB");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkViolett
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#552371");
                Color darkColor = (Color)colorConverter.ConvertFrom("#842388");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Violett
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#552371");
                Color darkColor = (Color)colorConverter.ConvertFrom("#842388");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkRose
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#91235F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#D75FAF");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Rose
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#91235F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#D75FAF");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkRed
        {
            get
            {

                Color normalColor = (Color)colorConverter.ConvertFrom("#4B0000");
                Color darkColor = (Color)colorConverter.ConvertFrom("#B90000");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Red
        {
            get
            {

                Color normalColor = (Color)colorConverter.ConvertFrom("#91141E");
                Color darkColor = (Color)colorConverter.ConvertFrom("#C82D3C");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkOrange
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#FCD820");
                Color darkColor = (Color)colorConverter.ConvertFrom("#F5AA2D");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Orange
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#FCD820");
                Color darkColor = (Color)colorConverter.ConvertFrom("#F5AA2D");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkYellow
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#FFEB59");
                Color darkColor = (Color)colorConverter.ConvertFrom("#FFE123");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Yellow
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#FFF951");
                Color darkColor = (Color)colorConverter.ConvertFrom("#FFF71C");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_DarkGreen
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#10550F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#106D0F");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Green
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#10840F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#10B20F");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_LightGreen
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#19730F");
                Color darkColor = (Color)colorConverter.ConvertFrom("#4BC332");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Black
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#000000");
                Color darkColor = (Color)colorConverter.ConvertFrom("#111111");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_White
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#eeeeee");
                Color darkColor = (Color)colorConverter.ConvertFrom("#FFFFFF");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }

        /// <summary>
        /// Metro_Deep, Metro_Dark and Metro_Normal are the Accent, Panel and Chrome gradients of
        /// the Metro theme. Each blends between two grays one step apart, such as #444444 to
        /// #555555.
        /// </summary>
        public static LinearGradientBrush Metro_Deep
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#111111");
                Color darkColor = (Color)colorConverter.ConvertFrom("#222222");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Dark
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#444444");
                Color darkColor = (Color)colorConverter.ConvertFrom("#555555");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Normal
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#666666");
                Color darkColor = (Color)colorConverter.ConvertFrom("#777777");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Light
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#999999");
                Color darkColor = (Color)colorConverter.ConvertFrom("#aaaaaa");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }
        public static LinearGradientBrush Metro_Slight
        {
            get
            {
                Color normalColor = (Color)colorConverter.ConvertFrom("#bbbbbb");
                Color darkColor = (Color)colorConverter.ConvertFrom("#cccccc");
                return new LinearGradientBrush(normalColor, darkColor, new Point(0, 1), new Point(0, 0));
            }
        }

        #endregion


        #region Theme settings

        /// <summary>
        /// Unlike the hex getters, these return the shared predefined Brushes instances rather than
        /// new objects. Those instances are frozen, so they cannot be modified.
        /// </summary>
        public static Brush Metro_Foreground { get { return Brushes.White; } }
        public static Brush Metro_Border { get { return Brushes.White; } }
        public static Brush Metro_Background { get { return Brushes.Black; } }
        #endregion
        #endregion


        #region Win8 Colors
        public static Brush Win8Red { get { return (SolidColorBrush)brushConverter.ConvertFrom("#D32538"); } }
        public static Brush Win8Orange { get { return (SolidColorBrush)brushConverter.ConvertFrom("#F37737"); } }
        public static Brush Win8Yellow { get { return (SolidColorBrush)brushConverter.ConvertFrom("#FCD004"); } }
        public static Brush Win8DarkGreen { get { return (SolidColorBrush)brushConverter.ConvertFrom("#0F6E37"); } }
        public static Brush Win8Green { get { return (SolidColorBrush)brushConverter.ConvertFrom("#53B147"); } }
        public static Brush Win8Blue { get { return (SolidColorBrush)brushConverter.ConvertFrom("#0EAADC"); } }
        public static Brush Win8Anthrazit { get { return (SolidColorBrush)brushConverter.ConvertFrom("#404041"); } }
        public static Brush Win8Gray { get { return (SolidColorBrush)brushConverter.ConvertFrom("#565656"); } }






        #region Theme settings
        public static Brush Win8Foreground { get { return Brushes.White; } }
        public static Brush Win8ForegroundInverted { get { return Brushes.Black; } }
        /// <summary>
        /// Delegates to Win8Green, so each read still builds a fresh green brush.
        /// </summary>
        public static Brush Win8Background { get { return Win8Green; } }
        public static Brush Win8Border { get { return Brushes.White; } }
        #endregion

        #endregion

        #region GLASS Color
        public static Brush GLASS_Accent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#999999"); } }
        public static Brush GLASS_Border { get { return (SolidColorBrush)brushConverter.ConvertFrom("#cccccc"); } }
        public static Brush GLASS_Foreground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush GLASS_Background
        {
            get
            {



                // ARGB bytes again: an alpha of 65 out of 255 gives white at about 25% opacity,
                // letting whatever lies behind it show through.
                return new SolidColorBrush(Color.FromArgb(65, 255, 255, 255));
            }
        }
        #endregion

        #region Google
        public static Brush GoogleDark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#2D2D2D"); } }
        public static Brush GoogleAnthrazit { get { return (SolidColorBrush)brushConverter.ConvertFrom("#2D2D2D"); } }
        public static Brush GoogleDarkGray { get { return (SolidColorBrush)brushConverter.ConvertFrom("#C2C2C2"); } }
        public static Brush GoogleSilver { get { return (SolidColorBrush)brushConverter.ConvertFrom("#F5F5F5"); } }

        public static Brush GoogleFontDark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#222222"); } }
        public static Brush GoogleFontLight { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush GoogleBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#878787"); } }
        public static Brush GoogleBorderLight { get { return (SolidColorBrush)brushConverter.ConvertFrom("#E5E5E5"); } }
        public static Brush GoogleBackground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#F5F5F5"); } }
        public static Brush GoogleBackgroundDark { get { return (SolidColorBrush)brushConverter.ConvertFrom("#eaeaea"); } }
        public static Brush GoogleRed { get { return (SolidColorBrush)brushConverter.ConvertFrom("#D14836"); } }
        public static Brush GoogleBlue { get { return (SolidColorBrush)brushConverter.ConvertFrom("#4D90FE"); } }

        #endregion

        #region Neo
        /// <summary>
        /// Solid Neo brushes parsed like the other hex getters. NeoTitle below delegates to
        /// NeoOrange, so it also returns a new #EB7A2A brush on each read.
        /// </summary>
        public static Brush NeoBackground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush NeoBorder { get { return (SolidColorBrush)brushConverter.ConvertFrom("#C9C9CB"); } }
        public static Brush NeoForeground { get { return (SolidColorBrush)brushConverter.ConvertFrom("#878787"); } }
        public static Brush NeoForegroundWhite { get { return (SolidColorBrush)brushConverter.ConvertFrom("#fff"); } }
        public static Brush NeoGreen { get { return (SolidColorBrush)brushConverter.ConvertFrom("#91C53D"); } }
        public static Brush NeoBlue { get { return (SolidColorBrush)brushConverter.ConvertFrom("#249FD8"); } }
        public static Brush NeoDarkBlue { get { return (SolidColorBrush)brushConverter.ConvertFrom("#19377D"); } }
        public static Brush NeoViolett
        {
            get
            {
                // The same 45-degree violet gradient as SlateViolett, built as its own instance on
                // every read.
                return new LinearGradientBrush((Color)colorConverter.ConvertFrom("#7E1E64"), (Color)colorConverter.ConvertFrom("#82327D"), 45d);
            }
        }
        public static Brush NeoOrange { get { return (SolidColorBrush)brushConverter.ConvertFrom("#EB7A2A"); } }




        public static Brush NeoPanel { get { return (SolidColorBrush)brushConverter.ConvertFrom("#666"); } }
        public static Brush NeoAccent { get { return (SolidColorBrush)brushConverter.ConvertFrom("#999999"); } }
        public static Brush NeoChrome { get { return (SolidColorBrush)brushConverter.ConvertFrom("#bbb"); } }
        public static Brush NeoSilver { get { return (SolidColorBrush)brushConverter.ConvertFrom("#eee"); } }
        public static Brush NeoTitle { get { return NeoOrange; } }
        #endregion

        /// <summary>
        /// Declared after the theme fields, so it is assigned later in static initialization. An
        /// initializer placed above this line must not read a hex palette property, or it would
        /// call ConvertFrom on a null converter. Being a public mutable field, it can also be
        /// replaced from outside.
        /// </summary>
        public static BrushConverter brushConverter = new BrushConverter();

        /// <summary>
        /// Used only where a Color, not a Brush, is needed, namely for building LinearGradientBrush
        /// instances.
        /// </summary>
        public static ColorConverter colorConverter = new ColorConverter();

        #region helpers, no need to edit

        /// <summary>
        /// Parses inline markup at run time into a fresh Rectangle on each call. The fill is a
        /// diagonal gradient from the top-left (0,0) to the bottom-right (1,1): transparent from 0
        /// to 0.1, white at 0.5, and transparent again from 0.9 to 1.
        /// </summary>
        public static Rectangle GetGlassRectangle()
        {
            // The Opacity of the brush is bound two-way to the Value of an element named slider1.
            // That name is looked up only after the rectangle is placed where such an element can
            // be found.
            string xaml = "<Rectangle xmlns='http://schemas.microsoft.com/winfx/2006/xaml/presentation' xmlns:x='http://schemas.microsoft.com/winfx/2006/xaml' x:Key='rectangle' ><Rectangle.Fill><LinearGradientBrush StartPoint='0,0' EndPoint='1,1' Opacity='{Binding Path=Value, ElementName=slider1, Mode=TwoWay}'><GradientStop Color='Transparent' Offset='0.0' /><GradientStop Color='Transparent' Offset='0.1' /><GradientStop Color='White' Offset='0.5' /><GradientStop Color='Transparent' Offset='0.9' /><GradientStop Color='Transparent' Offset='1' /></LinearGradientBrush></Rectangle.Fill></Rectangle>";
            // The default xmlns in the markup maps to the WPF presentation types, so the root
            // parses as a Rectangle. The "as" cast would yield null only if the root element were
            // changed to another type.
            return System.Windows.Markup.XamlReader.Parse(xaml) as Rectangle;
        }
        #endregion
    }
}
