/*
 * Lets the window be dragged from a left-button press and resized from named edge and corner
 * Rectangles by handing each gesture to Windows. SourceInitialized stores the window's HwndSource,
 * and ResizeWindow needs its handle, so resizing works only after that event. Resize picks a
 * cursor and a ResizeDirection from the sender's Name and sends a sizing system command.
 * DisplayResizeCursor shows the same cursors on hover, and HandlePreviewMouseMove restores the
 * arrow once the button is up.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Interop;

namespace Quarevel.SELLARIO.General.Controls
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// WM_SYSCOMMAND, the message ResizeWindow sends.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x112;
        /// <summary>
        /// Null until InitializeWindowSource runs, and ResizeWindow dereferences it, so a resize
        /// attempted earlier throws NullReferenceException.
        /// </summary>
        private HwndSource hwndSource;

        public MainWindow()
        {
            InitializeComponent();
            this.Loaded += new RoutedEventHandler(OnLoaded);
            this.MouseLeftButtonDown += new MouseButtonEventHandler(OnMouseDown);
            this.SourceInitialized += new EventHandler(InitializeWindowSource);
        }

        /// <summary>  
        /// 发送给定消息到指定窗口  
        /// </summary>  
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Window.DragMove throws InvalidOperationException unless the left button is down, which
        /// is why this checks the button first.
        /// </summary>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        /// <summary>
        /// Unlike OnMouseDown, this calls DragMove with no button check, so it must only be raised
        /// while the left button is pressed.
        /// </summary>
        private void Drag(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void InitializeWindowSource(object sender, EventArgs e)
        {
            // sender is the window itself, and its PresentationSource exists from
            // SourceInitialized on. The as-cast yields null if that source is not an HwndSource.
            hwndSource = PresentationSource.FromVisual((Visual)sender) as HwndSource;
        }

        private void ResizeWindow(ResizeDirection direction)
        {
            // 61440 is 0xF000, the Win32 SC_SIZE command. Adding a direction from 1 to 8 makes
            // Windows size from that edge; for example, TopLeft (4) sends 61444.
            SendMessage(hwndSource.Handle, WM_SYSCOMMAND, (IntPtr)(61440 + (int)direction), IntPtr.Zero);
        }

        /// <summary>
        /// Resets the cursor only when the left button is up, so a resize cursor set during a drag
        /// stays until release.
        /// </summary>
        private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (Mouse.LeftButton != MouseButtonState.Pressed)
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// The values match the Win32 WMSZ edge codes and are added to SC_SIZE in ResizeWindow, so
        /// renumbering them changes which edge moves.
        /// </summary>
        public enum ResizeDirection
        {
            Left = 1,
            Right = 2,
            Top = 3,
            TopLeft = 4,
            TopRight = 5,
            Bottom = 6,
            BottomLeft = 7,
            BottomRight = 8,
        }

        private void Resize(object sender, MouseButtonEventArgs e)
        {
            // sender must be a Rectangle, otherwise rect is null and reading Name throws. A Name
            // outside the eight cases sets no cursor and starts no resize.
            Rectangle rect = sender as Rectangle;
            switch (rect.Name)
            {
                case "top":
                    this.Cursor = Cursors.SizeNS;
                    this.ResizeWindow(ResizeDirection.Top);
                    break;
                case "bottom":
                    this.Cursor = Cursors.SizeNS;
                    this.ResizeWindow(ResizeDirection.Bottom);
                    break;
                case "left":
                    this.Cursor = Cursors.SizeWE;
                    this.ResizeWindow(ResizeDirection.Left);
                    break;
                case "right":
                    this.Cursor = Cursors.SizeWE;
                    this.ResizeWindow(ResizeDirection.Right);
                    break;
                case "topLeft":
                    this.Cursor = Cursors.SizeNWSE;
                    this.ResizeWindow(ResizeDirection.TopLeft);
                    break;
                case "topRight":
                    this.Cursor = Cursors.SizeNESW;
                    this.ResizeWindow(ResizeDirection.TopRight);
                    break;
                case "bottomLeft":
                    this.Cursor = Cursors.SizeNESW;
                    this.ResizeWindow(ResizeDirection.BottomLeft);
                    break;
                case "bottomRight":
                    this.Cursor = Cursors.SizeNWSE;
                    this.ResizeWindow(ResizeDirection.BottomRight);
                    break;
            }
        }

        /// <summary>
        /// Uses the same name-to-cursor mapping as Resize but sends no command.
        /// </summary>
        private void DisplayResizeCursor(object sender, MouseEventArgs e)
        {
            Rectangle rect = sender as Rectangle;
            switch (rect.Name)
            {
                case "top":
                    this.Cursor = Cursors.SizeNS;
                    break;
                case "bottom":
                    this.Cursor = Cursors.SizeNS;
                    break;
                case "left":
                    this.Cursor = Cursors.SizeWE;
                    break;
                case "right":
                    this.Cursor = Cursors.SizeWE;
                    break;
                case "topLeft":
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case "topRight":
                    this.Cursor = Cursors.SizeNESW;
                    break;
                case "bottomLeft":
                    this.Cursor = Cursors.SizeNESW;
                    break;
                case "bottomRight":
                    this.Cursor = Cursors.SizeNWSE;
                    break;
            }
        }
    }
}
