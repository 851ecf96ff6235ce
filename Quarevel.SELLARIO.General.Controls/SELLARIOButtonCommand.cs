/*
 * Names the commands a button can carry, with empty as the zero default.
 */
namespace Quarevel.SELLARIO.General.Controls
{
    public enum SELLARIOButtonCommand
    {
        empty = 0,
        addRelatedWorkItem = 1,
        addRelatedMilestone = 2,
        addRelatedTestCase = 3,
        addRelatedTestStep = 4,
    }
}
