// Typed DataSet SiteSearchResultSummaryDataSet: the tables, columns and relations the code reads (its .xsd was not part of the first commit).
using System;
using System.Data;
using MelveTor.DataSets;

namespace MelveTor.Web.DataSets
{
    [Serializable]
    public partial class SiteSearchResultSummaryDataSet : DataSet
    {
        public SiteSearchResultSummaryDataSet()
        {
            DataSetName = "SiteSearchResultSummaryDataSet";
            Tables.Add(new KeyFieldsDataTable());
        }

        public KeyFieldsDataTable KeyFields => (KeyFieldsDataTable)Tables["KeyFields"];

        public partial class KeyFieldsDataTable : TypedDataTable<KeyFieldsRow>
        {
            public KeyFieldsDataTable() : base("KeyFields", builder => new KeyFieldsRow(builder))
            {
                DataColumn c_application = Columns.Add("application", typeof(int));
                DataColumn c_recordKey = Columns.Add("recordKey", typeof(string));
                DataColumn c_itemType = Columns.Add("itemType", typeof(int));
                DataColumn c_value = Columns.Add("value", typeof(string));
            }

            public DataColumn applicationColumn => Columns["application"];
            public DataColumn recordKeyColumn => Columns["recordKey"];
            public DataColumn itemTypeColumn => Columns["itemType"];
            public DataColumn valueColumn => Columns["value"];
            public KeyFieldsRow NewKeyFieldsRow() => (KeyFieldsRow)NewRow();
            public void AddKeyFieldsRow(KeyFieldsRow row) => Rows.Add(row);
            public KeyFieldsRow AddKeyFieldsRow(int application, string recordKey, int itemType, string value)
            {
                KeyFieldsRow row = NewKeyFieldsRow();
                row.application = application;
                row.recordKey = recordKey;
                row.itemType = itemType;
                row.value = value;
                Rows.Add(row);
                return row;
            }
        }

        public partial class KeyFieldsRow : DataRow
        {
            internal KeyFieldsRow(DataRowBuilder builder) : base(builder) { }
            private KeyFieldsDataTable TypedTable => (KeyFieldsDataTable)Table;
            public int application { get => (int)this[TypedTable.applicationColumn]; set => this[TypedTable.applicationColumn] = value; }
            public string recordKey { get => (string)this[TypedTable.recordKeyColumn]; set => this[TypedTable.recordKeyColumn] = value; }
            public int itemType { get => (int)this[TypedTable.itemTypeColumn]; set => this[TypedTable.itemTypeColumn] = value; }
            public string value { get => (string)this[TypedTable.valueColumn]; set => this[TypedTable.valueColumn] = value; }
        }
    }
}
