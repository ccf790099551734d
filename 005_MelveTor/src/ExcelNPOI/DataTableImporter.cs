using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ExcelNPOI.Interfaces;
using MelveTor.Tools;
using NPOI.SS.UserModel;

namespace MelveTor.ExcelNPOI
{
    /// <summary>
    /// Reads a workbook produced by the exporter and applies its rows to _initialData, updating
    /// matched keys and adding rows without a key, then saves in one transaction.
    /// </summary>
    public class DataTableImporter
    {
        private readonly int _headersRowIndex = 1;
        private readonly int _dataStartIndex = 2;

        private DataTable _initialData;
        private PerformAdditionalSavingDelegate _beforeSaveData;
        private PerformAdditionalSavingDelegate _afterSaveData;
        private ModifyIndexColumnConfigurationDelegate _modifyIndexColumn;
        private readonly MelveTor.Data.TableInformation _tableInfo;
        private readonly List<TableViewExcelColumn> _indexColumns = new List<TableViewExcelColumn>();
        private IExcelImportHandler _customImportHandler;

        public DataTableImporter(DataTable initialData, MelveTor.Data.TableInformation tableInfo, IExcelImportHandler importHandler = null, ModifyIndexColumnConfigurationDelegate modifyIndexColumn = null, PerformAdditionalSavingDelegate afterSaveData = null, PerformAdditionalSavingDelegate beforeSaveData = null)
        {
            _initialData = initialData;
            _customImportHandler = importHandler;
            _tableInfo = tableInfo;
            _modifyIndexColumn = modifyIndexColumn;
            _afterSaveData = afterSaveData;
            _beforeSaveData = beforeSaveData;
        }

        public StatusList Import(string fileName)
        {
            try
            {
                // The file is opened read-only; if another program holds it, the IOException below
                // is reported as a locked file.
                using (var fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    return Import(fileStream);
                }
            }
            catch (IOException)
            {
                return new StatusList(new ErrorCode(false, "Could not open file for import, please make sure you close this file if you have it open elsewhere."));
            }
            catch (Exception ex)
            {
                return new StatusList(new ErrorCode("Error importing", ex));
            }
        }

        public StatusList Import(Stream excelFileStream)
        {
            StatusList results = new StatusList();

            try
            {
                results = ProcessImport(excelFileStream);
            }
            catch (Exception ex)
            {
                results.AddErrorCode(new ErrorCode(ex.Message, ex));
            }

            return results;
        }

        /// <summary>
        /// Reads the column headers from the excel file.
        /// </summary>
        /// <param name="sheet">The seet to read</param>
        /// <param name="primaryKeyIndex">The index of the primary key in the column set.</param>
        /// <returns>A list of columns found in the sheet starting with the defined primary key column.</returns>
        private List<string> ReadColumnHeaders(ISheet sheet, out int? primaryKeyIndex)
        {
            List<string> columns = new List<string>();
            string primaryKeyColumn = _tableInfo.KeyField;
            primaryKeyIndex = null;

            for (int i = _headersRowIndex; i < sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);

                if (row == null) continue;

                IRow headerRow = sheet.GetRow(i);

                for (int c = 0; c < headerRow.LastCellNum; c++)
                {
                    // Assumes every cell up to LastCellNum exists and holds text; a missing cell
                    // throws, and the caller reports it as an import error.
                    string column = headerRow.GetCell(c).StringCellValue;

                    columns.Add(column);

                    if (primaryKeyIndex.HasValue) continue;

                    if (column.EqualsIgnoreCase(primaryKeyColumn) || column.StartsWith(DataTableExporter.OriginalKeyFieldPrefix))
                    {
                        primaryKeyIndex = c;
                    }

                }


                return columns;
            }

            return columns;
        }

