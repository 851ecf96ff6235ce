/*
 * Extends Popup with Content, BorderThickness and BorderBrush dependency properties and a typed
 * view of its Child. The class is internal and is reached from SELLARIOPopup by looking up its
 * template part by name. The three properties only hold values; nothing in this class passes them
 * to the Child.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows;

namespace Quarevel.SELLARIO.General.Controls
{
    class SELLARIOPopupPicker : Popup
    {
        public static readonly DependencyProperty ContentProperty =
    DependencyProperty.Register("Content", typeof(Object), typeof(SELLARIOPopupPicker));
        /// <summary>
        /// Registered without metadata, so BorderThickness defaults to a zero Thickness and
        /// BorderBrush to null.
        /// </summary>
        public static readonly DependencyProperty BorderThicknessProperty =
      DependencyProperty.Register("BorderThickness", typeof(Thickness), typeof(SELLARIOPopupPicker));
        public static readonly DependencyProperty BorderBrushProperty =
DependencyProperty.Register("BorderBrush", typeof(System.Windows.Media.Brush), typeof(SELLARIOPopupPicker));

        /// <summary>
        /// Null unless the popup's Child is an SELLARIOBorder.
        /// </summary>
        public SELLARIOBorder InternalBorder
        {
            get { return Child as SELLARIOBorder; }
            
        }

        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        public Thickness BorderThickness

        {
            get { return (Thickness)GetValue(BorderThicknessProperty); }
            set { SetValue(BorderThicknessProperty, value); }
        }
        public System.Windows.Media.Brush BorderBrush
        {
            get { return (System.Windows.Media.Brush)GetValue(BorderBrushProperty); }
            set { SetValue(BorderBrushProperty, value); }
        }
        public SELLARIOPopupPicker()
        {
        }

        static SELLARIOPopupPicker()
        {
            // Lets a theme style keyed by SELLARIOPopupPicker apply to instances of this class.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOPopupPicker), new FrameworkPropertyMetadata(typeof(SELLARIOPopupPicker)));
        }
        
    }
}
