namespace MelveTor.Tools.SchemaTools
{
    /// <summary>
    /// One column for SchemaHelper.CreateColumns: its table, name, SQL type text (for example
    /// "varchar(25)"), whether it takes nulls and its default value.
    /// </summary>
    public class SqlColumnInformation
    {
        public string TableName { get; private set; }
        public string ColumnName { get; private set; }
        public string SqlDataTypeString { get; private set; }
        public bool AllowNulls { get; private set; }
        public object DefaultValue { get; private set; }

        /// <summary>
        /// A nullable column without a default.
        /// </summary>
        public SqlColumnInformation(string tableName, string columnName, string sqlDataTypeString)
            : this(tableName, columnName, sqlDataTypeString, true, null)
        {
        }

        public SqlColumnInformation(string tableName, string columnName, string sqlDataTypeString, bool allowNulls, object defaultValue)
        {
            TableName = tableName;
            ColumnName = columnName;
            SqlDataTypeString = sqlDataTypeString;
            AllowNulls = allowNulls;
            DefaultValue = defaultValue;
        }
    }
}
