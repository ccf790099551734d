/*
 * Turns a DataTable into an NPOI .xls workbook. The constructor picks the configured index columns
 * that exist in the table and orders them, with the key column first. Export then writes a grey
 * notes row and a bold header row, followed by one sheet row per table row. The sheet column
 * positions follow that column order. DataTableImporter reads this layout back by position:
 * headers from row 1 and data from row 2 onward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.UserModel;

namespace MelveTor.ExcelNPOI
{
    public class DataTableExporter
    {
        public const int TableInformationIndex = 4;
        /// <summary>
        /// Row 0, above the header, holds each column's note. DataTableImporter keeps the same
        /// values 1 and 2 in its own fields, so these constants must change together with them.
        /// </summary>
        public const int HeaderRowIndex = 1;
        public const int DataRowStartIndex = 2;
        public const int MaxExcelRows = 65535;
        /// <summary>
        /// Name of the second sheet, which Export hides by its index 1 right after creating it.
        /// </summary>
        public const string HiddenWorksheetName = "hidden";
        /// <summary>
        /// The importer treats a header starting with this prefix as the key column, and the rest
        /// of that header names the key field used to match rows.
        /// </summary>
        public const string OriginalKeyFieldPrefix = "originalRecordKey";

        private readonly TableViewExcelColumn _primaryKey;
        private DataTable _dataTable;
        private MelveTor.Data.TableInformation _tableInfo;
        private Dictionary<string, MelveTor.Data.TableInformation> _tableInfoDict;
        private readonly List<TableViewExcelColumn> _indexColumns = new List<TableViewExcelColumn>();

        public DataTableExporter(DataTable dataTable, MelveTor.Data.TableInformation synchronizerTableInfo, Dictionary<string, MelveTor.Data.TableInformation> tableInfos, TableViewExcelColumn primaryKey = null, ModifyIndexColumnConfigurationDelegate modifyIndexColumn = null)
        {
            _dataTable = dataTable;
            _tableInfoDict = tableInfos;
            _tableInfo = synchronizerTableInfo;
            _primaryKey = primaryKey;
            _indexColumns = new List<TableViewExcelColumn>();

            // Only index columns whose database column is present in the DataTable are exported.
            // The optional delegate may alter each configuration before the column is built from
            // it.
            foreach (var column in _tableInfo.IndexColumns)
            {
                if (_dataTable.Columns.Contains(column.Value.DataBaseColumnName))
                {
                    IndexColumnConfiguration config = TableViewExcelColumn.GetIndexColumnConfig(column.Value, _tableInfo);

                    if (modifyIndexColumn != null)
                    {
                        modifyIndexColumn(config);
                    }

                    TableViewExcelColumn col = new TableViewExcelColumn(config);

                    // Key columns are inserted at position 0, so they become the first sheet
                    // column.
                    if (col.IsPrimaryKey)
                    {
                        _indexColumns.Insert(0, col);
                    }
                    else
                    {
                        _indexColumns.Add(col);
                    }
                }
            }

            // A supplied key column takes position 0, and the first configured key column has its
            // primary flag cleared.
            if (_primaryKey != null)
            {
                TableViewExcelColumn defaultPk = _indexColumns.FirstOrDefault(i => i.IsPrimaryKey);

                if (defaultPk != null)
                {
                    defaultPk.ClearPrimaryField();
                }

                _indexColumns.Insert(0, _primaryKey);
            }
        }

        public ErrorResult<HSSFWorkbook> Export()
        {
            try
            {
                HSSFWorkbook workbook = new HSSFWorkbook();

                //Create an Excel sheet
                string name = $"{_tableInfo.TableName}";
                ISheet actualSheet = workbook.CreateSheet(name);
                ISheet worksheet = workbook.CreateSheet(HiddenWorksheetName);
                // Index 1 is the hidden sheet created just above, so the data sheet stays at index
                // 0, which is the sheet the importer reads.
                workbook.SetSheetHidden(1, true);

                InsertHeaderColumns(workbook, actualSheet);

                for (int i = 0; i < _indexColumns.Count; i++)
                {
                    _indexColumns[i].ApplyDefaultsToSheetForColumn(i, actualSheet);
                }

                DumpTableResultsToSheet(actualSheet, _dataTable);


                // Runs only once all data rows are on the sheet.
                for (int i = 0; i < _indexColumns.Count; i++)
                {
                    _indexColumns[i].UpdateColumnWidthOnSheet(i, actualSheet);
                }

                // Freezes the notes and header rows, plus one column more than the number of
                // hidden columns. For example, with two hidden columns the first three columns
                // stay in view.
                actualSheet.CreateFreezePane(_indexColumns.Count(i => i.IndexColumn.IsHiddenColumn) + 1, 2);


                return new ErrorResult<HSSFWorkbook>(workbook, new ErrorCode(true));
            }
            catch (IOException)
            {
                // An IOException gets a message about the file being open elsewhere. Any other
                // exception returns its message and stack trace.
                return new ErrorResult<HSSFWorkbook>(new ErrorCode(false, "Could not open file for export, please make sure you do not have this file open elsewhere."));
            }
            catch (Exception ex)
            {
                return new ErrorResult<HSSFWorkbook>(ex.Message, ex.StackTrace);
            }
        }

        private void DumpTableResultsToSheet(ISheet sheet, DataTable data)
        {
            int rowNum = DataRowStartIndex;

            foreach (DataRow row in data.Rows)
            {
                for (int i = 0; i < _indexColumns.Count; i++)
                {
                    // Sheet column i matches the column's position in _indexColumns. The DataRow
                    // is read by the column's Name, so that name must be a column of the
                    // DataTable.
                    _indexColumns[i].SetCellValueOnSheet(sheet, rowNum, i, row[_indexColumns[i].IndexColumn.Name]);
                }

                rowNum++;
            }
        }

        private void InsertHeaderColumns(HSSFWorkbook workbook, ISheet sheet)
        {
            int headerIndex = HeaderRowIndex;
            int i = 0;
            // With HeaderRowIndex 1, the notes row is row 0.
            IRow informationRow = sheet.CreateRow(headerIndex - 1);
            IRow headerRow = sheet.CreateRow(headerIndex);

            //Fonts
            IFont boldFont = workbook.CreateFont();
            boldFont.Boldweight = NPOI.SS.UserModel.FontBoldWeight.Bold.ToType<short>();
            boldFont.Underline = FontUnderlineType.SingleAccounting;
            IFont lightFont = workbook.CreateFont();
            lightFont.Color = HSSFColor.Grey25Percent.Index;

            foreach (var item in _indexColumns)
            {
                HSSFRichTextString nameString = new HSSFRichTextString(item.IndexColumn.Name);
                nameString.ApplyFont(boldFont);
                headerRow.CreateCell(i).SetCellValue(nameString);

                // Columns that cannot be updated are marked as informational, and updatable ones
                // get an empty note cell.
                HSSFRichTextString infoString = new HSSFRichTextString(item.CanUpdate ? string.Empty : "Informational Only");
                infoString.ApplyFont(lightFont);
                informationRow.CreateCell(i).SetCellValue(infoString);

                i++;
            }
        }


        /// <summary>
        /// Writes a grey message into cell 0 of a row created at rowIndex.
        /// </summary>
        private void InsertHeaderRow(ISheet sheet, string message, IFont lightFont, int rowIndex)
        {
            //Headers
            HSSFRichTextString headerString = new HSSFRichTextString(message);
            headerString.ApplyFont(lightFont);
            IRow headerRow = sheet.CreateRow(rowIndex);
            headerRow.CreateCell(0).SetCellValue(headerString);
        }
    }
}
