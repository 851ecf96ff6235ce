/*
 * Names two list kinds, with Task as 0 and Notice as 1.
 */
namespace Quarevel.SELLARIO.v6.Organizer.Services
{
    public enum SELLARIOOrganizerListType
    {
        Task = 0,
        Notice = 1,
    }
}
