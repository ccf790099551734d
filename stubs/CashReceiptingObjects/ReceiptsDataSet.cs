// Stand-in for the typed ReceiptsDataSet of the cash receipting program (CashReceiptingObjects, not in this repository): the tables, columns and relations 005 reads.
using System;
using System.Data;

namespace CashReceiptingObjects.DataSets
{
    [Serializable]
    public partial class ReceiptsDataSet : DataSet
    {
        public ReceiptsDataSet()
        {
            DataSetName = "ReceiptsDataSet";
            Tables.Add(new ReceiptsDataTable());
            Tables.Add(new ReceiptPaymentDetailsDataTable());
            Tables.Add(new ReceiptDetailsDataTable());
            Tables.Add(new ReceiptDistributionDetailsDataTable());
            Relations.Add(new DataRelation("FK_Receipts_ReceiptDetails", Tables["Receipts"].Columns["id"], Tables["ReceiptDetails"].Columns["receiptID"], false));
            Relations.Add(new DataRelation("FK_Receipts_ReceiptPaymentDetails", Tables["Receipts"].Columns["id"], Tables["ReceiptPaymentDetails"].Columns["receiptID"], false));
            Relations.Add(new DataRelation("FK_Receipts_ReceiptDistributionDetails", Tables["Receipts"].Columns["id"], Tables["ReceiptDistributionDetails"].Columns["receiptID"], false));
            Relations.Add(new DataRelation("FK_ReceiptPaymentDetails_ReceiptDetails", Tables["ReceiptPaymentDetails"].Columns["id"], Tables["ReceiptDetails"].Columns["receiptPaymentDetailID"], false));
            Relations.Add(new DataRelation("FK_ReceiptDetails_ReceiptDistributionDetails", Tables["ReceiptDetails"].Columns["id"], Tables["ReceiptDistributionDetails"].Columns["receiptDetailID"], false));
        }

        public ReceiptsDataTable Receipts => (ReceiptsDataTable)Tables["Receipts"];
        public ReceiptPaymentDetailsDataTable ReceiptPaymentDetails => (ReceiptPaymentDetailsDataTable)Tables["ReceiptPaymentDetails"];
        public ReceiptDetailsDataTable ReceiptDetails => (ReceiptDetailsDataTable)Tables["ReceiptDetails"];
        public ReceiptDistributionDetailsDataTable ReceiptDistributionDetails => (ReceiptDistributionDetailsDataTable)Tables["ReceiptDistributionDetails"];