        /// <summary>
        /// Reads the file and persists the changes to the database.
        /// </summary>
        /// <param name="excelFileStream">The excel file stream.</param>
        /// <returns></returns>
        private StatusList ProcessImport(Stream excelFileStream)
        {
            StatusList results = new StatusList();

            // Only the first sheet is imported; the hidden helper sheet is ignored.
            IWorkbook book = WorkbookFactory.Create(excelFileStream);

            ISheet actualSheet = book.GetSheetAt(0);
            string activeTableName = actualSheet.SheetName;

            results.AddStatusCode(InitializeForImport(actualSheet), false);

            if (results.ErrorCount > 0)
            {
                return results;
            }

            int? primaryKeyIndex = null;

            List<string> columns = ReadColumnHeaders(actualSheet, out primaryKeyIndex);

            if (primaryKeyIndex == null)
            {
                results.AddErrorCode(new ErrorCode(false, $"Invalid Excel file.  There is no primary key column defined."));
                return results;
            }

            //Ensure columns are valid.
            foreach (var column in columns)
            {
                // Original key columns are allowed even though they have no matching column
                // configuration.
                if (column.StartsWith(DataTableExporter.OriginalKeyFieldPrefix)) continue;

                if (_indexColumns.Count(c => c.IndexColumn.Name == column) <= 0)
                {
                    results.AddErrorCode(new ErrorCode(false, $"Invalid Excel file.  The column '{column}' is not supported."));
                    return results;
                }
            }


            Dictionary<string, List<object>> existingDataCache = new Dictionary<string, List<object>>();
            List<List<object>> newDataCache = new List<List<object>>();

            //Contains new row output and existing row data.
            ReadRecordsFromSheet(results, actualSheet, existingDataCache, newDataCache, primaryKeyIndex.Value, columns);

            //Now process through the existing records and send them to the database as needed.
            return PersistChangesToDatabase(results, existingDataCache, newDataCache, primaryKeyIndex, columns);
        }

        /// <summary>
        /// Builds the column information used for the import.
        /// </summary>
        /// <param name="sheet">The sheet.</param>
        /// <returns></returns>
        private StatusCode InitializeForImport(ISheet sheet)
        {
            foreach (var column in _tableInfo.IndexColumns)
            {
                IndexColumnConfiguration config = TableViewExcelColumn.GetIndexColumnConfig(column.Value, _tableInfo);

                if (_modifyIndexColumn != null)
                {
                    _modifyIndexColumn(config);
                }

                TableViewExcelColumn col = new TableViewExcelColumn(config);

                if (col.IsPrimaryKey)
                {
                    _indexColumns.Insert(0, col);
                }
                else
                {
                    _indexColumns.Add(col);
                }
            }

            return new StatusCode(StatusType.Success);
        }

        /// <summary>
        /// Persists the changes to database.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="existingDataCache">The existing data cache.</param>
        /// <param name="newDataCache">The new data cache.</param>
        /// <param name="primaryKeyIndex">Index of the primary key.</param>
        /// <param name="existingHeaders">The existing headers.</param>
        /// <returns></returns>
        private StatusList PersistChangesToDatabase(StatusList results, Dictionary<string, List<object>> existingDataCache, List<List<object>> newDataCache, int? primaryKeyIndex, List<string> existingHeaders)
        {
            using (LorreviaConnection conn = new LorreviaConnection(_tableInfo.ConnectionInformation))
            {
                conn.Open();
                // Commit only happens when every step succeeded. Without a commit, the transaction
                // is discarded when the connection is disposed.
                var transaction = conn.BeginTransaction();

                try
                {
                    results.Merge(SendToDatabase(conn, transaction, existingDataCache, primaryKeyIndex.Value, existingHeaders, newDataCache), false);

                    //Only commit when successful.
                    if (results.Success)
                    {
                        transaction.Commit();
                    }
                }
                catch (Exception ex)
                {
                    results.AddErrorCode(new ErrorCode(ex.Message, ex));
                }
            }

            return results;
        }

