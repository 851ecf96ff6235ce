/*
 * Sets Title to "Welcome" when the template is applied. If the current mandant and user are both
 * set, it builds a SeriesRoutingContext for them and installs it as DataContext. It then switches
 * RoutingType from its Application default to Modul. Description and the three SeriesListContainer
 * properties are dependency properties that this class only stores. Dispose runs the base disposal
 * first and then releases the context, if one was created.
 */
namespace Quarevel.SELLARIO.Series.Equipment
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;

    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Controls.Base;
    using Quarevel.SELLARIO.Series.Controls.List;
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

    public class SeriesRouting : SeriesControlBase
    {
        /// <summary>
        /// Created in OnApplyTemplate, not in the constructor, so it is null until a template has
        /// been applied while a mandant and user were present; Dispose checks for that.
        /// </summary>
        private SeriesRoutingContext ctx;
        
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SeriesRouting));
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(SeriesRouting));
        /// <summary>
        /// Defaults to Application through metadata, but OnApplyTemplate overwrites it with Modul,
        /// so the default is only visible before the template is applied.
        /// </summary>
        public static readonly DependencyProperty RoutingTypeProperty = DependencyProperty.Register("RoutingType", typeof(SeriesRoutingType), typeof(SeriesRouting), new UIPropertyMetadata(SeriesRoutingType.Application));
        public static readonly DependencyProperty AppsListProperty = DependencyProperty.Register("AppsList", typeof(SeriesListContainer), typeof(SeriesRouting));
        public static readonly DependencyProperty ModulsListProperty = DependencyProperty.Register("ModulsList", typeof(SeriesListContainer), typeof(SeriesRouting));
        public static readonly DependencyProperty FormsListProperty = DependencyProperty.Register("FormsList", typeof(SeriesListContainer), typeof(SeriesRouting));

        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        public string Description
        {
            get
            {
                return (string)GetValue(DescriptionProperty);
            }
            set
            {
                SetValue(DescriptionProperty, value);
            }
        }

        public SeriesRoutingType RoutingType
        {
            get
            {
                return (SeriesRoutingType)GetValue(RoutingTypeProperty);
            }
            set
            {
                SetValue(RoutingTypeProperty, value);
            }
        }

        public SeriesListContainer AppsList
        {
            get
            {
                return (SeriesListContainer)GetValue(AppsListProperty);
            }
            set
            {
                SetValue(AppsListProperty, value);
            }
        }

        public SeriesListContainer ModulsList
        {
            get
            {
                return (SeriesListContainer)GetValue(ModulsListProperty);
            }
            set
            {
                SetValue(ModulsListProperty, value);
            }
        }

        public SeriesListContainer FormsList
        {
            get
            {
                return (SeriesListContainer)GetValue(FormsListProperty);
            }
            set
            {
                SetValue(FormsListProperty, value);
            }
        }

        public SeriesRouting()
        {
            // Loaded only triggers the empty InitializeComponents; all real setup happens in
            // OnApplyTemplate.
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SeriesRouting()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRouting), new FrameworkPropertyMetadata(typeof(SeriesRouting)));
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

            // Set on every template application as a local value, so a Title given in XAML before
            // this point is replaced by "Welcome".
            Title = "Welcome";
           
            // Both checks guard the GUID reads on the next line; when either is missing, no
            // context is made and DataContext keeps its previous value.
            if (GlobalSecurityConfiguration.Instance.CurrentMandant != null && GlobalSecurityConfiguration.Instance.CurrentUser != null)
            {
                ctx = new SeriesRoutingContext(GlobalSecurityConfiguration.Instance.CurrentMandant.GUID, GlobalSecurityConfiguration.Instance.CurrentUser.GUID);
                DataContext = ctx;
            }
            
            // Assigned whether or not a context was created, so RoutingType is Modul after any
            // template application.
            RoutingType = SeriesRoutingType.Modul;
        }

        public override void Dispose()
        {
            // The base is disposed before the context; the null check covers controls whose
            // template never ran or that lacked a mandant or user.
            base.Dispose();

            if (ctx != null)
            {
                ctx.Dispose();
            }
        }
    }
}
