/*
 * A templated frame control that adds three dependency properties, Content, Extensibility and
 * Title, and exits the application when SeriesCommands.Cancel reaches it. The Cancel binding is
 * added on Loaded, not in the constructor. Until the first Loaded, Cancel is not handled by this
 * frame. The static constructor points the default style key at this type, so WPF applies the
 * theme style keyed by SeriesBoxFrame instead of the base control's style.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;
namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesBoxFrame : SeriesControlBase
    {
        #region Dependency Property

        /// <summary>
        /// Content has no default metadata, so it starts as null and has no change callback;
        /// setting it only stores the value for bindings and the template to read.
        /// </summary>
        public static readonly DependencyProperty ContentProperty
            = DependencyProperty.Register("Content", typeof(object), typeof(SeriesBoxFrame));
        /// <summary>
        /// Extensibility works like Content: it is an untyped object that defaults to null and has
        /// no callback.
        /// </summary>
        public static readonly DependencyProperty ExtensibilityProperty
             = DependencyProperty.Register("Extensibility", typeof(object), typeof(SeriesBoxFrame));
        /// <summary>
        /// Title defaults to null, not to an empty string as the Title of SeriesTabControl and
        /// SeriesTabPage does.
        /// </summary>
        public static readonly DependencyProperty TitleProperty
         = DependencyProperty.Register("Title", typeof(string), typeof(SeriesBoxFrame));

        #endregion DependencyProperty

        #region public method
        #endregion public method

        #region public property
        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        public object Extensibility
        {
            get { return GetValue(ExtensibilityProperty); }
            set { SetValue(ExtensibilityProperty, value); }
        }
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        #endregion

        #region ctor
        /// <summary>
        /// The constructor only hooks Loaded, so no command binding exists until the control is
        /// first loaded.
        /// </summary>
        public SeriesBoxFrame()
        {

            Loaded += OnLoaded;

        }

        static SeriesBoxFrame()
            // 오버라이드 함수
        {
            // Without this override the control would keep its base type's default style key and
            // pick up the base style instead of the SeriesBoxFrame style.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesBoxFrame),
              new FrameworkPropertyMetadata(typeof(SeriesBoxFrame)));
        }
        #endregion ctor

        #region event handler
        //이벤트 핸들러
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can fire more than once, for example when the control is removed and added
            // again; RegisterCommands is written to stay idempotent across those calls.
            RegisterCommands();
        }

        private CommandBinding _cancelBinding;

        private void RegisterCommands()
        {
            // Removes only the binding added on a previous Loaded event so that a repeated Loaded
            // event does not add a second Cancel handler; bindings added before load are kept.
            if (_cancelBinding != null)
                CommandBindings.Remove(_cancelBinding);
            // The binding has no CanExecute handler; WPF then treats the command as executable
            // because an Executed handler is attached.
            CommandBinding cb = new CommandBinding(SeriesCommands.Cancel);
            cb.Executed += OnCancel;
            this.CommandBindings.Add(cb);
            // The binding is kept so the next Loaded can remove this exact instance.
            _cancelBinding = cb;
        }

        #endregion event handler

        #region protected method
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        private void OnCancel(object sender, ExecutedRoutedEventArgs e)
        {
            // Shutdown ends the whole application, not just this frame. Any Cancel execution that
            // routes to this frame, from a descendant or from the frame itself, has that effect.
            Application.Current.Shutdown();
        }
        #endregion protected method
    }
}
