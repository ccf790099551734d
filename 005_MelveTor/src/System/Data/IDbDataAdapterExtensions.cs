namespace System.Data
{
    public static class IDbDataAdapterExtensions
    {
        /// <summary>
        /// This adds names to the Fill command.
        /// </summary>
        /// <param name="tableNames">Name of the Tables in the order of sql</param>
        public static void AddTableMappings(this IDbDataAdapter adapter, params string[] tableNames)
        {
            for (int i = 0; i < tableNames.Length; i++)
            {
                // Fill names its result tables "Table", "Table1", "Table2" and so on, so names are
                // matched by position in the batch.
                string systemName = i == 0
                                        ? "Table"
                                        : "Table" + i;

                adapter.TableMappings.Add(systemName, tableNames[i]);
            }
        }
    }
}
