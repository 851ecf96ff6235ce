/*
 * Contract for items with a read-only ID, a settable parent ID and a group flag.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

   public interface IGroupable
   {
      Guid ID { get;  }
      Guid ParentID { get; set; }
      bool IsGroup { get; set; }
   }
}
