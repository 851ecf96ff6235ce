/*
 * Plain data holder that MBSv6LanguagePack.Load fills from tblLabel rows by copying LabelID,
 * Language and Label. It has no change tracking.
 */
namespace Quarevel.SELLARIO.v6.Globalization.Services
{
    /// <summary>
    /// The text (Label) of a label (LabelID) in one language.
    /// </summary>
    public class MBSv6Label
    {
        /// <summary>
        /// Each field starts as an empty string, so a property returns null only after null is
        /// assigned.
        /// </summary>
        private string _LabelID = string.Empty;
        public string LabelID
        {
            get { return _LabelID; }
            set { _LabelID = value; }
        }

        private string _Language = string.Empty;
        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        private string _Label = string.Empty;
        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }
    }
}
