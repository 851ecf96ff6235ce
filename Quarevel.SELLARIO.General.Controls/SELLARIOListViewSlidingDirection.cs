/*
 * Defines four list view sliding directions and a flags enum of axes.
 */
using System;

namespace Quarevel.SELLARIO.General.Controls
{
    public enum SELLARIOListViewSlidingDirection
    {
        Left,
        Up,
        Right,
        Down
    }

    [Flags]
    public enum SELLARIOSlidingDirection
    {
        /// <summary>
        /// Both equals 3, Vertical and Horizontal together.
        /// </summary>
        Both = 1 | 2,
        Vertical = 1,
        Horizontal = 2
    }
}
