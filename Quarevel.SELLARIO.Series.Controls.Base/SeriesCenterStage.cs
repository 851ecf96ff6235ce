/*
 * Hosts the center area of the master page: a control whose template supplies a Rectangle named
 * "rect" that fades in when the control loads and fades out on exit. OnApplyTemplate finds that
 * rectangle and wires its left and right mouse-up to the exit path. The constructor wires Escape
 * on key-up to the same path, and the public Exit method reaches it too. DoExit disposes the
 * master page's Action, Center and Info controls one at a time, clears each slot, and then fades
 * the rectangle out. OnLoaded and DoExit dereference BackgroundRectangle, so both need the
 * template to have been applied first.
 */
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Quarevel.SELLARIO.Series.Controls.Base
{
    /// <summary>
    /// Center stage.
    /// </summary>
    public class SeriesCenterStage : SeriesControlBase
    {
        /// <summary>
        /// Background image slide in in center of app. Contains a image by animating. It should implicitley loaded by ISeriesStartup.
        /// </summary>
        public static readonly DependencyProperty BackgroundRectangleProperty =
            DependencyProperty.Register("BackgroundRectangle", typeof(Rectangle), typeof(SeriesCenterStage), new UIPropertyMetadata(null));                     

        /// <summary>
        /// Main background brush
        /// </summary>
        public static readonly DependencyProperty DifuseBackgroundBrushProperty =
            DependencyProperty.Register("DifuseBackgroundBrush", typeof(Brush), typeof(SeriesCenterStage));      

        /// <summary>
        /// Content object
        /// </summary>
        public static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(SeriesCenterStage), new UIPropertyMetadata(null));

        /// <summary>
        /// Background image slide in in center of app. Contains a image by animating. It should implicitley loaded by ISeriesStartup.
        /// </summary>
        public Rectangle BackgroundRectangle
        {
            get { return (Rectangle)GetValue(SeriesCenterStage.BackgroundRectangleProperty); }
            set { SetValue(SeriesCenterStage.BackgroundRectangleProperty, value); }
        }


        /// <summary>
        /// Main background brush
        /// </summary>
        public Brush DifuseBackgroundBrush
        {
            get { return (Brush)GetValue(SeriesCenterStage.DifuseBackgroundBrushProperty); }
            set { SetValue(SeriesCenterStage.DifuseBackgroundBrushProperty, value); }
        }


        /// <summary>
        /// Main content data object. Should be the master pagespi instance. But it could be any other object.
        /// </summary>
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        public SeriesCenterStage()
        {
            // This is a local value, and WPF gives it precedence over any style setter for
            // DifuseBackgroundBrush.
            DifuseBackgroundBrush = SeriesColors.GlobalBackground;
            this.Loaded += new RoutedEventHandler(OnLoaded);
            // KeyUp is a routed event that bubbles from the focused element, so Escape exits only
            // while focus is on this control or inside it.
            this.KeyUp += new KeyEventHandler(OnKeyboardKeyPressed);
        }

        /// <summary>
        /// Points the default style key at this type, so the theme style for SeriesCenterStage is
        /// used instead of the SeriesControlBase style; that style's template must supply the
        /// "rect" part.
        /// </summary>
        static SeriesCenterStage()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesCenterStage), new FrameworkPropertyMetadata(typeof(SeriesCenterStage)));
        }    
        #endregion       

        #region OnLoaded
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Opacity starts at 0, so the helper fades the rectangle from 0 up to 0.9 over 1200
            // milliseconds.
            BackgroundRectangle.Opacity = 0;
            SELLARIOThisHelper.DoOpacityAnimationByMilliseconds(BackgroundRectangle, 0.9, 1200, 0);
        }
        #endregion     

        #region OnKeyboardKeyPressed
        private void OnKeyboardKeyPressed(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {                
                DoExit();
            }
        }
        #endregion  

        #region OnRightExit
        /// <summary>
        /// Releasing either mouse button on the background rectangle exits; OnApplyTemplate
        /// attaches both this handler and OnLeftExit.
        /// </summary>
        private void OnRightExit(object sender, MouseButtonEventArgs e)
        {
            DoExit();
        }
        #endregion  

        #region OnLeftExit
        private void OnLeftExit(object sender, MouseButtonEventArgs e)
        {
            DoExit();
        }
        #endregion

        #region Exit Application
        /// <summary>
        /// Exit the program programmatically.
        /// </summary>
        public void Exit()
        {
            // Exit is the public entry into the same path that Escape and the mouse handlers use.
            DoExit();
        }
        #endregion

        #region DoExit
        private void DoExit()
        {
            // The master page is cast with as. If it does not implement ISeriesMasterPage, the
            // whole exit does nothing, including the fade-out.
            SeriesApplication ss = SeriesHelper.GetApplication();
            ISeriesMasterPage master = ss.GetMasterPage() as ISeriesMasterPage;

            if (master != null)
            {
                // Each of the three slots has its own try/finally. An exception while disposing
                // one control is swallowed, that slot is still set to null, and the next slot is
                // still handled.
                try
                {
                    // Only content deriving from SeriesControlBase is disposed; any other object
                    // in the slot is only cleared by the finally.
                    SeriesControlBase ctl = master.Action as SeriesControlBase;

                    if (ctl != null)
                    {
                        ctl.Dispose();
                    }                     
                }
                catch (System.Exception e)
                {                    
                }
                finally
                {
                    master.Action = null;
                }

                try
                {
                    SeriesControlBase ctl2 = master.Center as SeriesControlBase;

                    if (ctl2 != null)
                    {
                        ctl2.Dispose();
                    }  
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    master.Center = null;
                }

                try
                {
                    SeriesControlBase ctl3 = master.Info as SeriesControlBase;

                    if (ctl3 != null)
                    {
                        ctl3.Dispose();
                    } 
                }
                catch (System.Exception e)
                {
                }
                finally
                {
                    master.Info = null;
                }

                // Opacity is first set to 0.9, so the fade runs from 0.9 down to 0 over 600
                // milliseconds, the reverse of the load fade-in.
                BackgroundRectangle.Opacity = 0.9;
                SELLARIOThisHelper.DoOpacityAnimationByMilliseconds(BackgroundRectangle, 0, 600, 0);
            }
        }
        #endregion

        #region OnApplyTemplate
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain a Rectangle named "rect". The handler wiring below,
            // OnLoaded and DoExit all dereference the result of this lookup.
            BackgroundRectangle = Template.FindName("rect", this) as Rectangle;

            BackgroundRectangle.MouseRightButtonUp += new MouseButtonEventHandler(OnRightExit);
            BackgroundRectangle.MouseLeftButtonUp += new MouseButtonEventHandler(OnLeftExit);
        }
        #endregion

    }
}
