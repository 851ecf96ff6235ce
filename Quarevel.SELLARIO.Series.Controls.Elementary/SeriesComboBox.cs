/*
 * A ComboBox that keeps its SeriesType dependency property in step with
 * SeriesInstance.SE.SeriesType and passes each new value to SeriesBaseHelper.OnChangeSeriesType.
 * The value is copied from SE on Loaded, in OnApplyTemplate, and on each SE PropertyChanged for
 * "SeriesType" while the box is loaded. The property's static change callback then forwards to the
 * virtual OnSeriesTypeChanged. When the template is applied under WIN8STORE, the template part
 * named "brd" gets mouse and focus handlers that switch its opacity between 0 and 0.1.
 * DisplayBindingExpression pushes and refreshes the ItemsSource and SelectedItem bindings and
 * reports their status.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Quarevel.SELLARIO.Series.Controls.Base;
using System.Diagnostics;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    public class SeriesComboBox : ComboBox
    {
        #region Dependency Property
        /// <summary>
        /// Holds the template's "brd" Border. It is assigned only when the template is applied
        /// under WIN8STORE, and it is read by the four opacity handlers below.
        /// </summary>
        Border brd;
        /// <summary>
        /// WPF calls the change callback only when the stored value actually differs. Assigning the
        /// same SeriesType again, as OnLoaded and OnApplyTemplate may do, does not call the helper
        /// a second time.
        /// </summary>
        public static readonly DependencyProperty SeriesTypeProperty
            = DependencyProperty.Register("SeriesType", typeof(SeriesTypeENUM), typeof(SeriesComboBox), new PropertyMetadata(OnSeriesTypeChanges));
        #endregion DependencyProperty

        #region public property
        public SeriesTypeENUM SeriesType
        {
            get { return (SeriesTypeENUM)GetValue(SeriesTypeProperty); }
            set { SetValue(SeriesTypeProperty, value); }
        }
        #endregion public property

        #region public method
        #endregion public method

        #region ctor
        public SeriesComboBox()
        {
            // Follows the shared SeriesInstance.SE instance only while loaded, so the instance
            // does not keep every combo box it has seen reachable.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }


        static SeriesComboBox()
        {
            // 오버라이드 함수
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata
                             (typeof(SeriesComboBox),
                             new FrameworkPropertyMetadata(typeof(SeriesComboBox)));
        }
        #endregion ctor

        #region event handler
        //이벤트 핸들러
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Removing before adding keeps a single subscription across repeated Loaded events.
            // Removing a handler that is not attached does nothing.
            SeriesInstance.SE.PropertyChanged -= OnSeriesTypeChanged;
            SeriesInstance.SE.PropertyChanged += OnSeriesTypeChanged;
            // A change made while the box was unloaded is taken up now.
            SeriesType = SeriesInstance.SE.SeriesType;
            InitializeComponents();
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Detaching here lets SE stop referring to this box once it leaves the tree.
            SeriesInstance.SE.PropertyChanged -= OnSeriesTypeChanged;
        }
        private void OnSeriesTypeChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name is compared exactly, so other SE property changes are ignored. A
            // notification with a null or empty name is ignored too.
            if (e.PropertyName == "SeriesType")
                SeriesType = SeriesInstance.SE.SeriesType;
        }

        /// <summary>
        /// Static callback for SeriesType changes, registered with SeriesTypeProperty above.
        /// </summary>
        private static void OnSeriesTypeChanges(DependencyObject d,
                        DependencyPropertyChangedEventArgs e)
        {
            var control = d as SeriesComboBox;
            control.OnSeriesTypeChanged(e);
        }
        /// <summary>
        /// Being public and virtual, this lets a derived box replace the reaction to a new
        /// SeriesType; an override that skips the base call also skips
        /// SeriesBaseHelper.OnChangeSeriesType.
        /// </summary>
        public virtual void OnSeriesTypeChanged(DependencyPropertyChangedEventArgs e)
        {
            SeriesTypeENUM st = (SeriesTypeENUM)e.NewValue;
            SeriesBaseHelper.OnChangeSeriesType(this, st);
        }
        #endregion event handler

        #region protected method
        private void InitializeComponents()
        {

        }

        private void CheckItemsSource()
        {
          
        }
        /// <summary>
        /// Each binding is handled on its own and skipped if the property is not bound.
        /// UpdateSource writes the current target value back to the source, UpdateTarget then
        /// re-reads it, and the status and data item go to debug output and a message box.
        /// </summary>
        public void DisplayBindingExpression()
        {
            BindingExpression b = GetBindingExpression(ComboBox.ItemsSourceProperty);
            if (b != null)
            {
                b.UpdateSource();
                b.UpdateTarget();
                Debug.WriteLine(b.Status.ToString() + " - " + b.DataItem.ToString());
                System.Windows.MessageBox.Show(b.Status.ToString() + " - " + b.DataItem.ToString());
            }

            b = GetBindingExpression(ComboBox.SelectedItemProperty);
            if (b != null)
            {
                b.UpdateSource();
                b.UpdateTarget();
                Debug.WriteLine(b.Status.ToString() + " - " + b.DataItem.ToString());
                System.Windows.MessageBox.Show(b.Status.ToString() + " - " + b.DataItem.ToString());
            }
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Reading SE first makes the type check below use the current global value. The
            // assignment also runs the change callback if the value differs.
            SeriesType = SeriesInstance.SE.SeriesType;
            // For any other SeriesType, the template lookup and handler wiring are skipped.
            if (SeriesType == SeriesTypeENUM.WIN8STORE)
            {
                // FindName searches this box's applied template; the as-cast yields null when no
                // element is named "brd" or it is not a Border, and then no handlers are attached.
                brd = this.Template.FindName("brd", this) as Border;
                if (brd != null)
                {
                    brd.GotFocus += OnGotFocus;
                    brd.LostFocus += OnLostFocus;
                    brd.MouseEnter += OnMouseEnter;
                    brd.MouseLeave += OnMouseLeave;
              
            }
        }
        }

        /// <summary>
        /// The mouse and focus handlers share two levels, 0.1 on enter or focus and 0 on leave or
        /// focus loss. Moving the mouse out therefore clears the highlight even while the box keeps
        /// focus.
        /// </summary>
        private void OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            brd.Opacity = 0;
        }

        private void OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            brd.Opacity = 0.1;
        }

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            brd.Opacity = 0;
        }

        private void OnGotFocus(object sender, RoutedEventArgs e)
        {
            brd.Opacity = 0.1;
        }

        #endregion protected method
    }
}
