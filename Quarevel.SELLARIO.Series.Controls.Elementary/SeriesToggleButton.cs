using System.Windows;
using System.Windows.Controls;
using Quarevel.SELLARIO.Series.Controls.Base;
using Quarevel.SELLARIO.Series.Infrastructure;

namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Toggle Button
    /// </summary>
    public class SeriesToggleButton : SeriesToggleButtonBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesToggleButton"/> class.
        /// </summary>
        public SeriesToggleButton()
        {
        }
    }
}
