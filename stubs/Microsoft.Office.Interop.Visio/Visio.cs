// Stand-in for the Microsoft Office Visio COM interop library (Microsoft.Office.Interop.Visio), which
// no package registry serves; Visio itself is a host program. Only the members that the project
// calls, plain: no Visio stands behind it, so SaveAs writes no file.
namespace Microsoft.Office.Interop.Visio
{
    public class Application
    {
        public bool Visible { get; set; }

        public Documents Documents
        {
            get { return new Documents(); }
        }

        public void Quit()
        {
        }
    }

    public class Documents
    {
        public Document Add(string fileName)
        {
            return new Document();
        }
    }

    public class Document
    {
        /// <summary>0, Visio's answer on success.</summary>
        public short SaveAs(string fileName)
        {
            return 0;
        }

        public void Close()
        {
        }
    }
}
