using System.Windows.Documents;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Turns a FlowDocument into a string and back.
    /// </summary>
    public interface ITextFormatter
    {
        string GetText(FlowDocument document);

        void SetText(FlowDocument document, string text);
    }
}
