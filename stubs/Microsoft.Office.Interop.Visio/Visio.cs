// Stand-in for the Microsoft Office Visio COM interop library (Microsoft.Office.Interop.Visio), which
// no package registry serves; Visio itself is a host program. Only the members that the project
// calls. Drawings live in memory: SaveAs takes the file name but writes no file.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Visio
{
    public class Application
    {
        private readonly Documents _Documents = new Documents();

        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return _Documents; }
        }

        /// <summary>Closes every open drawing.</summary>
        public void Quit()
        {
            _Documents.List.Clear();
        }
    }

    public class Documents
    {
        internal readonly List<Document> List = new List<Document>();

        public Document Add(string fileName)
        {
            Document doc = new Document(this);
            List.Add(doc);
            return doc;
        }
    }

    public class Document
    {
        private readonly Documents _Owner;

        internal Document(Documents owner)
        {
            _Owner = owner;
        }

        public string FullName { get; private set; }

        /// <summary>Returns 0 like Visio's SaveAs on success.</summary>
        public short SaveAs(string fileName)
        {
            FullName = fileName;
            return 0;
        }

        public void Close()
        {
            _Owner.List.Remove(this);
        }
    }
}
