/*
 * Serializable data holder for two Guid values and a byte array. The properties only store and
 * return what callers assign, with no checks or copying. A new instance holds default Guids and a
 * null array until they are set.
 */
using System;


namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    [Serializable]
    public class DTOExtensionDLL
    {
        private Guid _ExtensionGUID;
        private Byte[] _arr;
        private Guid _DllGUID;


        public Guid ExtensionGUID
        {
            get { return _ExtensionGUID; }
            set { _ExtensionGUID = value; }
        }

        public Byte[] ObjectArray
        {
            get { return _arr; }
            set { _arr = value; }
        }

        public Guid DllGUID
        {
            get { return _DllGUID; }
            set { _DllGUID = value; }
        }

        public DTOExtensionDLL()
        {
        }
    }
}
