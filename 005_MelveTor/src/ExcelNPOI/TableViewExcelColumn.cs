/*
 * Connects one configured column to an NPOI sheet and to the database. It writes typed cell
 * values, sets column formats and widths, adds dropdown validation lists, and converts edited cell
 * text back into database values. Enum columns map between stored integer indexes and
 * IndexBasedStringValues. Lookup columns map between a foreign key and a display value through two
 * caches, which are filled once from a query on the related table. Validation lists are written to
 * a sheet named "hidden", which must already exist in the workbook before
 * ApplyDefaultsToSheetForColumn adds any list.
 */
using System;
using System.Data;
using MelveTor.Data;
using MelveTor.Data.SqlClient;
using MelveTor.ExcelNPOI.Interfaces;
using MelveTor.ExcelNPOI.Settings;
using MelveTor.Tools;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System.Collections.Generic;
using System.Linq;

namespace MelveTor.ExcelNPOI
{
    public class TableViewExcelColumn
    {
        /// <summary>
        /// Stays null until IsPrimaryKey is first read. After that it holds the cached answer,
        /// which ClearPrimaryField can set to false.
        /// </summary>
        private bool? _IsPrimaryKey;
        /// <summary>
        /// Set to true before the lookup query runs, so each instance loads its caches at most
        /// once.
        /// </summary>
        private bool _lookupCacheLoaded;

        public Type DataType
        {
            get { return IndexColumn.DataType; }
        }

        public IIndexColumnConfiguration IndexColumn { get; private set; }

        public bool IsLookupColumn
        {
            get { return IndexColumn.LookupSettings != null; }
        }

        /// <summary>
        /// A column named exactly "id" (case-sensitive) is treated as the key whatever its
        /// configuration says.
        /// </summary>
        public bool IsPrimaryKey
        {
            get
            {
                if (_IsPrimaryKey != null)
                    return _IsPrimaryKey.Value;

                if (IndexColumn.Name == "id")
                    _IsPrimaryKey = true;
                else
                    _IsPrimaryKey = IndexColumn.IsPrimaryKey;

                return _IsPrimaryKey.Value;
            }
        }

        public bool CanUpdate
        {
            get
            {
                if (IsPrimaryKey)
                    return false;

                return !IndexColumn.IsReadOnlyField;
            }
        }

        /// <summary>
        /// Maps key to display text and is sorted by key, so GetLookupValues returns the display
        /// values in key order rather than in the query's display-value order.
        /// </summary>
        private SortedDictionary<Object, String> _lookupValuesCache = new SortedDictionary<Object, String>();

        /// <summary>
        /// Maps display text back to key; TransformCellValueToDatabaseValue uses it to turn what a
        /// user picked into the stored key.
        /// </summary>
        private SortedDictionary<String, Object> _reverseLookupValuesCache = new SortedDictionary<String, Object>();

        public TableViewExcelColumn(IIndexColumnConfiguration indexColumn)
        {
            IndexColumn = indexColumn;
        }

        public void ClearPrimaryField()
        {
            _IsPrimaryKey = false;
        }

        public List<String> GetLookupValues()
        {
            TryLoadCache();
            return _lookupValuesCache.Values.ToList();
        }

