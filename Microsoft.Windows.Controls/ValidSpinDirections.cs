using System;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Directions in which a Spinner may currently spin.
    /// </summary>
    [Flags]
    public enum ValidSpinDirections
    {
        None = 0,
        Increase = 1,
        Decrease = 2,
    }
}
