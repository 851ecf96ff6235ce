using System;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    /// <summary>
    /// The commands of a screen's data context.
    /// </summary>
    public interface IContext
    {
        void New(Type type);

        void Save();

        void Delete();

        void Load();
    }
}
