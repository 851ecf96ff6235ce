namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// The WPF rich text box with a TextFormatter, which reads and writes its document as a
    /// string. Plain text unless another formatter is set.
    /// </summary>
    public class RichTextBox : System.Windows.Controls.RichTextBox
    {
        private ITextFormatter _textFormatter = new PlainTextFormatter();

        public ITextFormatter TextFormatter
        {
            get { return _textFormatter; }
            set { _textFormatter = value; }
        }
    }
}
