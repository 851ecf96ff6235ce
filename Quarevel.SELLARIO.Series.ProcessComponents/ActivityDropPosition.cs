/*
 * Defines four position values: empty, top, middle and bottom.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
   using System.Windows;
   using System.Windows.Controls;

   public enum ActivityDropPosition
   {
      empty,
      top,
      middle,
      bottom
   }
}