        public partial class ReceiptsDataTable : TypedTableBase<ReceiptsRow>
        {
            public ReceiptsDataTable()
            {
                TableName = "Receipts";
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public ReceiptsRow this[int index] => (ReceiptsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public ReceiptsRow NewReceiptsRow() => (ReceiptsRow)NewRow();
            public void AddReceiptsRow(ReceiptsRow row) => Rows.Add(row);
            public ReceiptsRow FindByid(long id) => (ReceiptsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new ReceiptsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ReceiptsRow(builder);
            protected override Type GetRowType() => typeof(ReceiptsRow);
        }

        public partial class ReceiptsRow : DataRow
        {
            internal ReceiptsRow(DataRowBuilder builder) : base(builder) { }
            private ReceiptsDataTable TypedTable => (ReceiptsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public ReceiptDetailsRow[] GetReceiptDetailsRows() => (ReceiptDetailsRow[])GetChildRows(Table.ChildRelations["FK_Receipts_ReceiptDetails"]);
            public ReceiptPaymentDetailsRow[] GetReceiptPaymentDetailsRows() => (ReceiptPaymentDetailsRow[])GetChildRows(Table.ChildRelations["FK_Receipts_ReceiptPaymentDetails"]);
            public ReceiptDistributionDetailsRow[] GetReceiptDistributionDetailsRows() => (ReceiptDistributionDetailsRow[])GetChildRows(Table.ChildRelations["FK_Receipts_ReceiptDistributionDetails"]);
        }

        public partial class ReceiptPaymentDetailsDataTable : TypedTableBase<ReceiptPaymentDetailsRow>
        {
            public ReceiptPaymentDetailsDataTable()
            {
                TableName = "ReceiptPaymentDetails";
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_receiptID = Columns.Add("receiptID", typeof(long));
                c_receiptID.DefaultValue = (long)-1;
                DataColumn c_debitAccountOverride = Columns.Add("debitAccountOverride", typeof(string));
                c_debitAccountOverride.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public ReceiptPaymentDetailsRow this[int index] => (ReceiptPaymentDetailsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn receiptIDColumn => Columns["receiptID"];
            public DataColumn debitAccountOverrideColumn => Columns["debitAccountOverride"];
            public ReceiptPaymentDetailsRow NewReceiptPaymentDetailsRow() => (ReceiptPaymentDetailsRow)NewRow();
            public void AddReceiptPaymentDetailsRow(ReceiptPaymentDetailsRow row) => Rows.Add(row);
            public ReceiptPaymentDetailsRow FindByid(long id) => (ReceiptPaymentDetailsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new ReceiptPaymentDetailsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ReceiptPaymentDetailsRow(builder);
            protected override Type GetRowType() => typeof(ReceiptPaymentDetailsRow);
        }

        public partial class ReceiptPaymentDetailsRow : DataRow
        {
            internal ReceiptPaymentDetailsRow(DataRowBuilder builder) : base(builder) { }
            private ReceiptPaymentDetailsDataTable TypedTable => (ReceiptPaymentDetailsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long receiptID { get => (long)this[TypedTable.receiptIDColumn]; set => this[TypedTable.receiptIDColumn] = value; }
            public string debitAccountOverride { get => (string)this[TypedTable.debitAccountOverrideColumn]; set => this[TypedTable.debitAccountOverrideColumn] = value; }
            public ReceiptsRow ReceiptsRow { get => (ReceiptsRow)GetParentRow(Table.ParentRelations["FK_Receipts_ReceiptPaymentDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_Receipts_ReceiptPaymentDetails"]); }
            public ReceiptDetailsRow[] GetReceiptDetailsRows() => (ReceiptDetailsRow[])GetChildRows(Table.ChildRelations["FK_ReceiptPaymentDetails_ReceiptDetails"]);
        }

        public partial class ReceiptDetailsDataTable : TypedTableBase<ReceiptDetailsRow>
        {
            public ReceiptDetailsDataTable()
            {
                TableName = "ReceiptDetails";
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_receiptID = Columns.Add("receiptID", typeof(long));
                c_receiptID.DefaultValue = (long)-1;
                DataColumn c_receiptPaymentDetailID = Columns.Add("receiptPaymentDetailID", typeof(long));
                c_receiptPaymentDetailID.DefaultValue = (long)-1;
                DataColumn c_debitAccountOverride = Columns.Add("debitAccountOverride", typeof(string));
                c_debitAccountOverride.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public ReceiptDetailsRow this[int index] => (ReceiptDetailsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn receiptIDColumn => Columns["receiptID"];
            public DataColumn receiptPaymentDetailIDColumn => Columns["receiptPaymentDetailID"];
            public DataColumn debitAccountOverrideColumn => Columns["debitAccountOverride"];
            public ReceiptDetailsRow NewReceiptDetailsRow() => (ReceiptDetailsRow)NewRow();
            public void AddReceiptDetailsRow(ReceiptDetailsRow row) => Rows.Add(row);
            public ReceiptDetailsRow FindByid(long id) => (ReceiptDetailsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new ReceiptDetailsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ReceiptDetailsRow(builder);
            protected override Type GetRowType() => typeof(ReceiptDetailsRow);
        }

        public partial class ReceiptDetailsRow : DataRow
        {
            internal ReceiptDetailsRow(DataRowBuilder builder) : base(builder) { }
            private ReceiptDetailsDataTable TypedTable => (ReceiptDetailsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long receiptID { get => (long)this[TypedTable.receiptIDColumn]; set => this[TypedTable.receiptIDColumn] = value; }
            public long receiptPaymentDetailID { get => (long)this[TypedTable.receiptPaymentDetailIDColumn]; set => this[TypedTable.receiptPaymentDetailIDColumn] = value; }
            public string debitAccountOverride { get => (string)this[TypedTable.debitAccountOverrideColumn]; set => this[TypedTable.debitAccountOverrideColumn] = value; }
            public ReceiptsRow ReceiptsRow { get => (ReceiptsRow)GetParentRow(Table.ParentRelations["FK_Receipts_ReceiptDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_Receipts_ReceiptDetails"]); }
            public ReceiptPaymentDetailsRow ReceiptPaymentDetailsRow { get => (ReceiptPaymentDetailsRow)GetParentRow(Table.ParentRelations["FK_ReceiptPaymentDetails_ReceiptDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_ReceiptPaymentDetails_ReceiptDetails"]); }
            public ReceiptDistributionDetailsRow[] GetReceiptDistributionDetailsRows() => (ReceiptDistributionDetailsRow[])GetChildRows(Table.ChildRelations["FK_ReceiptDetails_ReceiptDistributionDetails"]);
        }

        public partial class ReceiptDistributionDetailsDataTable : TypedTableBase<ReceiptDistributionDetailsRow>
        {
            public ReceiptDistributionDetailsDataTable()
            {
                TableName = "ReceiptDistributionDetails";
                DataColumn c_id = Columns.Add("id", typeof(long));
                c_id.AutoIncrement = true; c_id.AutoIncrementSeed = -1; c_id.AutoIncrementStep = -1;
                DataColumn c_receiptID = Columns.Add("receiptID", typeof(long));
                c_receiptID.DefaultValue = (long)-1;
                DataColumn c_receiptDetailID = Columns.Add("receiptDetailID", typeof(long));
                c_receiptDetailID.DefaultValue = (long)-1;
                DataColumn c_debitGLNumber = Columns.Add("debitGLNumber", typeof(string));
                c_debitGLNumber.DefaultValue = "";
                DataColumn c_bankCode = Columns.Add("bankCode", typeof(string));
                c_bankCode.DefaultValue = "";
                PrimaryKey = new[] { c_id };
            }

            public int Count => Rows.Count;
            public ReceiptDistributionDetailsRow this[int index] => (ReceiptDistributionDetailsRow)Rows[index];
            public DataColumn idColumn => Columns["id"];
            public DataColumn receiptIDColumn => Columns["receiptID"];
            public DataColumn receiptDetailIDColumn => Columns["receiptDetailID"];
            public DataColumn debitGLNumberColumn => Columns["debitGLNumber"];
            public DataColumn bankCodeColumn => Columns["bankCode"];
            public ReceiptDistributionDetailsRow NewReceiptDistributionDetailsRow() => (ReceiptDistributionDetailsRow)NewRow();
            public void AddReceiptDistributionDetailsRow(ReceiptDistributionDetailsRow row) => Rows.Add(row);
            public ReceiptDistributionDetailsRow FindByid(long id) => (ReceiptDistributionDetailsRow)Rows.Find(new object[] { id });
            protected override DataTable CreateInstance() => new ReceiptDistributionDetailsDataTable();
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) => new ReceiptDistributionDetailsRow(builder);
            protected override Type GetRowType() => typeof(ReceiptDistributionDetailsRow);
        }

        public partial class ReceiptDistributionDetailsRow : DataRow
        {
            internal ReceiptDistributionDetailsRow(DataRowBuilder builder) : base(builder) { }
            private ReceiptDistributionDetailsDataTable TypedTable => (ReceiptDistributionDetailsDataTable)Table;
            public long id { get => (long)this[TypedTable.idColumn]; set => this[TypedTable.idColumn] = value; }
            public long receiptID { get => (long)this[TypedTable.receiptIDColumn]; set => this[TypedTable.receiptIDColumn] = value; }
            public long receiptDetailID { get => (long)this[TypedTable.receiptDetailIDColumn]; set => this[TypedTable.receiptDetailIDColumn] = value; }
            public string debitGLNumber { get => (string)this[TypedTable.debitGLNumberColumn]; set => this[TypedTable.debitGLNumberColumn] = value; }
            public string bankCode { get => (string)this[TypedTable.bankCodeColumn]; set => this[TypedTable.bankCodeColumn] = value; }
            public ReceiptsRow ReceiptsRow { get => (ReceiptsRow)GetParentRow(Table.ParentRelations["FK_Receipts_ReceiptDistributionDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_Receipts_ReceiptDistributionDetails"]); }
            public ReceiptDetailsRow ReceiptDetailsRow { get => (ReceiptDetailsRow)GetParentRow(Table.ParentRelations["FK_ReceiptDetails_ReceiptDistributionDetails"]); set => SetParentRow(value, Table.ParentRelations["FK_ReceiptDetails_ReceiptDistributionDetails"]); }
        }
    }
}
