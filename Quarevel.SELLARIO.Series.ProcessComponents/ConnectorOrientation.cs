/*
 * Names four sides plus None, which is the default zero value.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
   using System.Windows;
   using System.Windows.Controls;

   public enum ConnectorOrientation
   {
      None, 
      Left, 
      Top, 
      Right, 
      Bottom
   }
}
