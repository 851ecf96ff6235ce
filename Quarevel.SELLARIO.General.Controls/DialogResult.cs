namespace Quarevel.SELLARIO.General.Controls
{
    using System;

    /// <summary>
    /// Specifies the identifiers to indicate the return value of a dialog box.
    /// </summary>
    [Flags]
    public enum DialogResult
    {
        /// <summary>The dialog box return value is OK (usually sent from a button labeled OK).</summary>
        Ok = 1,

        /// <summary>The dialog box return value is Cancel (usually sent from a button labeled Cancel).</summary>
        Cancel = 2,
    }
}
