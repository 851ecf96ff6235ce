/*
 * Defines end symbols with fixed values: None 0, Arrow 1, Diamond 2.
 */
using System.Windows;
using System.Windows.Controls;

namespace Quarevel.SELLARIO.Series.ProcessComponents
{
   public enum ArrowSymbol
   {
      None   = 0,
      Arrow   = 1,
      Diamond = 2
   }
}
