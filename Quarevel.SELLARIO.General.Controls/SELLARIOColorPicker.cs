/*
 * A color picker control whose template hosts a popup: a routed command carries a color string,
 * which is parsed into a SolidColorBrush and stored in CurrentColor before the popup is closed.
 * Setting CurrentColor through its property raises PropertyChanged, and the event's subscriber
 * list is swapped atomically so adding, removing and raising need no lock. The constructor makes
 * the control its own DataContext and binds the command to its handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;


namespace Quarevel.SELLARIO.General.Controls
{
    public class SELLARIOColorPicker : Control, INotifyPropertyChanged
    {
        public static readonly DependencyProperty
       TransparenzVisibilityProperty =
         DependencyProperty.Register("TransparenzVisibility", typeof(Visibility), typeof(SELLARIOColorPicker));


        public static DependencyProperty CurrentColorProperty =
     DependencyProperty.Register("CurrentColor", typeof(SolidColorBrush), typeof(SELLARIOColorPicker), new PropertyMetadata(System.Windows.Media.Brushes.Black));

        /// <summary>
        /// Looked up in the applied template on each access, so the template must contain an
        /// element named _internalPopup for the command handler to close it.
        /// </summary>
        public System.Windows.Controls.Primitives.Popup popup
        {
            get { return this.Template.FindName("_internalPopup", this) as System.Windows.Controls.Primitives.Popup; }
        }


        /// <summary>
        /// Aktuelle Farbe
        /// </summary>
        public SolidColorBrush CurrentColor
        {
            get { return (SolidColorBrush)GetValue(CurrentColorProperty); }
            set 
            { 
                // Only this setter raises PropertyChanged; values set directly through SetValue or
                // a binding on CurrentColorProperty do not.
                SetValue(CurrentColorProperty, value);
                NotifyPropertyChanged("CurrentColor");
            }
        }

        /// <summary>
        /// Sichtbarkeit des Transparenzreglers
        /// </summary>
        public Visibility TransparenzVisibility
        {
            get { return (Visibility)GetValue(TransparenzVisibilityProperty); }
            set { SetValue(TransparenzVisibilityProperty, value); }
        }

        public SELLARIOColorPicker()
        {
            // Lets data bindings without an explicit source resolve against the control itself.
            DataContext = this;
            CommandBindings.Add(new CommandBinding(SelectColorCommand, this.SelectColorCommandExecute));
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        static SELLARIOColorPicker()
        {
            // Makes a theme style keyed on SELLARIOColorPicker apply instead of the base Control
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOColorPicker), new FrameworkPropertyMetadata(typeof(SELLARIOColorPicker)));
        }

        /// <summary>
        /// Kommando zum auswählen der Farbe
        /// </summary>
        public static RoutedUICommand SelectColorCommand = new RoutedUICommand("SelectColorCommand", "SelectColorCommand", typeof(SELLARIOColorPicker));

        /// <summary>
        /// Handler für PropertyChanged
        /// </summary>
        private  PropertyChangedEventHandler eventHandler;

        /// <summary>
        /// Ausführen des Kommandos zum ändern der Farbe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectColorCommandExecute(object sender, ExecutedRoutedEventArgs e)
        {
            // The command parameter's text goes through ColorConverter, so for example "#FF0000"
            // or "Red" yields opaque red.
            CurrentColor = new SolidColorBrush((Color)ColorConverter.ConvertFromString(e.Parameter.ToString()));    
            popup.IsOpen = false;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                PropertyChangedEventHandler oldHandler;  
                PropertyChangedEventHandler currentHandler = eventHandler;  
  
                do 
                
                {  
                oldHandler = currentHandler;  
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Combine(oldHandler, value);  
                // Stores the combined delegate only if eventHandler still equals oldHandler; if
                // another thread changed it meanwhile, the returned value differs and the loop
                // retries with that newer list.
                currentHandler = System.Threading.Interlocked.CompareExchange(ref eventHandler, newHandler, oldHandler);  
                } 
                while (currentHandler != oldHandler);  

            }

            remove
            {
                PropertyChangedEventHandler oldHandler;  
                PropertyChangedEventHandler currentHandler = eventHandler;  
  
                do 
                {
                oldHandler = currentHandler;  
                // Same retry loop as in add, using Delegate.Remove instead of Combine.
                PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler)Delegate.Remove(oldHandler, value);  
                currentHandler = System.Threading.Interlocked.CompareExchange(ref eventHandler, newHandler, oldHandler);  
                } 
                while (currentHandler != oldHandler); 
            }
        }
        
        /// <summary>
        /// Event weitergeben
        /// </summary>
        /// <param name="info"></param>
        private void NotifyPropertyChanged(string info)
        {
            // Copied to a local so a concurrent remove between the null check and the call cannot
            // make the invoked delegate null.
            PropertyChangedEventHandler handler = eventHandler;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

    }
}