        /// <summary>
        /// Returns a success ErrorCode, or a failing one with a message, and writes the converted
        /// value to databaseValue. Example: enum values ["Open","Closed"] and cell "Closed" give 1;
        /// text missing from the list gives -1.
        /// </summary>
        public ErrorCode TransformCellValueToDatabaseValue(object cellValue, out object databaseValue)
        {
            databaseValue = cellValue;
            if (IndexColumn.IsEnumColumn)
            {
                databaseValue = IndexColumn.IndexBasedStringValues.IndexOf(cellValue.ToString());
            }
            // On a failed lookup TryGetValue leaves databaseValue at null, and the error is
            // returned before the empty-value checks run.
            if (IsLookupColumn && !cellValue.ToType<string>().IsNullOrEmpty())
            {
                this.TryLoadCache();
                if (!_reverseLookupValuesCache.TryGetValue(cellValue.ToString(), out databaseValue))
                {
                    return new ErrorCode(false,
                        string.Format(
                            "Invalid value for the {0} field, the supplied value '{1}' does not exist in the database.",
                            IndexColumn.Name, cellValue.ToString()));
                }

            }
            // Empty text overrides any earlier conversion. It becomes DBNull when the field is
            // optional and an error when the field is required.
            if (cellValue.ToType<string>().IsNullOrEmpty() && !IndexColumn.IsRequiredField)
            {
                databaseValue = DBNull.Value;
            }
            else if (cellValue.ToType<string>().IsNullOrEmpty() && IndexColumn.IsRequiredField)
            {
                return new ErrorCode(false, string.Format("'{0}' is a required field!", IndexColumn.Name));
            }
            return new ErrorCode();
        }

        /// <summary>
        /// Creates a new cell at the given position, adding the row if it is absent, and writes the
        /// value through the setter that matches the column type. Types not listed here, and null
        /// nullable values, leave the cell blank.
        /// </summary>
        public void SetCellValueOnSheet(ISheet sheet, int rowIndex, int columnIndex, object data)
        {
            var row = sheet.GetRow(rowIndex);
            if (row == null)
                row = sheet.CreateRow(rowIndex);

            ICell cell = row.CreateCell(columnIndex);
            object item = data;
            Type t = DataType;
            // Example with two values ["A","B"]: 1 becomes "B". The value 2 or -1 passes this test
            // but fails the range check below, so it becomes empty text or throws. The value 3
            // fails this test and is written as a raw number.
            if (IndexColumn.IsEnumColumn && IndexColumn.IndexBasedStringValues.Count >= item.ToType<int>())
            {
                int indexValue = item.ToType<int>();
                if (indexValue > IndexColumn.IndexBasedStringValues.Count - 1 || indexValue < 0)
                {
                    if (IndexColumn.AllowEmptyEnum)
                    {
                        item = String.Empty;
                    }
                    else
                    {
                        throw new IndexOutOfRangeException(string.Format("Invalid value for column '{0}', value '{1}' is out of range", IndexColumn.Name, indexValue));
                    }
                }
                else
                {
                    item = IndexColumn.IndexBasedStringValues[indexValue];
                }
                // Switching to string makes the enum text, not the number, go into the cell.
                t = typeof(string);
            }
            if (t.IsNumericType())
                cell.SetCellValue(item.ToType<double>());
            else if (t == typeof(string))
                cell.SetCellValue(item.ToType<string>());
            else if (t == typeof(DateTime))
                cell.SetCellValue(item.ToType<DateTime>());
            else if (t == typeof(bool))
                cell.SetCellValue(item.ToType<bool>());
            else if (t == typeof(bool?))
            {
                bool? value = item.ToType<bool?>();
                if (value != null)
                    cell.SetCellValue(value.Value);
            }
            else if (t == typeof(DateTime?))
            {
                DateTime? value = item.ToType<DateTime?>();
                if (value != null)
                    cell.SetCellValue(value.Value);
            }
        }

        /// <summary>
        /// Widths are in 1/256 of a character. A key column is fixed at 16 characters (4096 units);
        /// other columns are autosized and then widened by 5 characters (1280 units).
        /// </summary>
        public void UpdateColumnWidthOnSheet(int columnIndex, ISheet sheet)
        {
            if (IsPrimaryKey)
            {
                sheet.SetColumnWidth(columnIndex, GetColumnWidthForSheet(16));
            }
            else
            {
                sheet.AutoSizeColumn(columnIndex);
                int width = (int)sheet.GetColumnWidth(columnIndex);
                width += GetColumnWidthForSheet(5);
                sheet.SetColumnWidth(columnIndex, width);
            }
        }

