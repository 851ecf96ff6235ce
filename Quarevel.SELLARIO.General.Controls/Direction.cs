namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Direction to slide transitionPresenter.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Values are implicit, 0 to 3, so reordering members changes their numbers.
        /// </summary>
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }
}
