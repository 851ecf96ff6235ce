using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Modal window that hosts a view. Content is the hosted view; the buttons chosen by
    /// SELLARIOButtonType sit below it.
    /// </summary>
    public class SELLARIODialogBox : Window
    {
        /// <summary>
        /// Preset sizes. V_ kinds are upright: taller than wide.
        /// </summary>
        public enum Kind
        {
            V_Medium,
        }

        private readonly ContentControl _host = new ContentControl();
        private readonly StackPanel _buttonPanel = new StackPanel();
        private bool _isCloseOnDoubleClickEnabled;

        /// <summary>
        /// A dialog with the given buttons, sized by the caller.
        /// </summary>
        public SELLARIODialogBox(SELLARIOButtonType buttonType)
        {
            BuildLayout();
            if (buttonType == SELLARIOButtonType.Close)
            {
                Button close = new Button();
                close.Content = "Close";
                close.MinWidth = 80;
                close.Margin = new Thickness(4);
                close.Click += OnCloseClick;
                _buttonPanel.Children.Add(close);
            }
        }

        /// <summary>
        /// A dialog of a preset size without buttons.
        /// </summary>
        public SELLARIODialogBox(Kind kind)
        {
            BuildLayout();
            if (kind == Kind.V_Medium)
            {
                Width = 600;
                Height = 800;
            }
        }

        /// <summary>
        /// The hosted view. Setting null detaches the current view so it can be hosted elsewhere.
        /// </summary>
        public new object Content
        {
            get { return _host.Content; }
            set { _host.Content = value; }
        }

        /// <summary>
        /// When true, a double click inside the dialog closes it.
        /// </summary>
        public bool IsCloseOnDoubleClickEnabled
        {
            get { return _isCloseOnDoubleClickEnabled; }
            set { _isCloseOnDoubleClickEnabled = value; }
        }

        private void BuildLayout()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            _buttonPanel.Orientation = Orientation.Horizontal;
            _buttonPanel.HorizontalAlignment = HorizontalAlignment.Right;

            DockPanel layout = new DockPanel();
            DockPanel.SetDock(_buttonPanel, Dock.Bottom);
            layout.Children.Add(_buttonPanel);
            layout.Children.Add(_host);
            base.Content = layout;

            MouseDoubleClick += OnMouseDoubleClick;
        }

        private void OnCloseClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (IsCloseOnDoubleClickEnabled)
            {
                Close();
            }
        }
    }
}