        /// <summary>
        /// Sends updates and new entity data to the database.
        /// </summary>
        /// <param name="connection">An open and established database connection that determines what database we save changes to.</param>
        /// <param name="existingDataCache">A dictionary of record key to cell value index that was read from the import file.</param>
        /// <param name="primaryKeyIndex">The index of the cell value that contains the primary key.</param>
        /// <param name="existingHeaders">The actual headers that were read from the import file.  The column index contains the raw SQL name.</param>
        /// <param name="newDataCache">New records that were detected in the worksheet</param>
        private StatusList SendToDatabase(LorreviaConnection connection, IDbTransaction transaction, Dictionary<string, List<object>> existingDataCache, int primaryKeyIndex, List<string> existingHeaders, List<List<object>> newDataCache)
        {
            StatusList results = new StatusList();

            //Create temporary table
            DataTable tempTable = new DataTable("TableNameWillBeChangedToTempName");
            tempTable.Columns.Add("primaryKey", typeof(string));

            foreach (var record in existingDataCache)
            {
                    tempTable.Rows.Add(record.Key);
            }

            string primaryKey = _tableInfo.KeyField;

            foreach (var header in existingHeaders)
            {
                if (header.StartsWith(DataTableExporter.OriginalKeyFieldPrefix))
                {
                    primaryKey = header.Replace(DataTableExporter.OriginalKeyFieldPrefix, string.Empty);
                    break;
                }
            }


            LorreviaProvider provider = connection.Provider;

            foreach (DataRow row in _initialData.Rows)
            {
                // Keys are compared as strings; for example, the integer 42 matches the cell text
                // "42".
                string primaryKeyValue = row[primaryKey].ToString();

                //All records keyed with null primary keys will be new records
                if (existingDataCache.ContainsKey(primaryKeyValue))
                {
                    List<object> dataImportRow = existingDataCache[primaryKeyValue];

                    for (int i = 0; i < existingHeaders.Count; i++)
                    {
                        UpdateEntityWithCellData(results, row, existingHeaders[i], dataImportRow[i]);
                    }
                }
            }

            //Create new entities if needed.
            foreach (var importRow in newDataCache)
            {
                DataRow newRow = _initialData.NewRow();

                //The custom handler could have just modified settings as well.
                if (_customImportHandler != null)
                {
                    // The handler sets defaults first, so cell values from the sheet override them
                    // for updatable columns.
                    _customImportHandler.OnFillNewRowDefaults(newRow);
                }

                for (int i = 0; i < existingHeaders.Count; i++)
                {
                    UpdateEntityWithCellData(results, newRow, existingHeaders[i], importRow[i]);
                }

                _initialData.Rows.Add(newRow);
            }

            //Persist entities to database.
            try
            {
                if (_beforeSaveData != null)
                {
                    // Hook errors are collected rather than thrown, and the save still runs after
                    // a failing before-hook.
                    results.AddErrorCode(_beforeSaveData(connection, transaction, _initialData));
                }

                DataSetTools.SaveDataTableToDatabase(connection, transaction, "id", _initialData);

                if (_afterSaveData != null)
                {
                    results.AddErrorCode(_afterSaveData(connection, transaction, _initialData));
                }
            }
            catch (Exception ex)
            {
                results.AddErrorCode(new ErrorCode("Failed saving data!", ex));
            }

            return results;
        }

        /// <summary>
        /// Updates the entity column value.
        /// </summary>
        /// <param name="results">The results.</param>
        /// <param name="existingRow">The entity.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="cellValue">The value.</param>
        private void UpdateEntityWithCellData(StatusList results, DataRow existingRow, string columnName, object cellValue)
        {
            //Never try to update the original primary key it is used for referential integrity only.
            if (columnName.StartsWith(DataTableExporter.OriginalKeyFieldPrefix))
            {
                return;
            }

            TableViewExcelColumn colInfo = GetColumnInfo(columnName);

            if (!colInfo.CanUpdate)
            {
                return;
            }

            object outputCellValue = null;
            ErrorCode conversionStatus = colInfo.TransformCellValueToDatabaseValue(cellValue, out outputCellValue);

            if (conversionStatus.Success)
            {
                existingRow[columnName] = outputCellValue;
            }
            else
            {
                results.AddErrorCode(conversionStatus);
            }

            return;
        }

