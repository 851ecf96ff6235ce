/*
 * Builds a data context for the current mandant and user, has it load its test moduls and sets it
 * as the DataContext the template binds to, but only when the global security configuration has
 * both a mandant and a user. After the template is applied, the element named _wrappingList in the
 * template is exposed through the List dependency property so other code can reach it. The Loaded
 * hook runs an initializer that does nothing.
 */
namespace Quarevel.SELLARIO.Series.Equipment
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.Series.Controls.List;
    using Quarevel.SELLARIO.Series.Controls.Elementary;
    using Quarevel.SELLARIO.Series.BusinessComponents;

    using Quarevel.SELLARIO.v6.AppHost.Services;
    using Quarevel.SELLARIO.v6.Security.Services;
    using Quarevel.SELLARIO.v6.Organizer.Services;
    using Quarevel.SELLARIO.v6.Process.Services;
    using Quarevel.SELLARIO.v6.Content.Services;
    using Quarevel.SELLARIO.v6.Extensible.Services;
    using Quarevel.SELLARIO.v6.Search.Services;

    using Quarevel.SELLARIO.Series;
    using Quarevel.SELLARIO.Series.OrganizerComponents;
    using Quarevel.SELLARIO.Series.ProcessComponents;

    public class SeriesBreadCrumpPath : SeriesControlBase
    {
        /// <summary>
        /// Stays null when no mandant or user was set at construction; DataContext is then not set
        /// locally and keeps whatever value it inherits.
        /// </summary>
        private SeriesBreadCrumpPathContext ctx;

        public static readonly DependencyProperty ListProperty = DependencyProperty.Register("List", typeof(SeriesWrappingList), typeof(SeriesBreadCrumpPath));
       
        public SeriesWrappingList List
        {
            get
            {
                return (SeriesWrappingList)GetValue(ListProperty);
            }
            set
            {
                SetValue(ListProperty, value);
            }
        }

        public SeriesBreadCrumpPath()
        {
            // Both null checks are needed because the next line reads GUID from each; if either is
            // missing, the context is skipped rather than throwing.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant != null && GlobalSecurityConfiguration.Instance.CurrentUser != null)
            {
                ctx = new SeriesBreadCrumpPathContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                ctx.LoadTestModuls();
                DataContext = ctx;
            }
            
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesBreadCrumpPath()
        {
            // Makes WPF look up the default style keyed by this type, and that style supplies the
            // template OnApplyTemplate searches.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBreadCrumpPath), new FrameworkPropertyMetadata(typeof(SeriesBreadCrumpPath)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeComponents();
        }

        public void InitializeComponents()
        {
        }

       
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();


            // The as cast gives null when the template has no element with that name or the
            // element is not a SeriesWrappingList.
            List = this.Template.FindName("_wrappingList", this) as SeriesWrappingList;
        }
    }
}
