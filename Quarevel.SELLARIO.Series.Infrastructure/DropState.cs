/*
 * Two drop outcomes numbered from 1, so the default value 0 matches neither member.
 */
namespace Quarevel.SELLARIO.Series.Infrastructure
{
    public enum DropState
    {
        CanDrop = 1,
        CannotDrop = 2
    }
}
