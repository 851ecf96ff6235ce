/*
 * Abstract base for WPF controls that can host themselves in a modal dialog, look up named parts
 * of their template, and remove themselves from their parent when Escape is released. The dialog
 * last opened is kept in the window field. Each ShowDialog call detaches the control from that
 * dialog before building a new one. Subclasses must supply RefreshBinding.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.ComponentModel;
using Quarevel.SELLARIO.General.Infrastructure;
using Quarevel.SELLARIO.General.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
  public abstract class SELLARIOControl : System.Windows.Controls.Control, IBindingRefreshable
  {
    private object _dataObject;

    public SELLARIODialogBox window;

    public object DataObject
    {
      get
      {
        return this._dataObject;
      }
      set
      {
        this._dataObject = value;
      }
    }

    static SELLARIOControl()
    {
      // Derived types that do not override this metadata also resolve their default theme style by
      // this base type's key.
      Control.DefaultStyleKeyProperty.OverrideMetadata(typeof (SELLARIOControl), new FrameworkPropertyMetadata(typeof (SELLARIOControl)));
    }

    public SELLARIOControl()
    {
      // The key handler is attached only after the control has been loaded.
      this.Loaded += (sender, e) =>
      {
        this.KeyUp += new KeyEventHandler(this.OnKeyPressed);
      };
    }

    public void ShowDialog(bool isCloseOnDoubleClickEnabled = true)
    {
      // A WPF element can have only one logical parent, so it is cleared from the old dialog
      // before being assigned to the new one.
      if (this.window != null)
      {
        this.window.Content = null;
      }
      this.window = new SELLARIODialogBox(SELLARIOButtonType.Close);
      this.window.IsCloseOnDoubleClickEnabled = isCloseOnDoubleClickEnabled;
      this.window.Content = this;
      // The dialog is half the screen in each direction, for example 960 by 540 on a 1920 by 1080
      // screen.
      this.window.Width = SELLARIOThisHelper.GetScreenWidth() / 2.0;
      this.window.Height = SELLARIOThisHelper.GetScreenHeight() / 2.0;
      // Blocks until the dialog closes.
      this.window.ShowDialog();
    }
    /// <summary>
    /// 显示自定义大小的弹出窗口
    /// </summary>
    /// <param name="width">宽度</param>
    /// <param name="height">高度</param>
    /// <param name="isCloseOnDoubleClickEnabled">是否双击的时候关闭弹出窗口</param>
    public void ShowDialog(int width, int height, bool isCloseOnDoubleClickEnabled = true)
    {
        if (this.window != null)
        {
            this.window.Content = null;
        }
        this.window = new SELLARIODialogBox(SELLARIOButtonType.Close);
        this.window.IsCloseOnDoubleClickEnabled = isCloseOnDoubleClickEnabled;
        this.window.Content = this;
       
        this.window.Width = width;
         this.window.Height = height;
        this.window.ShowDialog();
    }

    public object GetControlByName(string name)
    {
      // Returns null when the applied template has no element with that name.
      return Template.FindName(name, this);
    }

    private void OnKeyPressed(object sender, KeyEventArgs e)
    {
      // KeyUp bubbles up from children, but this only acts when the control itself holds focus and
      // the key is Escape.
      if (!this.IsFocused && !this.IsKeyboardFocused || e.Key != Key.Escape)
        return;
      SELLARIOThisHelper.RemoveFromParent(this);
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
    }

    public abstract void RefreshBinding();
  }
}
