namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// Marks the object that stands for a user of the security service (SELLARIOUser).
    /// </summary>
    public interface IUserObject
    {
    }
}
