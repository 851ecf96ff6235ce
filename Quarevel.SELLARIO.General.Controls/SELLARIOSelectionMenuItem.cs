using System;
using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Input;
using System.ComponentModel;
using System.Windows.Media;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A menu item with ISelectable implementation.
    /// </summary>
    public class SELLARIOSelectionMenuItem : ContentControl, ISelectable
    {
        /// <summary>
        /// Set on each click from the visual tree. It stays null until the item is first clicked.
        /// </summary>
        private ISelectableContainer container;

        /// <summary>
        /// Identifies the ItemName dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemNameProperty = DependencyProperty.Register("ItemName", typeof(string), typeof(SELLARIOSelectionMenuItem));

        /// <summary>
        /// Identifies the IsSelected dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectedProperty = DependencyProperty.Register("IsSelected", typeof(bool), typeof(SELLARIOSelectionMenuItem));

        /// <summary>
        /// Identifies the DataObject dependency property.
        /// </summary>
        public static readonly DependencyProperty DataObjectProperty = DependencyProperty.Register("DataObject", typeof(Object), typeof(SELLARIOSelectionMenuItem));

        /// <summary>
        /// Identifies the ItemDescription dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemDescriptionProperty = DependencyProperty.Register("ItemDescription", typeof(string), typeof(SELLARIOSelectionMenuItem));

        /// <summary>
        /// The container compares selections by this value, not by reference.
        /// </summary>
        private Guid _guid;


        /// <summary>
        /// Gets or sets the GUID.
        /// </summary>
        public Guid GUID
        {
            get { return this._guid; }
            set { this._guid = value; }
        }

        /// <summary>
        /// Gets or sets the ItemName.
        /// </summary>
        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets the IsSelected
        /// </summary>
        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set
            {
                // Only this CLR setter repaints the border. Setting IsSelectedProperty directly,
                // such as through a binding or SetValue, changes the value without recolouring.
                SetValue(IsSelectedProperty, value);
                if (value)
                {
                    var internalBorder = this.Template.FindName("_internalBorder", this) as Border;
                    if (internalBorder != null)
                    {
                        // Falls back to white when no global accent brush is set. Unselected items
                        // are always white.
                        internalBorder.BorderBrush = GlobalConfiguration.Instance.GlobalAccentBrush ?? Brushes.White;
                    }
                }
                else
                {
                    var internalBorder = this.Template.FindName("_internalBorder", this) as Border;
                    if (internalBorder != null)
                    {
                        internalBorder.BorderBrush = Brushes.White;
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the DataObject.
        /// </summary>
        public Object DataObject
        {
            get { return GetValue(DataObjectProperty); }
            set { SetValue(DataObjectProperty, value); }
        }

        /// <summary>
        /// Gets or sets the ItemDescription.
        /// </summary>
        public string ItemDescription
        {
            get { return (string)this.GetValue(ItemDescriptionProperty); }
            set { this.SetValue(ItemDescriptionProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the SELLARIOSelectionMenuItem class
        /// </summary>
        public SELLARIOSelectionMenuItem()
        {
            // Each instance gets its own GUID, so items with the same name and description are
            // still told apart.
            this.GUID = Guid.NewGuid();
            // A placeholder name kept until CreateMenuEntry assigns the title.
            this.ItemName = "collectionName";
            this.Loaded += this.OnLoaded;
        }
        static SELLARIOSelectionMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOSelectionMenuItem), new FrameworkPropertyMetadata(typeof(SELLARIOSelectionMenuItem)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.MouseLeftButtonUp -= OnClick;
            this.MouseLeftButtonUp += OnClick;
        }

        /// <summary>
        /// Invoked via an OnClick event handler. It handles setting the selection.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The event args.</param>
        private void OnClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.container != null)
                this.container.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
            this.container = SELLARIOGeneralHelper.TryFindSelectableContainer(this);
            if (this.container != null)
            {
                // The subscription comes before SelectItem so this item's handler already receives
                // the notification raised by this selection.
                this.container.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                this.container.SelectItem(this);
            }
        }

        /// <summary>
        /// Invoked via PropertyChanged event handler. It takes care about the stylish invocated logic.
        /// </summary>
        /// <param name="sender">The object sender.</param>
        /// <param name="e">The event args.</param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only items clicked at least once are subscribed, so only they update their highlight
            // here.
            if (e.PropertyName == "SelectedItem")
            {
                if (this.container != null)
                {
                    try
                    {
                        if (this.container.SelectedItem != null)
                        {
                            // Equal GUIDs mark this item as the selected one; any other item, or
                            // no selection, clears the highlight.
                            if (this.container.SelectedItem.GUID == this.GUID)
                            {
                                IsSelected = true;
                            }
                            else
                            {
                                IsSelected = false;
                            }
                        }
                        else
                        {
                            IsSelected = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any error while reading the selection leaves the item unselected and
                        // shows the message to the user.
                        IsSelected = false;
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
    }
}
