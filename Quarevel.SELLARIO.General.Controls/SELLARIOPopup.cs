/*
 * Opens and closes a popup defined in this control's template. Lookups of the template part named
 * "_internalPopupPicker" are cached in two fields: one keeps the picker itself, the other the
 * SELLARIOBorder that is its Child. Show, Hide and IsPopupOpen all act on the cached picker, so
 * they work only after the template has been applied and contains that part.
 */
using System.Windows;
using Quarevel.SELLARIO.General.Infrastructure;
using System.Windows.Controls.Primitives;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Wraps an SELLARIOPopupPicker that must be named "_internalPopupPicker" in the control template;
    /// Show and Hide just toggle its IsOpen.
    /// </summary>
    public class SELLARIOPopup : SELLARIOHeaderedContentControl, IPopup
  {     
        
    SELLARIOBorder _internalPopupPicker;
        public SELLARIOBorder PopupPicker
        {
            get
            {
                if (_internalPopupPicker == null)
                {
                    // Cached on first access; throws if the template part is missing or is not an
                    // SELLARIOPopupPicker.
                    _internalPopupPicker = (this.Template.FindName("_internalPopupPicker", this) as SELLARIOPopupPicker).InternalBorder;
                }
                return _internalPopupPicker;
            }
        }

        SELLARIOPopupPicker _internalpopup;
        SELLARIOPopupPicker InternalPopupPicker
        {
            get
            {
                // A missing part gives null, which is not cached, so the lookup is retried on the
                // next access while Show, Hide or IsPopupOpen throw a NullReferenceException.
                if (_internalpopup == null)
                {
                   _internalpopup = (this.Template.FindName("_internalPopupPicker", this) as SELLARIOPopupPicker);
                }
                return _internalpopup;
            }
        }

        public bool IsPopupOpen
        {
            get
            {
                // The assignment calls the setter, which writes the picker's IsOpen back
                // unchanged, and yields the value read; the getter does not call itself.
                return IsPopupOpen = InternalPopupPicker.IsOpen;
            }
            set
            {
                InternalPopupPicker.IsOpen = value;                
            }
        }

        public SELLARIOPopup()
        {
        }

        static SELLARIOPopup()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SELLARIOPopup), new FrameworkPropertyMetadata(typeof(SELLARIOPopup)));
        }


        #region IPopup Members

        public void Show()
        {
            InternalPopupPicker.IsOpen = true;
        }

        public void Hide()
        {
            InternalPopupPicker.IsOpen = false;
        }

        #endregion

        #region IListBoxItem Members




        public override void RefreshBinding()
        {
        }

        #endregion
    }
}
