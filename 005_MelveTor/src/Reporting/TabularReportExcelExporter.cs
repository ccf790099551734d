/*
 * Writes a tabular report into an Excel worksheet through the tools' Excel wrappers. Initialize
 * creates the application, workbook and sheet. The writing methods then address cells by R1C1
 * range names built from CurrentRow. WriteReportHeader and WriteColumnHeaders move CurrentRow down
 * themselves, but the two row writers do not, so the caller must raise CurrentRow after each data
 * row. Dispose runs Cleanup, which saves to the report's output file and quits Excel when a file
 * name is set, and otherwise leaves Excel visible.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using MelveTor.Tools;

namespace MelveTor.Reporting
{
    public class TabularReportExcelExporter : IDisposable
    {
        private MelveTor.Tools.ExcelApplication _ExcelApplication = null;
        private MelveTor.Tools.ExcelWorkbook _WorkBook = null;
        private MelveTor.Tools.ExcelSheet _Sheet = null;
        private IReportView _ReportView = null;
        /// <summary>
        /// Buffer reused by WriteRowValuesUsingColumns for one row's values, keyed and ordered by
        /// column index; it is cleared at the start of each call.
        /// </summary>
        private SortedList<int, object> _sortedRowList = new SortedList<int, object>();
        /// <summary>
        /// Holds the same values in column order as a flat list for the range write; it is also
        /// reused and cleared on each call.
        /// </summary>
        private List<object> _listObjects = new List<object>();
        private List<ExcelColumnInformation> _Columns = new List<ExcelColumnInformation>();
        private string _ReportHeader1 = string.Empty;
        private string _ReportHeader2 = string.Empty;
        /// <summary>
        /// One-based row number of the next row to write, matching Excel's R1C1 numbering.
        /// </summary>
        private int _CurrentRow = 1;
        private SortedDictionary<int, SortedDictionary<int, object>> matrix = new SortedDictionary<int, SortedDictionary<int, object>>();

        public List<ExcelColumnInformation> Columns
        {
            get { return _Columns; }
        }

        public string ReportHeader1
        {
            get { return _ReportHeader1; }
            set
            {
                if (_ReportHeader1 == value)
                {
                    return;
                }

                _ReportHeader1 = value;
            }
        }

        public string ReportHeader2
        {
            get { return _ReportHeader2; }
            set
            {
                if (_ReportHeader2 == value)
                {
                    return;
                }

                _ReportHeader2 = value;
            }
        }

        public MelveTor.Tools.ExcelApplication ExcelApplication
        {
            get { return _ExcelApplication; }
        }

        public MelveTor.Tools.ExcelWorkbook WorkBook
        {
            get { return _WorkBook; }
        }

        public MelveTor.Tools.ExcelSheet Sheet
        {
            get { return _Sheet; }
        }

        public IReportView ReportView
        {
            get { return _ReportView; }
        }

        public int CurrentRow
        {
            get { return _CurrentRow; }
            set
            {
                if (_CurrentRow == value)
                {
                    return;
                }

                _CurrentRow = value;
            }
        }

        public TabularReportExcelExporter(IReportView reportView, string reportHeader1, string reportHeader2)
        {
            _ReportView = reportView;
            _ReportHeader1 = reportHeader1;
            _ReportHeader2 = reportHeader2;
        }

        /// <summary>
        /// Must succeed before any write method is called, since the writers use _Sheet, which
        /// stays null when Excel is not detected and an unsuccessful ErrorCode is returned.
        /// </summary>
        public virtual ErrorCode Initialize()
        {
            // Resets the write position so a repeated Initialize starts again at the top row.
            _CurrentRow = 1;

            if (!MicrosoftApplicationCheck.IsApplicationInstalled(MicrosoftApplication.MSExcel))
            {
                return new ErrorCode(false, "We could not detect a version of Microsoft Excel that is compatible with " +
                    "Contoso Applications.  You must have Excel installed in order to export to Excel.  Please " +
                    "contact the Contoso IT Support Team for additional information on supported versions."
                    );
            }

            _ExcelApplication = new ExcelApplication();
            _WorkBook = _ExcelApplication.AddNewWorkbook();
            _Sheet = _WorkBook.WorkSheets.AddNewWorksheet();

            _Sheet.Landscape = _ReportView.ReportIsLandscape;
            // Need to strip out special characters for strictly tabular reports!!
            _Sheet.Name = StringTools.StripSpecialCharacters(ReportView.ReportObject.Name);
            _Sheet.DisplayPageBreaks = false;

            return new ErrorCode();
        }

        public virtual void WriteReportHeader()
        {
            using (ExcelRange range = new ExcelRange(_Sheet))
            {
                // With CurrentRow 1 the range is "R1C1:R1C1", so header 1 goes into row 1 and
                // header 2 into row 2, and CurrentRow ends at 3.
                string rangeName = "R" + _CurrentRow.ToString() + "C1";
                range.SetRange(rangeName + ":" + rangeName);
                range.SetValues(_ReportHeader1);

                _CurrentRow++;

                rangeName = "R" + _CurrentRow.ToString() + "C1";
                range.SetRange(rangeName + ":" + rangeName);
                range.SetValues(_ReportHeader2);
            }

            _CurrentRow++;
        }

        public void WriteColumnHeaders()
        {
            WriteColumnHeaders(true);
        }

        public virtual void WriteColumnHeaders(bool addUnderline)
        {
            // A third header line counts only on a column that also has a second one, so the scan
            // can stop at the first such column, because hasSecondary is already true by then.
            bool hasSecondary = false;
            bool hasTertiary = false;

            foreach (ExcelColumnInformation column in this.Columns)
            {
                if (!string.IsNullOrEmpty(column.HeaderText2))
                {
                    hasSecondary = true;

                    if (!string.IsNullOrEmpty(column.HeaderText3))
                    {
                        hasTertiary = true;
                        break;
                    }
                }
            }

            string rangeName;

            using (ExcelRange range = new ExcelRange(_Sheet))
            {
                foreach (ExcelColumnInformation info in this.Columns)
                {
                    // ColumnIndex is zero-based, so index 0 becomes Excel column 1, for example
                    // "R3C1".
                    rangeName = "R" + _CurrentRow.ToString() + "C" + (info.ColumnIndex + 1).ToString();

                    range.SetRange(rangeName + ":" + rangeName);
                    range.SetValues(info.HeaderText1);
                    range.SetColumnWidth(info.ColumnWidth);

                    // The dashed underline goes on whichever header line is lowest: the first line
                    // when no column has more lines, otherwise the second or third.
                    if (!hasSecondary && !hasTertiary && addUnderline)
                    {
                        _Sheet.SetBorderLineStyle(rangeName, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Dash);
                    }

                    // The alignment is applied to the whole sheet column, so data rows written
                    // later use it as well.
                    using (ExcelRange column = range.EntireColumn)
                    {
                        column.HorizontalAlignment = info.HorizontalAlignment;
                    }

                    if (hasSecondary)
                    {
                        rangeName = "R" + (_CurrentRow + 1).ToString() + "C" + (info.ColumnIndex + 1).ToString();

                        range.SetRange(rangeName + ":" + rangeName);
                        range.SetValues(info.HeaderText2);

                        if (addUnderline && !hasTertiary)
                        {
                            _Sheet.SetBorderLineStyle(rangeName, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Dash);
                        }
                    }

                    if (hasTertiary)
                    {
                        rangeName = "R" + (_CurrentRow + 2).ToString() + "C" + (info.ColumnIndex + 1).ToString();
                        range.SetRange(rangeName + ":" + rangeName);
                        range.SetValues(info.HeaderText3);

                        if (addUnderline)
                        {
                            _Sheet.SetBorderLineStyle(rangeName, ExcelBorders.Borders.EdgeBottom, ExcelBorders.LineStyleType.Dash);
                        }
                    }
                }
            }

            // Moves past the first header line plus one blank row, then one more row for each
            // extra line; three header lines starting at row 3 fill rows 3 to 5, leave row 6 blank
            // and set CurrentRow to 7.
            _CurrentRow += 2;

            if (hasSecondary)
            {
                _CurrentRow++;
            }

            if (hasTertiary)
            {
                _CurrentRow++;
            }
        }

        public virtual void WriteRowValuesUsingColumns(DataRow row)
        {
            // With no columns defined the call writes nothing and returns quietly instead of
            // failing.
            if (Columns.Count == 0)
            {
                // we cannot err out because we need some tests to
                //  validate the orders stuff and FixedAssets using this method
                return;
            }

            _sortedRowList.Clear();
            
            // Records the lowest and highest column index so that one contiguous range can be
            // written in a single call.
            int? minCol = null;
            int? maxCol = null;

            foreach (ExcelColumnInformation column in Columns)
            {
                if(minCol == null)
                {
                    minCol = column.ColumnIndex;
                    maxCol = column.ColumnIndex;
                }

                if(column.ColumnIndex < minCol) minCol = column.ColumnIndex;
                if (column.ColumnIndex > maxCol) maxCol = column.ColumnIndex;

                if (column.DataColumn != null)
                {
                    // SortedList.Add throws ArgumentException when two columns share a
                    // ColumnIndex.
                    _sortedRowList.Add(column.ColumnIndex, row[column.DataColumn]);
                }
                else
                {
                    // A column with no DataColumn whose name is missing from the row's table is
                    // skipped here and filled with an empty string below.
                    if (row.Table.Columns.Contains(column.ColumnName))
                    {
                        _sortedRowList.Add(column.ColumnIndex, row[column.ColumnName]);
                    }
                }
            }

            // Fills gaps in the index range with empty strings so the value count matches the
            // range width; for indices 0 and 2, index 1 is filled and row 5 is written to
            // "R5C1:R5C3".
            for(int i = minCol.Value; i <= maxCol; i++)
            {
                if(!_sortedRowList.ContainsKey(i))
                {
                    _sortedRowList.Add(i, string.Empty);
                }
            }

            _listObjects.Clear();

            foreach (object obj in _sortedRowList.Values)
            {
                _listObjects.Add(obj);
            }

            string rangeName = "R" + CurrentRow.ToString() + "C" + (minCol.Value + 1).ToString() +
                        ":R" + CurrentRow.ToString() + "C" + (maxCol.Value + 1).ToString();

            // The row is written but CurrentRow is not advanced.
            using (ExcelRange range = new ExcelRange(_Sheet, rangeName))
            {
                range.SetValues(_listObjects.ToArray());
            }
        }

        public virtual void WriteRowValues(params object[] values)
        {
            // Values always start at column 1 and span values.Length columns, so three values at
            // row 7 go to "R7C1:R7C3"; CurrentRow is not advanced.
            string rangeName = "R" + _CurrentRow.ToString() + "C1" + ":R" + _CurrentRow.ToString() + "C" + values.Length.ToString();

            using (ExcelRange range = new ExcelRange(_Sheet, rangeName))
            {
                range.SetValues(values);
            }
        }

        public virtual void SaveAs(string fileName)
        {
            // Nothing is saved when Initialize has not created a workbook.
            if (_WorkBook != null)
            {
                _WorkBook.SaveAs(fileName);
            }
        }

        /// <summary>
        /// Runs only when Excel was started. Any existing output file is deleted first so that
        /// SaveAs writes a new one. With an output file name the workbook is saved, closed and
        /// Excel quits. Without one Excel is made visible and left open for the user. The
        /// application object is released in both cases before a failed save is reported by an
        /// exception.
        /// </summary>
        protected virtual void Cleanup()
        {
            if (_ExcelApplication != null)
            {
                // Stays true when no save is tried, so the visible-Excel path never throws.
                bool saveSucceeded = true;

                // delete the file if it is there...
                if (_ReportView != null && _ReportView.ReportOptions != null && File.Exists(_ReportView.ReportOptions.ReportOutputFilename))
                {
                    File.Delete(_ReportView.ReportOptions.ReportOutputFilename);
                }

                if (_ReportView != null && _ReportView.ReportOptions != null && !string.IsNullOrEmpty(_ReportView.ReportOptions.ReportOutputFilename))
                {
                    if (_WorkBook != null)
                    {
                        saveSucceeded = _WorkBook.SaveAs(_ReportView.ReportOptions.ReportOutputFilename);
                        _WorkBook.Close();
                        _WorkBook = null;
                    }

                    _ExcelApplication.Quit();
                }
                else
                {
                    _ExcelApplication.Visible = true;
                }

                if (_ExcelApplication != null)
                {
                    _ExcelApplication.Dispose();
                    _ExcelApplication = null;
                }

                if (!saveSucceeded)
                {

                    if (_ReportView != null && _ReportView.ReportOptions != null && !string.IsNullOrEmpty(_ReportView.ReportOptions.ReportOutputFilename))
                    {
                        throw new Exception("Failed to save excel file '" + _ReportView.ReportOptions.ReportOutputFilename + "'.");
                    }
                    else
                    {
                        throw new Exception("Failed to save excel file.");
                    }
                }
            }
        }

        public void Dispose()
        {
            // If Cleanup throws on a failed save, the fields below keep their values.
            Cleanup();

            _ReportView = null;
            _ReportHeader1 = null;
            _ReportHeader2 = null;
        }
    }
}
