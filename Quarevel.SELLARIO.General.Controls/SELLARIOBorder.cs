using System.Windows.Controls;

namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Border of the general controls; the popup picker holds its content in one.
    /// </summary>
    public class SELLARIOBorder : Border
    {
    }
}
