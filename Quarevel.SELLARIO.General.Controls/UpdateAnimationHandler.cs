/*
 * Declares the callback signature for animation updates: sender plus animation arguments.
 */
namespace Quarevel.SELLARIO.General.Controls
{
    public delegate void UpdateAnimationHandler(object objSender, AnimationEventArgs animationArgs);
}
