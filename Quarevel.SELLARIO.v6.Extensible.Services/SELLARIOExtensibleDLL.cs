using System;
using System.IO;
using System.Linq;
using Quarevel.SELLARIO.General.Infrastructure;

namespace Quarevel.SELLARIO.v6.Extensible.Services
{
    /// <summary>
    /// An extension assembly stored in tblDllBinary. FileName is the name part of the file it
    /// was read from; extension entries point to it through their DllReferenceGUID.
    /// </summary>
    public class SELLARIOExtensibleDLL : SELLARIOBaseObject
    {
        private Guid _MandantGUID;
        public Guid MandantGUID
        {
            get { return _MandantGUID; }
            set { _MandantGUID = value; }
        }

        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        /// <summary>
        /// Returns the stored assembly without its bytes, or null when no row has this GUID or no
        /// context is available.
        /// </summary>
        public static SELLARIOExtensibleDLL GetItem(Guid guid)
        {
            using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
            {
                if (context != null)
                {
                    return context.tblDllBinary.Where(query => query.GUID == guid).Select(query => new SELLARIOExtensibleDLL
                    {
                        GUID = query.GUID,
                        Title = query.FileName,
                        MandantGUID = query.PrincipalGUID,
                        FileName = query.FileName
                    }).FirstOrDefault();
                }
            }
            return null;
        }

        /// <summary>
        /// Stores the bytes of the file under a new GUID for the tenant and returns the stored
        /// entry, or null when saving failed.
        /// </summary>
        public static SELLARIOExtensibleDLL CreateItem(string fullFileName, Guid principalGUID, byte[] data)
        {
            Guid guid = Guid.NewGuid();
            try
            {
                using (sellario6extensibleEntities context = SELLARIOExtensibleDataContext.GetContext())
                {
                    if (context == null) return null;

                    tblDllBinary item = new tblDllBinary();
                    item.GUID = guid;
                    item.PrincipalGUID = principalGUID;
                    item.FileName = Path.GetFileName(fullFileName);
                    item.ByteArr = data;

                    context.tblDllBinary.AddObject(item);
                    context.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                SELLARIOErrorLogging.CreateOrAppendFileWithSimpleText("errors", "txt", ex.StackTrace.ToString());
                return null;
            }
            return GetItem(guid);
        }
    }
}
