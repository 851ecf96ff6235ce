using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Data;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Creating a simple ComboBox Search 
    /// </summary>
    public class SELLARIOComboBoxSearch : ComboBox
    {
        /// <summary>
        /// Creating a combobox search
        /// </summary>
        public SELLARIOComboBoxSearch()
        {
            this.Loaded += new RoutedEventHandler(OnLoaded);
        }
        /// <summary>
        /// Setting internalTextBox property to bindable property
        /// </summary>
        public static readonly DependencyProperty InternalSearchTextBoxProperty;
        /// <summary>
        /// Setting text binding path property
        /// </summary>
        public static readonly DependencyProperty UsedTextSearchBindingPathProperty;            
        /// <summary>
        /// Creating Dependency Property
        /// </summary>
        
        static SELLARIOComboBoxSearch()
        {
            InternalSearchTextBoxProperty = DependencyProperty.Register("InternalSearchTextBox", typeof(SELLARIOTextBox), typeof(SELLARIOComboBoxSearch));
            // No change callback is registered, so setting the path only takes effect when
            // RefreshBinding is called.
            UsedTextSearchBindingPathProperty = DependencyProperty.Register("UsedTextSearchBindingPath", typeof(string), typeof(SELLARIOComboBoxSearch));               
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOComboBoxSearch), new FrameworkPropertyMetadata(typeof(SELLARIOComboBoxSearch)));
        }
        
        /// <summary>
        /// Proeprty of internal textbox
        /// </summary>
        public SELLARIOTextBox InternalSearchTextBox
        {
            get { return (SELLARIOTextBox)GetValue(InternalSearchTextBoxProperty); }
            set { SetValue(InternalSearchTextBoxProperty, value); }
        }
        /// <summary>
        /// Binding path property
        /// </summary>
        public string UsedTextSearchBindingPath
        {
            get { return (string)GetValue(UsedTextSearchBindingPathProperty); }
            set { SetValue(UsedTextSearchBindingPathProperty, value); }
        }
    

        private void OnLoaded(object sender, RoutedEventArgs e) 
        {           
        }
        /// <summary>
        /// Proceed basic binding and wire up main control
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Null when the template has no SELLARIOTextBox named "_InternaltxtSearch".
            InternalSearchTextBox = this.Template.FindName("_InternaltxtSearch", this) as SELLARIOTextBox;
        }       
        /// <summary>
        /// Refresh the internal Search Textbox binding path
        /// </summary>
        public void RefreshBinding()
        {
            // Call this after the template is applied, because the text box is only found there. A
            // null or empty path binds nothing. Changing UsedTextSearchBindingPath does not rebind
            // by itself, so call this again after a change.
            if (!string.IsNullOrEmpty(UsedTextSearchBindingPath))
            {
                // OneWayToSource pushes typed text out to the bound path. Changes at the source
                // never update the text box.
                SELLARIOBinding.BindPropertyThis(InternalSearchTextBox, TextBox.TextProperty, UsedTextSearchBindingPath, BindingMode.OneWayToSource);
            }
        }       
    }
}
