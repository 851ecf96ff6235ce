namespace Quarevel.SELLARIO.Series.Controls.Elementary
{
    /// <summary>
    /// Represents a Expander
    /// </summary>
    public class SeriesExpander : Quarevel.SELLARIO.Series.Controls.Base.SeriesExpanderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SeriesExpander"/> class.
        /// </summary>
        public SeriesExpander()
        {

        }
        /// <summary>
        /// Initializes the <see cref="SeriesExpander"/> class.
        /// </summary>
        static SeriesExpander()
        {
            // Makes the control look up a style keyed on SeriesExpander instead of the base type's
            // style.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SeriesExpander), new System.Windows.FrameworkPropertyMetadata(typeof(SeriesExpander)));
        }
    }
}
