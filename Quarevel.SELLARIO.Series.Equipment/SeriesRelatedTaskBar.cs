namespace Quarevel.SELLARIO.Series.Equipment
{
    using System;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Quarevel.SELLARIO.Series.Infrastructure;
    using Quarevel.SELLARIO.Series.Controls.Base;

    using Quarevel.SELLARIO.v6.AppHost.Services;

    /// <summary>
    /// Task bar of one related list. Its commands go out as related-item workers named after the
    /// list, e.g. "NewRelated_Documents", which the list's context picks up by its own title;
    /// Download is the button click "DownloadRelated" with the list's name as Key.
    /// The visibility flags are read on Loaded and in OnApplyTemplate, so set them before.
    /// </summary>
    public class SeriesRelatedTaskBar : SeriesControlBase
    {
        public static readonly DependencyProperty DownloadButtonVisibilityProperty = DependencyProperty.Register("DownloadButtonVisibility", typeof(Visibility), typeof(SeriesRelatedTaskBar), new UIPropertyMetadata(Visibility.Visible));

        private readonly string _ListName;
        private readonly MBSv6Form _Form;
        private ObservableCollection<UIElement> _ToAddControls = new ObservableCollection<UIElement>();

        public SeriesRelatedTaskBar(string listName)
        {
            _ListName = listName;
            IsNewVisible = true;
            IsDeleteVisible = true;
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        /// <summary>
        /// For the list of a related form; the form travels with every worker.
        /// </summary>
        public SeriesRelatedTaskBar(MBSv6Form form)
            : this(form.Title)
        {
            _Form = form;
        }

        static SeriesRelatedTaskBar()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesRelatedTaskBar), new FrameworkPropertyMetadata(typeof(SeriesRelatedTaskBar)));
        }

        public Visibility DownloadButtonVisibility
        {
            get { return (Visibility)GetValue(DownloadButtonVisibilityProperty); }
            set { SetValue(DownloadButtonVisibilityProperty, value); }
        }

        /// <summary>
        /// The Key of the Download button, which sends "DownloadRelated": the list's context
        /// answers the button whose Key is its title.
        /// </summary>
        public string ListName
        {
            get { return _ListName; }
        }

        public bool IsNewVisible { get; set; }
        public bool IsDeleteVisible { get; set; }
        public bool IsAssignVisible { get; set; }
        public bool IsRemoveVisible { get; set; }

        /// <summary>
        /// The interface a new related item is edited with; passed on with NewRelated.
        /// </summary>
        public Type NewType { get; set; }

        /// <summary>
        /// Further controls shown in the bar's "stpButtons" panel.
        /// </summary>
        public ObservableCollection<UIElement> ToAddControls
        {
            get { return _ToAddControls; }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Loaded can run more than once; clearing first keeps handlers from piling up.
            CommandBindings.Clear();
            if (IsNewVisible)
            {
                Bind(SeriesCommands.NewRelated, OnNew);
            }
            if (IsDeleteVisible)
            {
                Bind(SeriesCommands.DeleteRelated, OnDelete);
            }
            if (IsAssignVisible)
            {
                Bind(SeriesCommands.AssignRelated, OnAssign);
            }
            if (IsRemoveVisible)
            {
                Bind(SeriesCommands.RemoveRelated, OnRemove);
            }
        }

        private void Bind(ICommand command, ExecutedRoutedEventHandler handler)
        {
            CommandBinding binding = new CommandBinding(command);
            binding.Executed += handler;
            CommandBindings.Add(binding);
        }

        private Guid FormGUID
        {
            get { return _Form != null ? _Form.GUID : Guid.Empty; }
        }

        private void OnNew(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.RelatedItemAdding, this, "NewRelated_" + _ListName, _Form, FormGUID, NewType);
        }

        private void OnDelete(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.RelatedItemDeleting, this, "DeleteRelated_" + _ListName, _Form, FormGUID);
        }

        private void OnAssign(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.RunRelatedTask, this, "AssignRelated_" + _ListName, _Form, FormGUID);
        }

        private void OnRemove(object sender, ExecutedRoutedEventArgs e)
        {
            SeriesGlobalContext.ME.RunWorker(WorkerType.RunRelatedTask, this, "RemoveRelated_" + _ListName, _Form, FormGUID);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Hidden buttons are collapsed, as in SeriesTaskBar.
            Collapse("btnNew", IsNewVisible);
            Collapse("btnDelete", IsDeleteVisible);
            Collapse("btnAssign", IsAssignVisible);
            Collapse("btnRemove", IsRemoveVisible);

            Panel host = this.Template.FindName("stpButtons", this) as Panel;
            if (host != null)
            {
                foreach (UIElement item in ToAddControls)
                {
                    if (!host.Children.Contains(item))
                    {
                        host.Children.Add(item);
                    }
                }
            }
        }

        private void Collapse(string name, bool isVisible)
        {
            Button button = this.Template.FindName(name, this) as Button;
            if (button != null && !isVisible)
            {
                button.Visibility = Visibility.Collapsed;
            }
        }

        public override void Dispose()
        {
            base.Dispose();
            this.Loaded -= new RoutedEventHandler(OnLoaded);
            CommandBindings.Clear();
        }
    }
}
