using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    /// <summary>
    /// Process-wide single instance holding the extension assemblies of the signed-in tenant, so
    /// extensions are started from memory instead of reading the database each time.
    /// </summary>
    public sealed class SELLARIOExtensibleInstance
    {
        private SELLARIOExtensibleInstance()
        {
        }
        private static SELLARIOExtensibleInstance instance = null;
        private static readonly object padlock = new object();

        public static SELLARIOExtensibleInstance ME
        {
            get
            {
                lock (padlock)
                {
                    if (instance == null)
                    {
                        instance = new SELLARIOExtensibleInstance();
                    }
                    return instance;
                }
            }
        }

        private List<tblDllBinary> _Binaries = new List<tblDllBinary>();
        public List<tblDllBinary> Binaries
        {
            get { return _Binaries; }
            set { _Binaries = value; }
        }

        /// <summary>
        /// Replaces Binaries with all assemblies of the tenant. Without a context the list stays
        /// as it was.
        /// </summary>
        public void LoadBinaries(Guid principalGUID)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    Binaries = context.tblDllBinary.Where(query => query.PrincipalGUID == principalGUID).ToList();
                }
            }
        }
    }
}
