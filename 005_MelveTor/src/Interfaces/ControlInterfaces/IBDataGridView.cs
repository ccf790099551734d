/*
 * Grid abstraction that keeps grid positions apart from the bound DataTable. Column settings are
 * reached by display index or by column name, and GetBoundColumnIndex and DataRowFromGridIndex
 * translate between grid coordinates and bound data.
 */
using System.Data;
using MelveTor.Interfaces.ControlInterfaces;

namespace MelveTor.Interfaces.ControlInterfaces
{
    /// <summary>
    /// Some of these items are exclusively for BDataGridViews inside grid popups
    /// at the moment. This need to be separated somehow.
    /// </summary>
    public interface IBDataGridView
    {
		#region Properties

		/// <summary>
		/// Column objects live in a ColumnObjArray; GetBColumn looks one up by index or by name.
		/// </summary>
		ColumnObjArray BColumns { get; }
		BColumn GetBColumn(int index);
		BColumn GetBColumn(string columnName);
		DataTable BoundDataTable { get; }

        /// <summary>
        /// Settable painting flag, one of only two settable-style members alongside the column
        /// setters.
        /// </summary>
        bool FreezePainting { get; set; }

        #endregion

        #region Methods

        void RemoveColumn(string columnName);
        /// <summary>
        /// The insertIndex overload takes a position for the new column; the other takes only name
        /// and type.
        /// </summary>
        void AddColumn(string columnName, GridColumnTypes columnType);
        void AddColumn(string columnName, GridColumnTypes columnType, int insertIndex);
        void SetCellFocus(bool clearValue, int rowIndex, int columnIndex);
        void RefreshBindingSource();
        /// <summary>
        /// Maps a grid row index to a DataRow.
        /// </summary>
        DataRow DataRowFromGridIndex(int gridRowIndex);
        /// <summary>
        /// GetColumnIndex takes a column name and GetBoundColumnIndex a bound field name, as two
        /// separate lookups.
        /// </summary>
        int GetColumnIndex(string columnName);
		int GetBoundColumnIndex(string fieldName);
		void ShowGridErrorBalloon(int rowIndex, int columnIndex, string message);
        /// <summary>
        /// Column getters and setters come in pairs; name, read-only, zero suppression and width
        /// key on index, while header and visibility key on column name.
        /// </summary>
        void SetColumnName(int columnIndex, string name);
        string GetColumnName(int columnIndex);
        void SetColumnReadOnly(int columnIndex, bool value);
        bool GetColumnReadOnly(int columnIndex);
		void SetColumnHeader(string columnName, string headerText);
		string GetColumnHeader(string columnName);
		void SetColumnVisible(string columnName, bool visible);
		bool GetColumnVisible(string columnName);
		void SetColumnSuppressZeros(int columnIndex, bool value);
        bool GetColumnSuppressZeros(int columnIndex);
        void SetColumnWidth(int columnIndex, int value);
        int GetColumnWidth(int columnIndex);
		/// <summary>
		/// Takes a DataTable to bind to.
		/// </summary>
		void UpdateDataBindings(DataTable table);
        /// <summary>
        /// Value type lookup has both a name overload and an index overload.
        /// </summary>
        System.Type GetColumnValueType(string columnName);
        System.Type GetColumnValueType(int columnIndex);
        object GetCellValue(int rowIndex, int columnIndex);
		/// <summary>
		/// ClearRows and AddRows work with row counts rather than DataRows.
		/// </summary>
		void ClearRows();
		void AddRows(int numberOfRows);
		/// <summary>
		/// Get and set pair for a column's bound property string, keyed by column index.
		/// </summary>
		string GetBoundColumnProperty(int columnIndex);
		void SetBoundColumnProperty(int columnIndex, string value);
		int GetRowCount();
		void Invalidate();
        #endregion
    }
}
