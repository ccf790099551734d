/*
 * Exposes one grid column as a property object: every get and set is forwarded to the
 * IBDataGridView, and only the column's index and name are held here, so each read reflects the
 * grid's current state.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public class BColumn
    {
        IBDataGridView _dataGridView;
        int _columnIndex;
        string _columnName;

        public BColumn(IBDataGridView dataGridView, int columnIndex, string columnName)
        {
            this._dataGridView = dataGridView;
            this._columnIndex = columnIndex;
            this._columnName = columnName;
        }

        public bool SuppressZeros
        {
            get { return _dataGridView.GetColumnSuppressZeros(_columnIndex); }
            set { _dataGridView.SetColumnSuppressZeros(_columnIndex, value); }
        }

        /// <summary>
        /// HeaderText and Visible address the column by name, while the other properties use the
        /// index.
        /// </summary>
        public string HeaderText
        {
            get { return _dataGridView.GetColumnHeader(_columnName); }
            set { _dataGridView.SetColumnHeader(_columnName, value); }
        }

        public string Name
        {
            get { return _dataGridView.GetColumnName(_columnIndex); }
            set
            {
                _dataGridView.SetColumnName(_columnIndex, value);
                // Keeping the cached name in step with the rename lets the name-addressed
                // HeaderText and Visible keep finding this column.
                _columnName = value;
            }
        }

        public bool ReadOnly
        {
            get { return _dataGridView.GetColumnReadOnly(_columnIndex); }
            set { _dataGridView.SetColumnReadOnly(_columnIndex, value); }
        }

        public bool Visible
        {
            get { return _dataGridView.GetColumnVisible(_columnName); }
            set { _dataGridView.SetColumnVisible(_columnName, value); }
        }

        public int Width
        {
            get { return _dataGridView.GetColumnWidth(_columnIndex); }
            set { _dataGridView.SetColumnWidth(_columnIndex, value); }
        }

        public string DataPropertyName
        {
            get { return _dataGridView.GetBoundColumnProperty(_columnIndex); }
            set { _dataGridView.SetBoundColumnProperty(_columnIndex, value); }
        }
    }
}
