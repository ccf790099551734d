/*
 * Holds one sort field: a table name, a column name and a sort order, with a dirty flag that the
 * setters raise only when the value actually changes. Values given to the constructor leave the
 * entry clean.
 */
namespace LanbeLia.Reporting.Forms
{
    public class SortFieldData
    {
        private bool _IsDirty = false;
        private string _TableName = "";
        private string _ColumnName = "";
        /// <summary>
        /// Starts at the enum's default value, so setting that same value leaves the entry clean.
        /// </summary>
        private MelveTor.Reporting.SortOrderType _SortOrder;

        public bool IsDirty { get { return _IsDirty; } }
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName == value) { return; }
                _TableName = value;
                _IsDirty = true;
            }
        }        
        public string ColumnName
        {
            get { return _ColumnName; }
            set
            {
                if (_ColumnName == value) { return; }
                _ColumnName = value;
                _IsDirty = true;
            }
        }

        public MelveTor.Reporting.SortOrderType SortOrder
        {
            get { return _SortOrder; }
            set
            {
                if (_SortOrder == value) { return; }
                _SortOrder = value;
                _IsDirty = true;
            }
        }

        public SortFieldData(string tableName, string columnName)
        {
            _TableName = tableName;
            _ColumnName = columnName;
        }

        /// <summary>
        /// Gives "Table.Column", so "Orders" and "Id" give "Orders.Id"; an empty part still leaves
        /// the dot.
        /// </summary>
        public override string ToString()
        {
            return TableName + "." + ColumnName;
        }

        /// <summary>
        /// True when either name is null or empty; the sort order is not checked.
        /// </summary>
        public bool IsEmpty()
        {
            return ((string.IsNullOrEmpty(TableName) == true) || (string.IsNullOrEmpty(ColumnName) == true));
        }

        public void SetAsDirty()
        {
            _IsDirty = true;
        }

        /// <summary>
        /// Unlike the parameterless overload, this one can also clear the flag.
        /// </summary>
        public void SetAsDirty(bool isDirty)
        {
            _IsDirty = isDirty;
        }
    }
}
