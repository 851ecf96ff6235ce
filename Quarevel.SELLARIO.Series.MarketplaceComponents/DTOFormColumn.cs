using System;

namespace Quarevel.SELLARIO.Series.MarketplaceComponents
{
    /// <summary>
    /// One column of one form in a solution package: how the column is placed on the form. Installing
    /// a package rewrites FormGUID and ColumnGUID to the local form and column.
    /// </summary>
    [Serializable]
    public class DTOFormColumn
    {
        private Guid _FormGUID;
        private Guid _ColumnGUID;
        private string _EditType;
        private string _ControlType;
        private string _ItemsSource;
        private string _ColumnCategory;
        private int _ColumnOrder;

        public Guid FormGUID
        {
            get { return _FormGUID; }
            set { _FormGUID = value; }
        }

        public Guid ColumnGUID
        {
            get { return _ColumnGUID; }
            set { _ColumnGUID = value; }
        }

        public string EditType
        {
            get { return _EditType; }
            set { _EditType = value; }
        }

        /// <summary>
        /// For "ItemsComboBox" ItemsSource names the form that gives the items.
        /// </summary>
        public string ControlType
        {
            get { return _ControlType; }
            set { _ControlType = value; }
        }

        public string ItemsSource
        {
            get { return _ItemsSource; }
            set { _ItemsSource = value; }
        }

        public string ColumnCategory
        {
            get { return _ColumnCategory; }
            set { _ColumnCategory = value; }
        }

        public int ColumnOrder
        {
            get { return _ColumnOrder; }
            set { _ColumnOrder = value; }
        }

        public DTOFormColumn()
        {
        }
    }
}