        /// <summary>
        /// Several rules can apply to one column. For example, an enum column with a numeric type
        /// gets both a number format and a dropdown list. A lookup column runs its database query
        /// here to build its list.
        /// </summary>
        public void ApplyDefaultsToSheetForColumn(int columnIndex, ISheet sheet)
        {
            if (DataType == typeof(string))
            {
                // The "@" format makes Excel treat typed input as text, so values such as
                // leading-zero codes are kept as typed.
                SetColumnDataFormat(sheet, columnIndex, "@");
            }
            if (DataType.IsNumericType())
            {
                string numberFormat = "#,##0.00";
                if (IndexColumn.NumberSettings != null)
                {
                    numberFormat = NumberSettings.BuildFormat(IndexColumn.NumberSettings);
                }
                SetColumnDataFormat(sheet, columnIndex, numberFormat);
            }
            if (DataType == typeof(bool))
            {
                AddColumnValidation(columnIndex, sheet, new[] { "TRUE", "FALSE" });
            }
            if (DataType == typeof(DateTime) || DataType == typeof(DateTime?))
            {
                string format = "m/d/yy";
                if (IndexColumn.DateTimeSettings != null)
                {
                    format = DateTimeSettings.BuildFormat(IndexColumn.DateTimeSettings);
                }
                SetColumnDataFormat(sheet, columnIndex, format);
            }
            if (IndexColumn.IsEnumColumn)
            {
                AddColumnValidation(columnIndex, sheet, IndexColumn.IndexBasedStringValues.ToArray());
            }
            if (IsPrimaryKey)
            {
                SetColumnHidden(sheet, columnIndex);
            }
            if (IsLookupColumn && IndexColumn.LookupSettings != null)
            {
                AddColumnValidation(columnIndex, sheet, GetLookupValues().ToArray());
            }

            if (IndexColumn.IsHiddenColumn)
            {
                sheet.SetColumnHidden(columnIndex, true);
            }
        }

        /// <summary>
        /// Builds a configuration from field metadata. The column is hidden when its name equals
        /// the table's key field, using a case-sensitive comparison. It is required when its data
        /// type is not a nullable type. A missing value list becomes an empty list.
        /// </summary>
        public static IndexColumnConfiguration GetIndexColumnConfig(TableFieldInformation tableFieldInformation, TableInformation tableInfo)
        {
            IndexColumnConfiguration indexColumn = new IndexColumnConfiguration()
            {
                DataType = tableFieldInformation.DataType,
                Name = tableFieldInformation.DataBaseColumnName,
                IsEnumColumn = tableFieldInformation.IsIndexBasedField,
                IsHiddenColumn = tableInfo.KeyField.Equals(tableFieldInformation.DataBaseColumnName),
                IndexBasedStringValues = tableFieldInformation.IndexBasedStringValues == null ? new List<string>() : tableFieldInformation.IndexBasedStringValues.ToList(),
                IsRequiredField = !tableFieldInformation.DataType.IsNullableType()
            };

            return indexColumn;
        }

        private void SetColumnHidden(ISheet sheet, int columnIndex)
        {
            IWorkbook book = sheet.Workbook;
            sheet.SetColumnHidden(columnIndex, true);
        }

        /// <summary>
        /// Example: 5 characters times 256 gives 1280 units.
        /// </summary>
        private int GetColumnWidthForSheet(int desiredCharactersDisplayed)
        {
            const int widthMultiplier = 256;
            return desiredCharactersDisplayed * widthMultiplier;
        }

        /// <summary>
        /// Creates a new cell style on every call. The default column style applies to cells in
        /// that column that have no style of their own.
        /// </summary>
        private void SetColumnDataFormat(ISheet sheet, int columnIndex, string format)
        {
            IWorkbook book = sheet.Workbook;
            ICellStyle style = book.CreateCellStyle();
            style.DataFormat = book.CreateDataFormat().GetFormat(format);
            sheet.SetDefaultColumnStyle(columnIndex, style);
        }

        private void Initialize()
        {
        }

