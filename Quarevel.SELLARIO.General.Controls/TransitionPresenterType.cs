namespace Quarevel.SELLARIO.General.Controls
{
    /// <summary>
    /// Type of transitionPresenter. This property will determine which transitionPresenter effect is to be applied.
    /// </summary>
    public enum TransitionPresenterType
    {
        /// <summary>
        /// Slides the Items in.
        /// </summary>
        Slide,

        /// <summary>
        /// Flips the Items in.
        /// </summary>
        Flip,

        /// <summary>
        /// Rotates the current view away and brings the next views in from the side as if the view were a cube being rotated.
        /// </summary>
        Cube
    }
}
