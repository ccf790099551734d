// Typed DataSet ReportDictionaryFieldsDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;

namespace MelveTor.DataSets
{
    [Serializable]
    public partial class ReportDictionaryFieldsDataSet : DataSet
    {
        public ReportDictionaryFieldsDataSet()
        {
            DataSetName = "ReportDictionaryFieldsDataSet";
            Tables.Add(new TablesDataTable());
            Tables.Add(new ColumnsDataTable());
            Relations.Add(new DataRelation("Tables_Columns", Tables["Tables"].Columns["Tables_Id"], Tables["Columns"].Columns["Tables_Id"], false) { Nested = true });
        }

        public TablesDataTable _Tables => (TablesDataTable)Tables["Tables"];
        public ColumnsDataTable _Columns => (ColumnsDataTable)Tables["Columns"];

        public partial class TablesDataTable : TypedDataTable<TablesRow>
        {
            public TablesDataTable() : base("Tables", builder => new TablesRow(builder))
            {
                DataColumn c_Tables_Id = Columns.Add("Tables_Id", typeof(int));
                c_Tables_Id.ColumnMapping = MappingType.Hidden;
                c_Tables_Id.AutoIncrement = true; c_Tables_Id.AutoIncrementSeed = -1; c_Tables_Id.AutoIncrementStep = -1;
                DataColumn c_tableName = Columns.Add("tableName", typeof(string));
                PrimaryKey = new[] { c_Tables_Id };
            }

            public DataColumn Tables_IdColumn => Columns["Tables_Id"];
            public DataColumn tableNameColumn => Columns["tableName"];
            public TablesRow NewTablesRow() => (TablesRow)NewRow();
            public void AddTablesRow(TablesRow row) => Rows.Add(row);
            public TablesRow FindByTables_Id(int Tables_Id) => (TablesRow)Rows.Find(new object[] { Tables_Id });
        }

        public partial class TablesRow : DataRow
        {
            internal TablesRow(DataRowBuilder builder) : base(builder) { }
            private TablesDataTable TypedTable => (TablesDataTable)Table;
            public int Tables_Id { get => (int)this[TypedTable.Tables_IdColumn]; set => this[TypedTable.Tables_IdColumn] = value; }
            public string tableName { get => (string)this[TypedTable.tableNameColumn]; set => this[TypedTable.tableNameColumn] = value; }
            public ColumnsRow[] GetColumnsRows() => (ColumnsRow[])GetChildRows(Table.ChildRelations["Tables_Columns"]);
        }

        public partial class ColumnsDataTable : TypedDataTable<ColumnsRow>
        {
            public ColumnsDataTable() : base("Columns", builder => new ColumnsRow(builder))
            {
                DataColumn c_fieldName = Columns.Add("fieldName", typeof(string));
                DataColumn c_friendlyName = Columns.Add("friendlyName", typeof(string));
                DataColumn c_Tables_Id = Columns.Add("Tables_Id", typeof(int));
                c_Tables_Id.ColumnMapping = MappingType.Hidden;
            }

            public DataColumn fieldNameColumn => Columns["fieldName"];
            public DataColumn friendlyNameColumn => Columns["friendlyName"];
            public DataColumn Tables_IdColumn => Columns["Tables_Id"];
            public ColumnsRow NewColumnsRow() => (ColumnsRow)NewRow();
            public void AddColumnsRow(ColumnsRow row) => Rows.Add(row);
        }

        public partial class ColumnsRow : DataRow
        {
            internal ColumnsRow(DataRowBuilder builder) : base(builder) { }
            private ColumnsDataTable TypedTable => (ColumnsDataTable)Table;
            public string fieldName { get => (string)this[TypedTable.fieldNameColumn]; set => this[TypedTable.fieldNameColumn] = value; }
            public string friendlyName { get => (string)this[TypedTable.friendlyNameColumn]; set => this[TypedTable.friendlyNameColumn] = value; }
            public int Tables_Id { get => (int)this[TypedTable.Tables_IdColumn]; set => this[TypedTable.Tables_IdColumn] = value; }
            public TablesRow TablesRow { get => (TablesRow)GetParentRow(Table.ParentRelations["Tables_Columns"]); set => SetParentRow(value, Table.ParentRelations["Tables_Columns"]); }
        }
    }
}
