using System;
using System.Collections.Generic;

namespace MelveTor.Tools
{
    /// <summary>
    /// Represents a collection of Excel worksheets for a 
    /// Excel workbook.
    /// </summary>
    public class ExcelWorksheets
    {
        /// <summary>
        /// Enum that specifies the worksheet type.
        /// </summary>
        public enum SheetType
        {
            /// <summary>
            /// Chartsheet
            /// </summary>
            Chart = -4109,

            /// <summary>
            /// Dialog sheet
            /// </summary>
            DialogSheet = -4116,

            /// <summary>
            /// Macro sheet (Excel 4.0)
            /// </summary>
            Excel4IntlMacroSheet = 4,

            /// <summary>
            /// Excel 4.0 Macrosheet
            /// </summary>
            Excel4Macro = 3,

            /// <summary>
            /// Worksheet
            /// </summary>
            Worksheet = -4167,
        }


        /// <summary>
        /// The underlying Excel COM worksheets object.
        /// </summary>
        private object _WorksheetsObject;
        /// <summary>
        /// The Excel workbook for this worksheets.
        /// </summary>
        private ExcelWorkbook _ExcelWorkbook;

        /// <summary>
        /// Gets the underlying Excel COM object for the collection of worksheets.
        /// </summary>
        public object WorksheetsObject
        {
            get
            {
                return _WorksheetsObject;
            }
        }

        /// <summary>
        /// Gets the Excel workbook.
        /// </summary>
        public ExcelWorkbook ExcelWorkbook
        {
            get
            {
                return _ExcelWorkbook;
            }
        }

        /// <summary>
        /// Gets the number of worksheets in the excel book.
        /// </summary>
        public int Count
        {
            get
            {
                // Reads 0 after Dispose or when Excel gives no value, so loops bounded by Count
                // simply don't run.
                if (WorksheetsObject == null)
                    return 0;
                object countObject = COMTools.GetProperty(WorksheetsObject, "Count");
                if (countObject == null)
                    return 0;

                return DataTools.ToType<int>(countObject);
            }
        }

        /// <summary>
        /// The all sheets opened within this collection.  Used for clean up.
        /// </summary>
        private List<ExcelSheet> listSheets = new List<ExcelSheet>();

        /// <summary>
        /// The constructor for the worksheet collection.
        /// </summary>
        /// <param name="workbook">The Excel workbook for this worksheets.</param>
        public ExcelWorksheets(ExcelWorkbook workbook)
        {
            _ExcelWorkbook = workbook;
            // The workbook's COM object must already exist. Its Worksheets collection is read once
            // here and kept until Dispose.
            _WorksheetsObject = COMTools.GetProperty(workbook.WorkbookObject, "Worksheets");
        }

        /// <summary>
        /// The destructor for the worksheets collector.  Disposes
        /// all worksheets beneath this collection if they have not
        /// been closed so far.
        /// </summary>
        ~ExcelWorksheets()
        {
            Dispose();
        }

        /// <summary>
        /// Cleans up the worksheet collection by closing and releasing
        /// all worksheets beneath this collection if they have not
        /// been closed so far.
        /// </summary>
        public void Dispose()
        {
            // Every sheet handed out by this collection is released first, then the collection
            // object itself.
            foreach (ExcelSheet sheet in listSheets)
                sheet.Dispose();

            if (_WorksheetsObject != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_WorksheetsObject);
                _WorksheetsObject = null;
            }
        }

        /// <summary>
        /// Gets a list of all sheets that have been opened within this
        /// collection object.
        /// </summary>
        /// <returns>A list of all the opened sheets within this collection.</returns>
        public List<ExcelSheet> GetSheets()
        {
            // Returns the live tracking list, not a copy. Adding or removing entries changes what
            // Dispose will release.
            return listSheets;
        }

        /// <summary>
        /// Gets the active worksheet within this collection.
        /// </summary>
        /// <returns>Returns the Excel sheet that is active.</returns>
        public ExcelSheet GetActiveSheet()
        {
            // Each call wraps the application's active sheet in a new ExcelSheet and tracks it, so
            // repeated calls add repeated entries.
            ExcelSheet sheet = new ExcelSheet(this, ExcelWorkbook.ExcelApplication.ActiveSheetObject);
            listSheets.Add(sheet);
            return sheet;
        }

