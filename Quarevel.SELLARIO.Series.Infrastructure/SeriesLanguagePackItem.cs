/*
 * Holds five string values as one item, each property reading and writing its own private field
 * with no checks, so null or empty values pass through unchanged.
 */
using System;

namespace Quarevel.SELLARIO.Series.Infrastructure
{
    /// <summary>
    /// Runtime serialization stores the private fields by their names, so renaming any of them
    /// breaks reading data saved before the rename.
    /// </summary>
    [Serializable]
    public class SeriesLanguagePackItem
    {
        #region Private Variables
        string _Language;
        string _LabelID;
        string _Label;
        string _ToolTip;
        string _Description;
        #endregion Private Variables

        public string Language
        {
            get { return _Language; }
            set { _Language = value; }
        }

        public string LabelID
        {
            get { return _LabelID; }
            set { _LabelID = value; }
        }

        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }

        public string ToolTip
        {
            get { return _ToolTip; }
            set { _ToolTip = value; }
        }

        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
