using System;
using System.Data;

namespace MelveTor.DataSets
{
    /// <summary>
    /// What every table of the typed DataSets shares: typed rows, Count and the row indexer.
    /// </summary>
    public abstract class TypedDataTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
    {
        private readonly Func<DataRowBuilder, TRow> _newRow;

        protected TypedDataTable(string tableName, Func<DataRowBuilder, TRow> newRow)
        {
            TableName = tableName;
            _newRow = newRow;
        }

        public int Count => Rows.Count;

        public TRow this[int index] => (TRow)Rows[index];

        protected override DataTable CreateInstance() => (DataTable)Activator.CreateInstance(GetType());

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => _newRow(builder);

        protected override Type GetRowType() => typeof(TRow);
    }
}
