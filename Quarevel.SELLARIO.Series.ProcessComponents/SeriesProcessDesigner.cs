using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Controls.Edit;
using Quarevel.SELLARIO.Series.Controls.Elementary;
using Quarevel.SELLARIO.Series.Controls.List;
using Quarevel.SELLARIO.Series.Infrastructure;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    /// <summary>
    /// Control that draws the selected process of the surrounding process context as a pool diagram
    /// in its template panel.
    /// </summary>
    public class SeriesProcessDesigner :
        SeriesControlBase
    {
        #region Init section


        public SeriesProcessDesigner()
        {
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnLoaded;
        }//        public SeriesProcessDesigner()

        static SeriesProcessDesigner()
        {
            RolesPanelProperty = DependencyProperty.Register("RolesPanel", typeof(Panel), typeof(SeriesProcessDesigner), new UIPropertyMetadata(null));


            DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesProcessDesigner), new FrameworkPropertyMetadata(typeof(SeriesProcessDesigner)));
        }//        static SeriesProcessDesigner()

        SeriesProcessContext ctx;


        #endregion Init section

        #region Dependency section


        public static readonly DependencyProperty RolesPanelProperty;

        public Panel RolesPanel
        {
            get { return (Panel)GetValue(RolesPanelProperty); }
            set { SetValue(RolesPanelProperty, value); }
        }//        public Panel RolesPanel

        #endregion Dependency section


        #region Event handlers


        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The context is looked up first from the page layout, then from the master page
            // frame, and only once because it is cached after the first find.
            if (ctx == null)
            {
                ISeriesPageLayout pagelayout = SeriesHelper.TryFindIPageLayout(this);

                if (pagelayout != null)
                {

                    ctx = pagelayout.Context as SeriesProcessContext;
                }//                if (pagelayout!=null)
            }//            if (ctx==null)


            if (ctx == null)
            {
                SeriesMasterPageBase mp = SeriesHelper.GetMasterPage() as SeriesMasterPageBase;

                // mp is null when the master page is not a SeriesMasterPageBase, and no frame is
                // looked up then.
                ISeriesFrame frame = mp != null ? mp.GetFrame() : null;

                if (frame != null)
                {
                    ctx = frame.GetContext() as SeriesProcessContext;
                }
            }//            if (ctx==null)


            if (ctx != null)
            {
                // Loaded fires each time the control enters the visual tree; OnUnLoaded detaches
                // the handler again, so the diagram is rebuilt once per change.
                ctx.PropertyChanged += OnProcessItemChanged;
            }//            if (ctx!=null)

            LoadDiagramm();
        }//        private void OnLoaded(object sender, RoutedEventArgs e)

        private void OnUnLoaded(object sender, RoutedEventArgs e)
        {
            if (ctx != null) ctx.PropertyChanged -= OnProcessItemChanged;
        }//        private void OnUnLoaded(object sender, RoutedEventArgs e)


        private void OnProcessItemChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedProcess")
            {
                LoadDiagramm();
            }
        }//        private void OnProcessItemChanged(object sender, PropertyChangedEventArgs e)

        /// <summary>
        /// Draws nothing when neither lookup found a context or when RolesPanel is null.
        /// </summary>
        private void LoadDiagramm()
        {
            if (RolesPanel != null && ctx != null)
            {
                // With no selected process the old diagram is left in place rather than cleared.
                if (ctx.SelectedProcess != null)
                {
                    RolesPanel.Children.Clear();

                    SeriesPool pool = new SeriesPool(ctx.SelectedProcess);
                    RolesPanel.Children.Add(pool);
                }
            }
        }//        private void LoadDiagramm()

        #endregion Event handlers

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            try
            {
                // The panel comes from the template part "stpContent"; if it is missing or not a
                // Panel, RolesPanel becomes null and no diagram is drawn.
                this.RolesPanel = this.Template.FindName("stpContent", this) as Panel;
            }
            catch
            {

            }
        }//        public override void OnApplyTemplate()
    }//    public class SeriesProcessDesigner
}//namespace Quarevel.SELLARIO.Series.ProcessComponents
