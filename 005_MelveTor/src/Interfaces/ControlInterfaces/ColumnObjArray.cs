/*
 * Indexer wrapper that asks the IBDataGridView for a BColumn by position or by name on each
 * access, caching nothing.
 */
namespace MelveTor.Interfaces.ControlInterfaces
{
    public class ColumnObjArray
    {
        IBDataGridView _dataGridView;

        public ColumnObjArray(IBDataGridView dataGridView)
        {
            _dataGridView = dataGridView;
        }

        public BColumn this[int index]
        {
            get { return _dataGridView.GetBColumn(index); }
        }

        public BColumn this[string columnName]
        {
            get { return _dataGridView.GetBColumn(columnName); }
        }
    }
}
