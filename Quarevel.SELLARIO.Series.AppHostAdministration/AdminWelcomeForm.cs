/*
 * WPF window with no behavior of its own beyond loading its markup.
 */
namespace Quarevel.SELLARIO.Series.AppHostAdministration
{
    public partial class AdminWelcomeForm : System.Windows.Window
    {
        public AdminWelcomeForm()
        {
            // Builds the XAML-defined controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
