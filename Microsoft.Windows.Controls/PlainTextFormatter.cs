using System.Windows.Documents;

namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Reads and writes a FlowDocument as plain text; formatting is not kept.
    /// </summary>
    public class PlainTextFormatter : ITextFormatter
    {
        public string GetText(FlowDocument document)
        {
            return new TextRange(document.ContentStart, document.ContentEnd).Text;
        }

        public void SetText(FlowDocument document, string text)
        {
            new TextRange(document.ContentStart, document.ContentEnd).Text = text ?? string.Empty;
        }
    }
}