        /// <summary>
        /// Queries key and display columns from the related table, ordered by display value, with
        /// names delimited by the Microsoft SQL provider. The caches are cleared before they are
        /// filled.
        /// </summary>
        private void TryLoadCache()
        {
            if (_lookupCacheLoaded)
                return;
            _lookupCacheLoaded = true;
            _lookupValuesCache.Clear();
            _reverseLookupValuesCache.Clear();
            
            LorreviaProvider sqlProvider = LorreviaProviderFactory.GetProvider(DatabaseType.Microsoft_SQL);
            string queryString = string.Format(@"SELECT {0} as 'key', {1} as 'display' FROM {2} ORDER BY {3}",
                sqlProvider.DelimitColumn(IndexColumn.LookupSettings.ForeignKeyColumnName),
                sqlProvider.DelimitColumn(IndexColumn.LookupSettings.ForeignKeyDisplayValueColumnName), 
                sqlProvider.DelimitTable(IndexColumn.LookupSettings.RelatedTableName),
                sqlProvider.DelimitColumn(IndexColumn.LookupSettings.ForeignKeyDisplayValueColumnName));

            var dt = DataTools.GetDataTable(IndexColumn.LookupSettings.DatabaseConnectionInfo, queryString);
            foreach (DataRow row in dt.Rows)
            {
                Object key = row["key"];
                string value = row["display"].ToType<string>();
                // Add throws on a duplicate key, and the exception is swallowed. If two keys share
                // the display "Smith", the forward cache keeps both, but the reverse cache keeps
                // only the key that came first in display order.
                try
                {
                    _lookupValuesCache.Add(key, value);
                    _reverseLookupValuesCache.Add(value, key);
                }
                catch
                {
                }
            }
            // The customizing delegate receives both filled caches and can add or remove entries
            // before they are used.
            if (IndexColumn.LookupSettings != null && IndexColumn.LookupSettings.CustomizeLookup != null)
            {
                IndexColumn.LookupSettings.CustomizeLookup(_lookupValuesCache, _reverseLookupValuesCache);
            }
            
        }

        /// <summary>
        /// Writes the allowed values down the same column index of the "hidden" sheet and names
        /// that range. It then attaches a list validation to the target column. An empty list adds
        /// nothing.
        /// </summary>
        private void AddColumnValidation(int columnIndex, ISheet sheet, string[] validValues)
        {
            if (validValues.Length == 0)
                return;
            IWorkbook book = sheet.Workbook;
            var validationsSheet = book.GetSheet("hidden");
            for (int i = 0; i < validValues.Length; i++)
            {
                var hiddenRow = validationsSheet.GetRow(i);
                if (hiddenRow == null)
                    hiddenRow = validationsSheet.CreateRow(i);
                var hiddenCell = hiddenRow.CreateCell(columnIndex);
                hiddenCell.SetCellValue(validValues[i]);
            }

            IName namedValidationCells = book.CreateName();
            string nameNameName = "validationFor" + columnIndex.ToString();
            string nameName = namedValidationCells.NameName = nameNameName;
            // Example: column index 2 with three values gives 'hidden'!$C$1:$C$3 under the name
            // validationFor2.
            string validationFormula = string.Format("'{0}'!${1}$1:${1}${2}", validationsSheet.SheetName, CellReference.ConvertNumToColString(columnIndex), validValues.Length);
            namedValidationCells.RefersToFormula = validationFormula;

            DVConstraint dvConstraint =
                DVConstraint.CreateFormulaListConstraint(nameNameName);
            // Covers zero-based rows 2 to 65535, the last row an .xls sheet can hold, so the first
            // two rows get no dropdown.
            CellRangeAddressList addressList =
                new CellRangeAddressList(2, 65535, columnIndex, columnIndex);
            HSSFDataValidation validation =
               new HSSFDataValidation(addressList, dvConstraint);
            validation.SuppressDropDownArrow = false;
            sheet.AddValidationData(validation);
        }
    }
}
