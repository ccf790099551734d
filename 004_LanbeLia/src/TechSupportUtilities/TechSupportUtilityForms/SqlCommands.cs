namespace LanbeLia.TechSupportUtilities.TechSupportUtilityForms
{
    /// <summary>
    /// The pre-defined commands of the SQL script executor, by position: the first two fetch data,
    /// the third is a script that runs as it is, in a transaction.
    /// </summary>
    public static class SqlCommands
    {
        public static readonly string[] Commands = { "List Tables With Row Counts", "List Database Files", "Rebuild All Indexes" };

        private static readonly string[] _CommandTexts =
        {
            "SELECT t.name AS TableName, SUM(p.rows) AS [RowCount] FROM sys.tables t JOIN sys.partitions p ON p.object_id = t.object_id AND p.index_id IN (0, 1) GROUP BY t.name ORDER BY t.name",
            "SELECT name, physical_name, type_desc, size * 8 / 1024 AS SizeMB FROM sys.database_files",
            "EXEC sp_MSforeachtable 'ALTER INDEX ALL ON ? REBUILD'"
        };

        public static string GetSqlCommandText(int index)
        {
            return _CommandTexts[index];
        }
    }
}
