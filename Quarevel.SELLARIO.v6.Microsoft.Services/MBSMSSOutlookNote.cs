/*
 * Declares an empty public class with no members or behavior.
 */
namespace Quarevel.SELLARIO.v6.Microsoft.Services
{
    public class MBSMSSOutlookNote
    {
    }
}
