/*
 * A mouse gesture handler signature plus the four gesture directions: right, down, left and up.
 */
namespace Quarevel.SELLARIO.v5.Infrastructure
{
    public delegate void MouseGestureEventHandler(object sender, MouseGestureEventArgs e);

    public enum MouseGestureType
    {
        Right,
        Down,
        Left,
        Up

    }
}
