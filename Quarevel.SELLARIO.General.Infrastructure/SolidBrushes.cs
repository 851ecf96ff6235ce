/*
 * Names two brush kinds: a single border and a visual focus.
 */
namespace Quarevel.SELLARIO.General.Infrastructure
{
    public enum SolidBrushes
    {
        SingleBorder,
        VisualFocus,
    }
}
