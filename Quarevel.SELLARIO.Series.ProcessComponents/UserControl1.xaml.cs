/*
 * Code-behind for a plain user control whose constructor only builds the content defined in its
 * XAML.
 */
namespace Quarevel.SELLARIO.Series.ProcessComponents
{
    using System.Windows;
    using System.Windows.Controls;

   /// <summary>
   /// Interaction logic for UserControl1.xaml
   /// </summary>
   public partial class UserControl1 : UserControl
    {
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
