/*
 * Contract for items that expose a settable selection flag.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    using System.Windows;
    using System.Windows.Controls;

   public interface ISelectable
   {
      bool IsSelected { get; set; }
   }
}
