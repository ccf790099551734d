/*
 * Wraps a DataRow so that its columns behave as named properties, with reads and writes going
 * through GetPropertyValue and SetPropertyValue, which turn DBNull into null and back. The
 * constructor subscribes to the owning table's ColumnChanged event, and the handler re-raises
 * changes to this row as PropertyChanged, named by the column. Rows that are Detached or Deleted
 * are rejected when the adapter is built and again on each get or set. Dispose or the finalizer
 * removes the table subscription once.
 */
using System;
using System.ComponentModel;
using System.Data;
using MelveTor.Exceptions;

namespace MelveTor.Infrastructure.PropertySynchronization {
    /// <summary>
    /// Provides a base implementation for IPropertySynchronizable targeted towards the DataRow class
    /// </summary>
    public class DataRowPropertySynchronizationAdapter : IPropertySynchronizable {
        #region Fields
        private DataTable dataTable;
        private bool disposed;
        #endregion

        #region Construction / Destruction
        /// <summary>
        /// Initialize a data row for property synchronization with a supporting class
        /// </summary>
        /// <param name="dataRow"></param>
        public DataRowPropertySynchronizationAdapter(DataRow dataRow) {
            if (dataRow == null)
                throw new ArgumentNullException("dataRow");

            Row = dataRow;
            // The table is kept so that unsubscribing later detaches from the same table the
            // handler was attached to.
            dataTable = dataRow.Table;

            // Row must already be assigned here because IsValidDataRowState reads Row.RowState.
            if (!IsValidDataRowState())
                throw new ArgumentException(dataRow.RowState.ToString() + " rows can not be adapted for Property Synchronization", "dataRow");

            // Subscribing only after validation means a rejected row leaves no handler attached to
            // the table.
            dataTable.ColumnChanged += Table_ColumnChanged;
        }

        ~DataRowPropertySynchronizationAdapter() {
            Dispose(false);
        }

        /// <summary>
        /// Releases resources in use by the data row adapter
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing) {
            // The disposed flag makes repeated Dispose calls, or Dispose followed by finalization,
            // unsubscribe only once.
            if (!disposed) {
                UnsubscriptFromEvents();
                disposed = true;
            }
        }

        private void UnsubscriptFromEvents() {
            if (dataTable != null)
                dataTable.ColumnChanged -= Table_ColumnChanged;
        }
        #endregion

        /// <summary>
        /// This covers rows that are deleted or detached after construction; for example, calling
        /// Delete() on the row makes the next get or set throw InvalidDataRowStateException.
        /// </summary>
        private void VerifyDataRowState() {
            if (IsValidDataRowState()) return;

            var message = string.Format("Synchronized data row can not retrieve property data with a System.Data.DataRowState: {0}", Row.RowState);
            throw new InvalidDataRowStateException(message);
        }

        private bool IsValidDataRowState() {
            if (Row.RowState == DataRowState.Detached || Row.RowState == DataRowState.Deleted)
                return false;

            return true;
        }


        #region Event Handlers

        private void Table_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            // ColumnChanged fires for every row in the table, so changes to other rows are
            // ignored.
            if (!e.Row.Equals(Row))
                return;
            
            // The column name is used as the property name, so a listener can read the new value
            // back through GetPropertyValue with the same string.
            OnPropertyChanged(e.Column.ColumnName);
        }


        #endregion

        protected void OnPropertyChanged(string propertyName) {
            // Copying the delegate to a local keeps the null check and the call on the same
            // handler list.
            var handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public DataRow Row { get; private set; }
        public event PropertyChangedEventHandler PropertyChanged;

        #region IPropertySynchronizable Overrides
        public object GetPropertyValue(string propertyName) {
            VerifyDataRowState();
            // An unknown column throws here, whereas SetPropertyValue silently ignores it.
            if (!dataTable.Columns.Contains(propertyName)) throw new ArgumentException(string.Format("The DataTable containing this row does not include the column: {0}", propertyName), propertyName);

            var value = Row[propertyName];
            if (value == DBNull.Value) value = null;

            return value;
        }

        public void SetPropertyValue(string propertyName, object value) {
            VerifyDataRowState();
            // Unknown or read-only columns are skipped without error, so a synchronizer can push
            // every property name without checking first.
            if (!dataTable.Columns.Contains(propertyName) || dataTable.Columns[propertyName].ReadOnly) return;

            // A null value is stored as DBNull, which mirrors the DBNull-to-null mapping in
            // GetPropertyValue.
            if (value == null)
                value = DBNull.Value;

            // This assignment raises the table's ColumnChanged event, which comes back through
            // Table_ColumnChanged as a PropertyChanged for this column.
            Row[propertyName] = value;
        }
        #endregion

    }
}
