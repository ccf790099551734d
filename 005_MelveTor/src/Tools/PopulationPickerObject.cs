using System;
using MelveTor.Tools.HTMLTools;
using MelveTor.Data;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools
{
    /// <summary>
    /// Provides utility methods for retrieving population descriptions.
    /// </summary>
    public static class PopulationPickerObject
    {
        /// <summary>
        /// Gets the corresponding WHERE clause of the specified <see cref="Population"/>.
        /// </summary>
        /// <param name="whereClause">The resultant where clause.</param>
        /// <param name="tableInfo">The <see cref="TableInformation"/> to evaluate.</param>
        /// <param name="population">The <see cref="Population"/> to evaluate.</param>
        /// <param name="userMarkerID">Tge marker id to use.</param>
        /// <returns>True if the given population was defined.</returns>
        public static bool GetPopulationWhereClause(out string whereClause, TableInformation tableInfo, Population population, int userMarkerID)
        {
            whereClause = string.Empty;

            switch (population)
            {
                case Population.AllRecords:
                    // Returns true with an empty clause, so callers add no filter.
                    return true; // All populations will have an implicit default where clause;
                case Population.CurrentRecord:
                    return GetCurrentRecordWhereClause(out whereClause, tableInfo);
                case Population.MarkedRecords:
                    return GetMarkedRecordsWhereClause(out whereClause, tableInfo, userMarkerID);
                case Population.Block:
                    return GetBlockWhereClause(out whereClause, tableInfo);
                case Population.Range:
                    return GetRangeWhereClause(out whereClause, tableInfo);
                case Population.PreviewReportPopulation:
                    return true;
                default:
                    return true; // All populations will have an implicit default where clause;
            }    
        }

        /// <summary>
        /// Gets the where clause for a block.
        /// </summary>
        /// <param name="whereClause">The resultant where clause.</param>
        /// <param name="tableInfo">The <see cref="TableInformation"/> to evaluate.</param>
        /// <returns>True if the where clause was set.</returns>
        private static bool GetBlockWhereClause(out string whereClause, TableInformation tableInfo)
        {
            whereClause = string.Empty;

            string blockDefault = tableInfo.Block.GetDefaultWhereClause();

            if (!string.IsNullOrEmpty(blockDefault))
            {
                // The clause is fetched a second time here, so the test and the emitted text come
                // from separate calls.
                whereClause = "WHERE ( " + tableInfo.Block.GetDefaultWhereClause() + " ) ";
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the where clause for a range.
        /// </summary>
        /// <param name="whereClause">The resultant where clause.</param>
        /// <param name="tableInfo">The <see cref="TableInformation"/> to evaluate.</param>
        /// <returns>True if the where clause was set.</returns>
        private static bool GetRangeWhereClause(out string whereClause, TableInformation tableInfo)
        {
            whereClause = string.Empty;

            string rangeDefault = tableInfo.Range.GetDefaultWhereClause();

            if (!string.IsNullOrEmpty(rangeDefault))
            {
                whereClause = "WHERE ( " + tableInfo.Range.GetDefaultWhereClause() + " ) ";
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets the where clause for the current record.
        /// </summary>
        /// <param name="whereClause">The resultant where clause.</param>
        /// <param name="tableInfo">The <see cref="TableInformation"/> to evaluate.</param>
        /// <returns>True if the where clause was set.</returns>
        private static bool GetCurrentRecordWhereClause(out string whereClause, TableInformation tableInfo)
        {
            whereClause = string.Empty;
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(tableInfo.DatabaseType);

            string keyField = tableInfo.KeyField;
            object keyValue = tableInfo.KeyValue;

            if (!string.IsNullOrEmpty(keyField))
            {
                // Any non-null key value passes this test, including an empty string. The string
                // part adds nothing beyond the null check.
                if ((keyValue != null) || ((keyValue is string) && ((string)keyValue != string.Empty)))
                {
                    whereClause = "WHERE ( " +
                        provider.DelimitColumn(tableInfo.TableName, keyField) + " = " +
                        provider.DelimitValue(keyValue) +
                        " ) ";

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the where clause for marked records.
        /// </summary>
        /// <param name="whereClause">The resultant where clause.</param>
        /// <param name="tableInfo">The <see cref="TableInformation"/> to evaluate.</param>
        /// <returns>True if the where clause was set.</returns>
        private static bool GetMarkedRecordsWhereClause(out string whereClause, TableInformation tableInfo, int userMarkerID)
        {
            whereClause = string.Empty;
            LorreviaProvider provider = LorreviaProviderFactory.GetProvider(tableInfo.DatabaseType);

            // See if the user is using alternate marking.
            if (tableInfo.UseAlternateMarking)
            {
                // Alternate marking ignores userMarkerID and filters on the per-user mark count
                // expression equal to 1.
                whereClause = "WHERE " + AlternateMarkTools.GetMarkedRecordCountString(provider, tableInfo.TableName, tableInfo.KeyField, tableInfo.User.Id) + "= 1 ";
                return true;
            }
            else
            {
                if (!string.IsNullOrEmpty(tableInfo.MarkedFieldName))
                {
                    string markedString = MarkTools.GetIsMarkedString(provider, tableInfo.TableName, tableInfo.MarkedFieldName, userMarkerID);

                    whereClause = "WHERE ( " + markedString + " ) ";

                    return true;
                }
            }

            // Reached only when marking is not alternate and the table has no mark field. The
            // caller gets false and an empty clause.
            whereClause = string.Empty;

            return false;
        }

        /// <summary>
        /// Gets the population description.
        /// </summary>
        /// <param name="population">The <see cref="Population"/> to evaluate.</param>
        /// <param name="tableInformation">The <see cref="TableInformation"/> of the currently logged on table.</param>
        /// <param name="markingID">The marking ID to evaluate; only needed for the marked records population.</param>
        /// <returns>The message describing the population.</returns>
        public static string GetPopulationDescription(Population population, TableInformation tableInformation, string markingID)
        {
            string populationDescription = string.Empty;

            if(tableInformation == null)
                return string.Empty;

            // Descriptions are built from the alternate view's information whenever one is in use.
            if (tableInformation.UseAlternateSqlViewTable)
                tableInformation = tableInformation.AlternativeSqlViewTableInformation;

            // Populations other than the five listed, PreviewReportPopulation among them, get an
            // empty description.
            switch (population)
            {
                case Population.AllRecords:
                    populationDescription = GetAllRecordsPopulationDescription(tableInformation);
                    break;
                case Population.CurrentRecord:
                    populationDescription = GetCurrentRecordPopulationDescription(tableInformation);
                    break;
                case Population.MarkedRecords:
                    populationDescription = GetMarkedRecordsPopulationDescription(tableInformation, markingID);
                    break;
                case Population.Block:
                    populationDescription = GetBlockRecordsPopulationDescription(tableInformation);
                    break;
                case Population.Range:
                    populationDescription = GetRangeRecordsPopulationDescription(tableInformation);
                    break;
            }

            return populationDescription;
        }

        /// <summary>
        /// Gets the range population description.
        /// </summary>
        /// <param name="tableInformation">The table information to evaluate.</param>
        /// <returns>A description of the population.</returns>
        public static string GetRangeRecordsPopulationDescription(TableInformation tableInformation)
        {
            if (tableInformation == null)
                return string.Empty;

            string sort_field = tableInformation.Range.SortColumnName;
            string format = string.Empty;

            // A null sort column gives an empty description. A name not among the index columns is
            // shown raw without formatting.
            if (sort_field == null)
                return string.Empty;

            TableFieldInformation col = null;

            if (tableInformation.IndexColumns.ContainsKey(sort_field))
            {
                col = tableInformation.IndexColumns[sort_field];
                sort_field = col.DisplayName;
                format = col.CellFormat;
            }

            TableBuilder tb = new TableBuilder();

            tb.AddRow("The current record range will be used when generating this report.");
            tb.AddRow("<b>Range sort field:</b>", sort_field);

            String range_start_value = "[Not Set]";

            if (tableInformation.Range.StartValue != null)
            {
                // A custom display delegate wins over CellFormat. Raw ToString is used only when
                // no format is set.
                if (col != null && (col.GetCustomBlockMarkDisplayString != null))
                    range_start_value = col.GetCustomBlockMarkDisplayString(tableInformation.Range.StartValue);
                else if (String.IsNullOrEmpty(format))
                    range_start_value = tableInformation.Range.StartValue.ToString();
                else
                    PopulationPickerObject.GetCustomFormattedString(out range_start_value, format, tableInformation, tableInformation.Range.SortColumnName, tableInformation.Range.StartValue);
            }
            tb.AddRow("<b>Range start value:</b>", range_start_value);

            String range_end_value = "[Not Set]";

            if (tableInformation.Range.EndValue != null)
            {
                if (col != null && (col.GetCustomBlockMarkDisplayString != null))
                    range_end_value = col.GetCustomBlockMarkDisplayString(tableInformation.Range.EndValue);
                else if (String.IsNullOrEmpty(format))
                    range_end_value = tableInformation.Range.EndValue.ToString();
                else
                    PopulationPickerObject.GetCustomFormattedString(out range_end_value, format, tableInformation, tableInformation.Range.SortColumnName, tableInformation.Range.EndValue);
            }

            tb.AddRow("<b>Range end value:</b>", range_end_value);

            return tb.ToString();
        }

        /// <summary>
        /// Gets the all records population description.
        /// </summary>
        /// <param name="tableInformation">The table information to evaluate.</param>
        /// <returns>A description of the population.</returns>
        public static string GetAllRecordsPopulationDescription(TableInformation tableInformation)
        {
            TableBuilder tb = new TableBuilder();

            tb.AddRow("All available records will be used when generating this report.");

            return tb.ToString();
        }

        /// <summary>
        /// Gets the current record population description.
        /// </summary>
        /// <param name="tableInformation">The table information to evaluate.</param>
        /// <returns>A description of the population.</returns>
        public static string GetCurrentRecordPopulationDescription(TableInformation tableInformation)
        {
            if(tableInformation == null)
                return string.Empty;

            TableBuilder tb = new TableBuilder();

            tb.AddRow("The last record you viewed will be used when generating this report.");

            string sort_field = tableInformation.SortField;

            // Unlike range and block, an unknown sort field gives an empty description rather than
            // the raw name.
            if(!tableInformation.IndexColumns.ContainsKey(sort_field))
                return string.Empty;

            var index_column = tableInformation.IndexColumns[sort_field];

            sort_field = index_column.DisplayName;

            string sort_value = "[Not Set]";

            if (tableInformation.SortValue != null)
            {
                if (index_column != null && (index_column.GetCustomBlockMarkDisplayString != null))
                    sort_value = index_column.GetCustomBlockMarkDisplayString(tableInformation.SortValue);
                else if (!string.IsNullOrEmpty(index_column.CellFormat))
                    sort_value = string.Format("{0:" + index_column.CellFormat + "}", tableInformation.SortValue);
                else
                    sort_value = tableInformation.SortValue.ToString();
            }

            tb.AddRow("<b>Record sort index:</b>", sort_field);
            tb.AddRow("<b>Record sort value:</b>", sort_value);

            return tb.ToString();
        }

        /// <summary>
        /// Gets the marked records population description.
        /// </summary>
        /// <param name="tableInformation">The table infomation to use.</param>
        /// <param name="markingID">The id of the marked type to evaluate.</param>
        /// <returns>A description of the population.</returns>
        public static string GetMarkedRecordsPopulationDescription(TableInformation tableInformation, string markingID)
        {
            TableBuilder tb = new TableBuilder();

            if (String.IsNullOrEmpty(tableInformation.MarkedFieldName))
            {
                tb.AddRow("The table used for this report does not support marked records.");
                return tb.ToString();
            }

            tb.SetColumnWidth(0, 50);
            tb.AddRow("The records set as marked will be used when generating this report.");

            int id = 0;
            // An unparsable or null markingID is treated as marker 0.
            int.TryParse(markingID, out id);

            //Count the marked records.
            string whereClause = MarkTools.GetIsMarkedString(tableInformation.TableName, tableInformation.MarkedFieldName, id);

            int marked_records = PopulationPickerObject.CountRecords(tableInformation, whereClause);

            // "n2" adds thousands separators plus two decimals, and the last three chars are cut
            // off. 12345 formats as "12,345.00" and shows as "12,345". This assumes a two-digit
            // decimal part with a one-char separator.
            tb.AddRow("<b>Number of Marked Records:</b>", marked_records.ToString("n2").Substring(0, marked_records.ToString("n2").Length - 3));

            return tb.ToString();
        }

        /// <summary>
        /// Gets the block population description.
        /// </summary>
        /// <param name="tableInformation">The table information to evaluate.</param>
        /// <returns>A description of the population.</returns>
        public static string GetBlockRecordsPopulationDescription(TableInformation tableInformation)
        {
            if (tableInformation == null)
                return string.Empty;

            string sort_field = tableInformation.Block.SortColumnName;
            string format = string.Empty;

            if (sort_field == null)
                return string.Empty;

            TableFieldInformation col = null;

            if (tableInformation.IndexColumns.ContainsKey(sort_field))
            {
                col = tableInformation.IndexColumns[sort_field];
                sort_field = col.DisplayName;
                format = col.CellFormat;
            }

            TableBuilder tb = new TableBuilder();

            tb.AddRow("The current record block will be used when generating this report.");
            tb.AddRow("<b>Block sort field:</b>", sort_field);

            String block_start_value = "[Not Set]";

            if (tableInformation.Block.StartValue != null)
            {
                if (col != null && (col.GetCustomBlockMarkDisplayString != null))
                    block_start_value = col.GetCustomBlockMarkDisplayString(tableInformation.Block.StartValue);
                else if (String.IsNullOrEmpty(format))
                    block_start_value = tableInformation.Block.StartValue.ToString();
                else
                    PopulationPickerObject.GetCustomFormattedString(out block_start_value, format, tableInformation, tableInformation.Block.SortColumnName, tableInformation.Block.StartValue);
            }

            tb.AddRow("<b>Block start value:</b>", block_start_value);

            String block_end_value = "[Not Set]";

            if (tableInformation.Block.EndValue != null)
            {
                if (col != null && (col.GetCustomBlockMarkDisplayString != null))
                    block_end_value = col.GetCustomBlockMarkDisplayString(tableInformation.Block.EndValue);
                else if (String.IsNullOrEmpty(format))
                    block_end_value = tableInformation.Block.EndValue.ToString();
                else
                    PopulationPickerObject.GetCustomFormattedString(out block_end_value, format, tableInformation, tableInformation.Block.SortColumnName, tableInformation.Block.EndValue);

            }

            tb.AddRow("<b>Block end value:</b>", block_end_value);

            int blockRecords = 0;
            try
            {
                blockRecords = PopulationPickerObject.CountRecords(tableInformation, tableInformation.Block.GetDefaultWhereClause());
            }
            catch (Exception)
            {
            }

            tb.AddRow("<b>Records In Block:</b>", blockRecords.ToString("n2").Substring(0, blockRecords.ToString("n2").Length - 3));

            return tb.ToString();
        }

        /// <summary>
        /// Gets the custom formatted string representation of the block or range value.
        /// </summary>
        /// <param name="blockOrRangeValue">The value being resolved.</param>
        /// <param name="displayFormat">The format to apply to the value.</param>
        /// <param name="tableInformation">The table information to evaluate.</param>
        /// <param name="currentSortColumnName">The current sort column name.</param>
        /// <param name="rangeOrBlockValue">The object to apply the format to, range value or blockvalue.</param>
        private static void GetCustomFormattedString(out string blockOrRangeValue, string displayFormat, TableInformation tableInformation, string currentSortColumnName, object rangeOrBlockValue)
        {
            // When the sort column is the mark field, the value is shown as Yes for positive, No
            // for zero. The empty middle section of "Yes;;No" makes negatives show the first
            // section. Non-numeric values parse to 0 and show as No.
            if (string.Equals(tableInformation.MarkedFieldName, currentSortColumnName))
            {
                int marked_value = 0;

                int.TryParse(rangeOrBlockValue.ToString(), out marked_value);

                blockOrRangeValue = string.Format("{0:" + "Yes;;No" + "}", marked_value);
            }
            else
                blockOrRangeValue = string.Format("{0:" + displayFormat + "}", rangeOrBlockValue);
        }

        /// <summary>
        /// Gets the number of records matching the where clause.
        /// </summary>
        /// <param name="tableInformation">The <see cref="TableInformation"/> to annalyze.</param>
        /// <param name="whereClause">The where clause to apply.</param>
        /// <returns>The number of matching records.</returns>
        private static int CountRecords(TableInformation tableInformation, string whereClause)
        {
            int records = 0;

            String qry = @"SELECT COUNT(1) FROM {0}";

            // A null clause returns -1 instead of counting every record. An empty clause still
            // appends " WHERE " and yields invalid SQL.
            if (whereClause == null)
                return -1;
            else
                qry = qry + " WHERE " + whereClause;

            // The table name is inserted as is, without delimiting.
            qry = String.Format(qry, tableInformation.TableName);

            using (var connection = new LorreviaConnection(tableInformation.ConnectionInformation))
            {
                connection.Open();

                using (var range_command = new LorreviaCommand(tableInformation.ConnectionInformation.DBType, qry, connection))
                {
                    object recordCount = range_command.ExecuteScalar();

                    if (recordCount != null) // Extra safety!
                    {
                        // The unbox works only if the provider returns COUNT as Int32. A long or
                        // decimal would throw InvalidCastException.
                        records = (int)recordCount;
                    }
                }
            }

            return records;
        }
    }
}
