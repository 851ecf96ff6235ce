using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Pans its content when the left button is dragged on it, on each axis that is enabled, and
    /// shows the move image while the button is down.
    /// </summary>
    public class SELLARIOScrollViewer : ScrollViewer, ISlideable
    {
        #region public members

        /// <summary>
        /// Gets the internal image.
        /// </summary>
        /// <value>
        /// The internal image.
        /// </value>
        public SELLARIOImage InternalImage
        {
            get
            {
                return Template.FindName("_internalImage", this) as SELLARIOImage;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow vertical move].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow vertical move]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowVerticalMove
        {
            get
            {
                return this._allowVerticalMove;
            }
            set
            {
                this._allowVerticalMove = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow horizontal move].
        /// </summary>
        /// <value>
        /// <c>true</c> if [allow horizontal move]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowHorizontalMove
        {
            get
            {
                return this._allowHorizontalMove;
            }
            set
            {
                this._allowHorizontalMove = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is sliding.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is sliding; otherwise, <c>false</c>.
        /// </value>
        public bool IsSliding
        {
            set
            {
                _isSliding = value;
            }

            get
            {
                return _isSliding;
            }
        }


        /// <summary>
        /// -1 means no drag on that axis. A press stores the position, and only values above 0
        /// count as an active drag.
        /// </summary>
        private double _dbMousePositionY = -1;
        private double _dbMousePositionX = -1;
        /// <summary>
        /// Both axes start disabled, so dragging does nothing until a flag is set.
        /// </summary>
        private bool _allowVerticalMove = false;
        private bool _allowHorizontalMove = false;
        #endregion

        #region protected members

        private bool _isSliding = false;
        #endregion

        #region public methods
        /// <summary>
        /// Initializes a new instance of the <see cref="SELLARIOScrollViewer" /> class.
        /// </summary>
        public SELLARIOScrollViewer()
        {
            // MouseMove is taken on the viewer itself, so moves keep panning while the pointer is
            // over any part of it.
            MouseMove += OnMouseMove;
            Loaded += OnLoaded;
        }

        /// <summary>
        /// Raises the <see cref="E:Loaded" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.RoutedEventArgs" /> instance containing the event data.</param>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Runs after the template is applied, which InternalImage needs to find
            // _internalImage.
            InternalImage.FullFileName = "Images\\move_32_invert.png";
            InternalImage.LoadImage();
        }

        /// <summary>
        /// Initializes static members of the <see cref="SELLARIOScrollViewer"/> class.
        /// </summary>
        static SELLARIOScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOScrollViewer), new FrameworkPropertyMetadata(typeof(SELLARIOScrollViewer)));
        }


       /// <summary>
        /// Called when [mouse move].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="mouseEventArgs">The <see cref="MouseEventArgs"/> instance containing the event data.</param>
        private void OnMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            if (mouseEventArgs.LeftButton != MouseButtonState.Pressed)
            {
                _dbMousePositionY = -1;
                _dbMousePositionX = -1;
            }

            if (AllowVerticalMove)
            {
                if (_dbMousePositionY > 0)
                {
                    double dbNow = mouseEventArgs.GetPosition(this).Y;//鼠标现在的位置
                    double dbLength = dbNow - _dbMousePositionY;   //移动的长度

                    double dbLocation = ContentVerticalOffset;//当前位置
                    // Content follows the pointer: at offset 100, a move from y 50 to 70 scrolls
                    // to 80. ScrollViewer clamps offsets that fall outside the scrollable range.
                    double dbNewLocation = dbLocation - dbLength; //新位置

                    ScrollToVerticalOffset(dbNewLocation);

                    // Each move is measured from the previous event, not from the press point.
                    _dbMousePositionY = dbNow;
                }
            }

            if (AllowHorizontalMove)
            {
                if (_dbMousePositionX > 0)
                {
                    double dbNow = mouseEventArgs.GetPosition(this).X;//鼠标现在的位置
                    double dbLength = dbNow - _dbMousePositionX;   //移动的长度
                    
                    double dbLocation = ContentHorizontalOffset;//当前位置
                    double dbNewLocation = dbLocation - dbLength; //新位置
                    
                    ScrollToHorizontalOffset(dbNewLocation);
                    
                    _dbMousePositionX = dbNow;
                }   
            }

           }

        /// <summary>
        /// When overridden in a derived class, is invoked whenever the content of a <see cref="T:System.Windows.Controls.ContentControl" /> has changed.
        /// </summary>
        /// <param name="oldContent">The old value of the <see cref="P:System.Windows.Controls.ContentControl.Content" /> property.</param>
        /// <param name="newContent">The new value of the <see cref="P:System.Windows.Controls.ContentControl.Content" /> property.</param>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);

            // Only FrameworkElement content gets the drag handlers; other content never starts a
            // drag.
            var frameworkElement = newContent as FrameworkElement;

            if (frameworkElement != null)
            {
                // The handlers sit on the content, so presses on the scroll bars do not start a
                // drag.
                frameworkElement.MouseLeftButtonDown += OnMouseDown;
                frameworkElement.MouseLeftButtonUp += OnMouseUp;
            }
        }


        #endregion

        #region events
        /// <summary>
        /// Called when [mouse down].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (AllowVerticalMove) 
            {
                // Positions are relative to the viewer, which matches what OnMouseMove reads.
                _dbMousePositionY = e.GetPosition(this).Y;//按下鼠标的位置
            }

            if (AllowHorizontalMove)
            {
                _dbMousePositionX = e.GetPosition(this).X;//按下鼠标的位置
            }

            InternalImage.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Called when [mouse up].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="MouseButtonEventArgs"/> instance containing the event data.</param>
        private void OnMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (AllowVerticalMove)
            {
                _dbMousePositionY = -1;
            }

            if (AllowHorizontalMove)
            {
                _dbMousePositionX = -1;
            }

            // Hidden keeps the image's layout space, so showing it does not shift anything.
            InternalImage.Visibility = Visibility.Hidden;
        }

        #endregion
    }

}