        /// <summary>
        /// Gets a worksheet within this collection with the specified sheet name.
        /// </summary>
        /// <param name="sheetName">Name of the worksheet within the collection.</param>
        /// <returns>Returns an Excel worksheet object representing the desired sheet.</returns>
        public ExcelSheet GetWorksheet(string sheetName)
        {
            return GetWorksheet(new string[] { sheetName });
        }
        /// <summary>
        /// Matches sheet names case-insensitively against any entry in sheetNames. Returns the
        /// first sheet in index order that matches, or null when none does.
        /// </summary>
        public ExcelSheet GetWorksheet(string[] sheetNames)
        {
            ExcelSheet sheet = null;
            // Excel sheet indexes are 1-based, so the loop runs from 1 to Count inclusive. Count
            // is queried from Excel on every pass.
            for (int i = 1; i <= this.Count; i++)
            {
                ExcelSheet s = GetWorksheet(i);
                string n = s.Name.ToLower();

                bool found = false;
                foreach (string sn in sheetNames)
                    if (n == sn.ToLower())
                    {
                        sheet = s;
                        found = true;
                        break;
                    }

                if (found)
                    break;

                // Sheets that don't match are released straight away, so only the matching one
                // stays open for the caller.
                s.Dispose();
            }

            return sheet;
        }

        /// <summary>
        /// Gets a worksheet within this collection by its worksheet index.
        /// </summary>
        /// <param name="index">Index of the worksheet within the collection.</param>
        /// <returns>Returns an Excel worksheet object representing the desired sheet.</returns>
        public ExcelSheet GetWorksheet(int index)
        {
            // Valid indexes are 1 to Count. Anything outside that returns null instead of reaching
            // Excel.
            if (index < 1 || index > Count || WorksheetsObject == null)
                return null;

            ExcelSheet sheet = new ExcelSheet(this, index);
            listSheets.Add(sheet);
            return sheet;
        }

        /// <summary>
        /// Adds a new worksheet before the first one.
        /// </summary>
        /// <returns>Returns the added Excel worksheet object.</returns>
        public ExcelSheet AddNewWorksheet()
        {
            return AddNewWorksheet(SheetType.Worksheet);
        }

        /// <summary>
        /// Adds a new worksheet before the first one.
        /// </summary>
        /// <param name="sheetType">Type of the worksheet (sheet, chart, macro) to add.</param>
        /// <returns>Returns the added Excel worksheet object.</returns>
        public ExcelSheet AddNewWorksheet(SheetType sheetType)
        {
            return AddNewWorksheet(sheetType, 1);
        }

        /// <summary>
        /// Adds new worksheets after the specified 
        /// worksheet in the collection model.
        /// </summary>
        /// <param name="currentSheet">The Excel worksheet currently in the collection worksheet.</param>
        /// <param name="count">The number of sheets to add.</param>
        /// <returns>Returns the added Excel worksheet object.</returns>
        public ExcelSheet AddNewWorksheet(ExcelSheet currentSheet, int count)
        {
            // Worksheets.Add takes Before, After, Count and Type. Passing currentSheet as After
            // places the new sheets right after it.
            object res = COMTools.InvokeMethod(WorksheetsObject, "Add", System.Reflection.Missing.Value, currentSheet.SheetObject, count, System.Reflection.Missing.Value);
            ExcelSheet sheet = new ExcelSheet(this, res);
            // Page-break display is switched off on every sheet added here.
            sheet.DisplayPageBreaks = false;

            listSheets.Add(sheet);
            return sheet;
        }

        /// <summary>
        /// Adds worksheets before the first worksheet in a collection.
        /// </summary>
        /// <param name="sheetType">Type of the worksheet (sheet, chart, macro) to add.</param>
        /// <param name="count">The number of sheets to add.</param>
        /// <returns>Returns the added Excel worksheet object.</returns>
        public ExcelSheet AddNewWorksheet(SheetType sheetType, int count)
        {
            // The current first sheet is the Before anchor, so new sheets go to the front. When
            // there are no sheets, Before is left Missing.
            ExcelSheet currSheet = GetWorksheet(1);
            object[] parameters = new object[4];

            if (currSheet != null)
                parameters[0] = currSheet.SheetObject;
            else
                parameters[0] = System.Reflection.Missing.Value;
            parameters[1] = System.Reflection.Missing.Value;
            parameters[2] = count;
            parameters[3] = sheetType;

            object res = COMTools.InvokeMethod(WorksheetsObject, "Add", parameters);
            // The object returned by Add is released at once. The sheet now at position 1 is
            // reopened and returned instead.
            System.Runtime.InteropServices.Marshal.FinalReleaseComObject(res);
            // The anchor is only needed for the Add call and is released before the new sheet is
            // fetched.
            if (currSheet != null)
                currSheet.Dispose();

            ExcelSheet sheet = new ExcelSheet(this, 1);
            sheet.DisplayPageBreaks = false;

            listSheets.Add(sheet);
            return sheet;
        }
    }
}
