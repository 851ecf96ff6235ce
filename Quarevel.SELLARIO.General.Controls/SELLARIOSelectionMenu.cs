using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Automation.Provider;
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// A menu that handles selection.
    /// </summary>
    public class SELLARIOSelectionMenu : HeaderedContentControl, ISelectableContainer
    {


        /// <summary>
        /// Identifies the Items dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty = DependencyProperty.Register("Items", typeof(SELLARIOStackPanel), typeof(SELLARIOSelectionMenu));

        /// <summary>
        /// Gets or sets the items.
        /// </summary>
        public SELLARIOStackPanel Items
        {
            get { return (SELLARIOStackPanel)GetValue(ItemsProperty); }
            set { SetValue(ItemsProperty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the SELLARIOSelectionMenu class
        /// </summary>
        public SELLARIOSelectionMenu()
        {
            this.Loaded += this.OnLoaded;
        }
        static SELLARIOSelectionMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOSelectionMenu), new FrameworkPropertyMetadata(typeof(SELLARIOSelectionMenu)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
        }


        /// <summary>
        /// Method for creating menu entries AND making it children of the SELLARIOSelectionMenu.Items property.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="description">The description.</param>
        /// <param name="dataobject">A reference to the dataobject.</param>
        /// <returns>Returns a reference to the created SELLARIOSelectionMenuItem object.</returns>
        public SELLARIOSelectionMenuItem CreateMenuEntry(string title, string description, object dataobject)
        {
            // Items is assigned only in OnApplyTemplate, so entries can be created only after the
            // template has been applied. The item is added to the panel and returned so the caller
            // can keep it.
            var ret = new SELLARIOSelectionMenuItem();
            ret.ItemName = title;
            ret.ItemDescription = description;
            ret.DataObject = dataobject;
            try
            {
                this.Items.Children.Add(ret);
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        /// <summary>
        /// Method for creating menu separators AND making it children of the SELLARIOSelectionMenu.Items property.
        /// </summary>
        /// <returns>Returns a reference to the created SELLARIOSelectionMenuSeparator object.</returns>
        public SELLARIOSelectionMenuSeparator CreateMenuSeparator()
        {
            // Separators are added to the same panel as entries, so their order follows the order
            // of the calls.
            var ret = new SELLARIOSelectionMenuSeparator();
            try
            {
                this.Items.Children.Add(ret);
            }
            catch (Exception)
            {
                throw;
            }
            return ret;
        }

        #region ISelectableContainer


        /// <summary>
        /// The selection is stored only here. Items repaint themselves when SelectedItem change
        /// notifications are raised.
        /// </summary>
        private ISelectable _selectedItem;

        /// <summary>
        /// Gets the SelectedItem.
        /// </summary>
        public ISelectable SelectedItem
        {
            get { return this._selectedItem; }
            set { this._selectedItem = value; }
        }

        /// <summary>
        /// Method for setting the SelectedItem.
        /// </summary>
        /// <param name="item">The item to set selected.</param>
        public void SelectItem(ISelectable item)
        {
            // Both branches clear first. A non-null item then becomes selected; null leaves
            // nothing selected.
            if (item != null)
            {
                ClearSelection();
                this.SelectedItem = item;
            }
            else
            {
                ClearSelection();
            }

            // The notification is raised even when the same item is selected again, so listening
            // items always recheck their IsSelected.
            NotifyPropertyChanged("SelectedItem");
        }

        /// <summary>
        /// Method for clearing the selection.
        /// </summary>
        public void ClearSelection()
        {
            SelectedItem = null;
        }

        public event PropertyChangedEventHandler PropertyChanged;


        public void NotifyPropertyChanged(string propertyName)
        {
            // Nothing is raised until some item has subscribed, which items do when clicked.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion


        /// <summary>
        /// Builds the control template and looks up the items panel.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The template must contain an SELLARIOStackPanel named _internalStackPanel; otherwise
            // Items becomes null.
            this.Items = this.Template.FindName("_internalStackPanel", this) as SELLARIOStackPanel;
        }
    }
}
