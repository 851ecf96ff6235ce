/*
 * A plain container that a solution download is read into, holding ten lists of what the package
 * brings. Every list starts empty, so a package made by the public parameterless constructor can
 * be filled item by item through the getters. Each setter swaps in a whole list without any check,
 * so a reader that assigns null leaves that getter returning null.
 */
using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.v6.AppHost.Services;
using Quarevel.SELLARIO.v6.Extensible.Services;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// A bought marketplace solution as the download delivers it (XML, read by SELLARIOFileIO):
    /// its forms, columns and their placement, the extensible objects with their libraries and the
    /// custom master pages and page layouts. The account context installs it locally.
    /// </summary>
    [Serializable]
    public class SeriesSolutionPackage
    {
        /// <summary>
        /// The initializers here are the only place the lists get created; nothing else in this
        /// class allocates them.
        /// </summary>
        private List<MBSv6Form> _FormItems = new List<MBSv6Form>();
        private List<MBSv6Column> _Columns = new List<MBSv6Column>();
        private List<DTOFormColumn> _FormColumnAssociations = new List<DTOFormColumn>();
        /// <summary>
        /// These four lists hold the same type, so the list an object sits in is all that separates
        /// controls, events, self services and apps within this class.
        /// </summary>
        private List<SELLARIOExtensibleObject> _ExtensibleControls = new List<SELLARIOExtensibleObject>();
        private List<SELLARIOExtensibleObject> _ExtensibleEvents = new List<SELLARIOExtensibleObject>();
        private List<SELLARIOExtensibleObject> _ExtensibleSelfServices = new List<SELLARIOExtensibleObject>();
        private List<SELLARIOExtensibleObject> _ExtensibleApps = new List<SELLARIOExtensibleObject>();
        private List<DTOExtensionDLL> _DLLConnections = new List<DTOExtensionDLL>();
        /// <summary>
        /// Master pages and page layouts also share one type and differ only by the list they are
        /// kept in.
        /// </summary>
        private List<SeriesCustomTemplate> _ExtensibleMasterPages = new List<SeriesCustomTemplate>();
        private List<SeriesCustomTemplate> _ExtensiblePageLayouts = new List<SeriesCustomTemplate>();

        /// <summary>
        /// The setter replaces the list reference, so earlier holders of the old list keep their
        /// own copy of its contents.
        /// </summary>
        public List<MBSv6Form> FormItems
        {
            get { return _FormItems; }
            set { _FormItems = value; }
        }

        public List<MBSv6Column> Columns
        {
            get { return _Columns; }
            set { _Columns = value; }
        }

        public List<DTOFormColumn> FormColumnAssociations
        {
            get { return _FormColumnAssociations; }
            set { _FormColumnAssociations = value; }
        }

        public List<SELLARIOExtensibleObject> ExtensibleControls
        {
            get { return _ExtensibleControls; }
            set { _ExtensibleControls = value; }
        }

        public List<SELLARIOExtensibleObject> ExtensibleEvents
        {
            get { return _ExtensibleEvents; }
            set { _ExtensibleEvents = value; }
        }

        public List<SELLARIOExtensibleObject> ExtensibleSelfServices
        {
            get { return _ExtensibleSelfServices; }
            set { _ExtensibleSelfServices = value; }
        }

        public List<SELLARIOExtensibleObject> ExtensibleApps
        {
            get { return _ExtensibleApps; }
            set { _ExtensibleApps = value; }
        }

        /// <summary>
        /// The library bytes of each extensible object, found by DTOExtensionDLL.ExtensionGUID.
        /// </summary>
        public List<DTOExtensionDLL> DLLConnections
        {
            get { return _DLLConnections; }
            set { _DLLConnections = value; }
        }

        public List<SeriesCustomTemplate> ExtensibleMasterPages
        {
            get { return _ExtensibleMasterPages; }
            set { _ExtensibleMasterPages = value; }
        }

        public List<SeriesCustomTemplate> ExtensiblePageLayouts
        {
            get { return _ExtensiblePageLayouts; }
            set { _ExtensiblePageLayouts = value; }
        }

        public SeriesSolutionPackage()
        {
        }
    }
}
