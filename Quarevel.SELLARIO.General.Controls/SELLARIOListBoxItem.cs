/*
 * Tracks one item's selection state by listening to the container it belongs to. Loading attaches
 * a left-button-up handler. Each click detaches from the container found earlier, finds the
 * container again through SELLARIOGeneralHelper.TryFindSelectableContainer, subscribes to its
 * PropertyChanged and asks it to select this item. When the container announces "SelectedItem",
 * every subscribed item sets IsSelected by comparing the selected item's GUID with its own. An
 * item that has never been clicked has no subscription, so its IsSelected does not follow later
 * selection changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Input;

namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOListBoxItem : ContentControl, ISelectable
    {
        private ISelectableContainer container;

        /// <summary>
        /// Identity used for the selection match; the constructor assigns a fresh value, so two
        /// items compare equal only if GUID is set to the same value by hand.
        /// </summary>
        private Guid _guid;
        public Guid GUID
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        public static readonly DependencyProperty ItemNameProperty =
            DependencyProperty.Register("ItemName", typeof(string), typeof(SELLARIOListBoxItem));
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(SELLARIOListBoxItem));
        public static readonly DependencyProperty DataObjectProperty =
            DependencyProperty.Register("DataObject", typeof(Object), typeof(SELLARIOListBoxItem));

        public string ItemName
        {
            get { return (string)GetValue(ItemNameProperty); }
            set { SetValue(ItemNameProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public object DataObject
        {
            get { return GetValue(DataObjectProperty); }
            set { SetValue(DataObjectProperty, value); }
        }

        public SELLARIOListBoxItem()
        {
            GUID = Guid.NewGuid();
            // Default display text until a binding or caller sets ItemName.
            ItemName = "collectionName";
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }

        static SELLARIOListBoxItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOListBoxItem), new FrameworkPropertyMetadata(typeof(SELLARIOListBoxItem)));
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removed first, so an item that is unloaded and loaded again handles one click once.
            this.MouseLeftButtonUp -= new MouseButtonEventHandler(OnClick);
            this.MouseLeftButtonUp += new MouseButtonEventHandler(OnClick);
        }

        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            // The removal matches because a delegate built from the same method and instance
            // compares equal to the one added.
            if (container != null)
                container.PropertyChanged -= new PropertyChangedEventHandler(OnPropertyChanged);
            container = SELLARIOGeneralHelper.TryFindSelectableContainer(this);

            if (container != null)
            {
                // Replaces the earlier subscription, so this item reacts once to each selection
                // change.
                container.PropertyChanged += new PropertyChangedEventHandler(OnPropertyChanged);
                // With SELLARIOListBox or SELLARIONavigationList as the container, SelectItem
                // raises PropertyChanged synchronously, so this item's own handler runs before the
                // call returns and sets IsSelected to true.
                container.SelectItem(this);
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedItem")
            {
                if (container != null)
                {
                    try
                    {
                        if (container.SelectedItem != null)
                        {
                            // Example: items A and B are both subscribed; clicking B stores B, and
                            // the event makes B's handler set true and A's set false.
                            if (container.SelectedItem.GUID == GUID)
                                IsSelected = true;
                            else
                                IsSelected = false;
                        }
                        else
                        {
                            IsSelected = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while reading the container clears this item's selection
                        // and shows the message in a box.
                        IsSelected = false;
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }

    }
}