        private TableViewExcelColumn GetColumnInfo(string columnName)
        {
            // Throws if no configured column has this name. Header validation in ProcessImport
            // normally prevents this.
            return _indexColumns.First(c => c.IndexColumn.Name == columnName);
        }

        /// <summary>
        /// Reads the records from the sheet build the existing and new data caches.
        /// </summary>
        /// <param name="results">Results are used to measure import success.</param>
        /// <param name="sheet">The sheet to read from.</param>
        /// <param name="existingDataCache">The existing data cache to put new values in.</param>
        /// <param name="newDataCache">The new data cache to put new values in.</param>
        /// <param name="primaryKeyIndex">Index of the primary key.</param>
        /// <param name="existingHeaders">The existing headers.</param>
        private void ReadRecordsFromSheet(StatusList results, ISheet sheet, Dictionary<string, List<object>> existingDataCache, List<List<object>> newDataCache, int primaryKeyIndex, List<string> existingHeaders)
        {
            for (int i = _dataStartIndex; i <= sheet.LastRowNum; i++)
            {
                IRow row = sheet.GetRow(i);

                if (row == null)
                {
                    continue;
                }

                string primaryKeyCellValue = null;

                if (row.GetCell(primaryKeyIndex) != null)
                {
                    // The key is read as its text, so the numeric key cells the exporter writes
                    // (42) match the record keys as strings ("42").
                    primaryKeyCellValue = row.GetCell(primaryKeyIndex).ToString();
                }

                //Now save off the data.
                List<object> cellValues = new List<object>();

                for (int c = 0; c < existingHeaders.Count; c++)
                {
                    ICell cell = row.GetCell(c);

                    //If the cell is hidden we have to ensure we put a null in that space as NPOI doesn't return hidden columns.  If we don't the array becomes out of alignment and columns are out of order.
                    if (cell == null)
                    {
                        cellValues.Add(null);
                        continue;
                    }

                    if (cell.CellType == CellType.Numeric)
                    {
                        // Excel stores dates as numbers, so the column's configured type decides
                        // whether the cell is read as a date or a number.
                        if (IsDateFormat(existingHeaders[c]))
                        {
                            cellValues.Add(cell.DateCellValue);
                        }
                        else
                        {
                            cellValues.Add(cell.NumericCellValue);
                        }
                    }
                    else if (cell.CellType == CellType.String)
                    {
                        cellValues.Add(cell.StringCellValue);
                    }
                    else if (cell.CellType == CellType.Boolean)
                    {
                        cellValues.Add(cell.BooleanCellValue);
                    }
                    else
                    {
                        // Formula, blank and error cells are all imported as null.
                        cellValues.Add(null);
                    }
                }


                //New Record because there is no primary key defined
                if (primaryKeyCellValue.IsNullOrEmpty())
                {
                    newDataCache.Add(cellValues);
                }

                //Has this record already exists?
                else if (existingDataCache.ContainsKey(primaryKeyCellValue))
                {
                    //Report an error, duplicate records found.
                    results.AddErrorCode(new ErrorCode(false, string.Format("There was a duplicate record key value of '{0}' please remove the duplicate and re-import the data.", primaryKeyCellValue)));
                //Otherwise continue caching records
                }
                else
                {
                    existingDataCache.Add(primaryKeyCellValue, cellValues);
                }
            }
        }

        /// <summary>
        /// Both DateTime and nullable DateTime count as dates.
        /// </summary>
        private bool IsDateFormat(string columnName)
        {
            Type t = GetColumnInfo(columnName).DataType;
            return (t.Equals(typeof(DateTime)) || t.Equals(typeof(DateTime?)));
        }
    }
}
