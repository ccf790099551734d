/*
 * Moves a DataTable to and from an Excel file by automating Excel. Export builds a workbook
 * through the ExcelApplication, ExcelSheet and ExcelRange wrappers, writes headers to row 1 and
 * data from A2, then saves to FileNameAndDirectory. Import drives Excel by late binding: it opens
 * FileNameAndDirectory, takes the first worksheet, builds string columns from row 1 or from
 * totalColumns, and reads rows until the sheet's row count is reached or five blank rows come in a
 * row. Both methods return an ErrorCode instead of throwing, with the text built by
 * CreateExceptionErrorString. The settings properties must be set before either call.
 */
using System.Diagnostics;

using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace MelveTor.Tools
{
   public class ExcelTools : IDisposable
   {
      private string _FileNameAndDirectory = String.Empty;
      public string FileNameAndDirectory
      {
         get { return _FileNameAndDirectory; }
         set 
         {
            if (_FileNameAndDirectory == value)
               return;

            _FileNameAndDirectory = value; 
         }
      }
      private bool _IncludeColumnNamesAsHeaders = true;
      public bool IncludeColumnNamesAsHeaders
      {
         get { return _IncludeColumnNamesAsHeaders; }
         set 
         {
            if (_IncludeColumnNamesAsHeaders == value)
               return;

            _IncludeColumnNamesAsHeaders = value; 
         }
      }
   
      private Boolean __AddTotalsRow = false;
      public Boolean _AddTotalsRow
      {
         get { return __AddTotalsRow; }
         set
         {
            if(__AddTotalsRow == value)
               return;

            __AddTotalsRow = value;
         }
      }

      public ExcelTools()
      {}

      public ErrorCode Export(DataTable table)
      {
         // Returns before any COM object is created when Excel is not installed.
         if (!MicrosoftApplicationCheck.IsApplicationInstalled(MicrosoftApplication.MSExcel))
            return new ErrorCode(false, "You must have Microsoft Excel installed in order to export to Excel!");

         ErrorCode eCode = new ErrorCode();
         try
         {
            ExcelApplication excelApp = new ExcelApplication();
            ExcelWorkbook workBook = excelApp.AddNewWorkbook();
            ExcelSheet sheet = workBook.WorkSheets.AddNewWorksheet();
            ExcelColumns columns = sheet.Columns;
            columns.UseStandardWidth = false;

            // Insert column note data
            WriteColumnHeaders(table, sheet);
            // Insert the table data
            WriteTableRows(table, sheet);

            // A failed save only records the error. The workbook is still closed and Excel still
            // quits.
            bool success = workBook.SaveAs(_FileNameAndDirectory);
            if (success == false)
            {
               eCode = new ErrorCode(false, "Failed to save excel file '" + _FileNameAndDirectory + "'.");
            }

            workBook.Close();
            excelApp.Quit();
         }
         catch (Exception ex)
         {
            string sError = CreateExceptionErrorString(ex);
            return new ErrorCode(false, sError);
         }

         return eCode;
      }

      private void WriteColumnHeaders(DataTable table, ExcelSheet sheet)
      {
         Object[] columnHeaders = null;
         if (_IncludeColumnNamesAsHeaders)
         {
            List<Object> listColumnHeaders = new List<object>();
            foreach (DataColumn column in table.Columns)
            {
               // Caption is preferred, and ColumnName is used only when Caption is null or empty.
               if (!String.IsNullOrEmpty(column.Caption))
                  listColumnHeaders.Add(column.Caption);
               else
                  listColumnHeaders.Add(column.ColumnName);
            }

            columnHeaders = listColumnHeaders.ToArray();

            ExcelRange range = new ExcelRange(sheet, "A1");
            // Resize gives a one-row range as wide as the header array, for example 3 columns ->
            // A1:C1, so SetValues fills it exactly.
            range = range.Resize(1, columnHeaders.Length);
            range.SetValues(columnHeaders);

            // We are also writing the header lengths to headers 
            // to the excel object
            List<Object> columnHeaderLength = new List<object>();
            foreach (Object columnHeader in columnHeaders)
            {
               // Each width entry is the header's character count, for example "Amount" -> 6, with
               // one entry per column in order.
               columnHeaderLength.Add(columnHeader.ToString().Length);
            }
            Object[] columnLength = columnHeaderLength.ToArray();
            range.SetColumnWidths(columnLength);
         }
      }

      private void WriteTableRows(DataTable table, ExcelSheet sheet)
      {
         // write the data
         Object[,] rowData = new Object[table.Rows.Count, table.Columns.Count];
         // All cells are first copied into one 2D array indexed [row, column] from zero, so the
         // range is written in a single SetValues call.
         for (int nRow = 0; nRow < table.Rows.Count; nRow++)
         {
            for (int nCol = 0; nCol < table.Columns.Count; nCol++)
            {
               rowData[nRow, nCol] = table.Rows[nRow][nCol];
            }
         }

         // Data starts at A2 whatever the header setting, and the range is resized to rows x
         // columns, for example 4 rows x 3 columns -> A2:C5.
         ExcelRange rowRange = new ExcelRange(sheet, "A2");
         rowRange = rowRange.Resize(table.Rows.Count, table.Columns.Count);
         rowRange.SetValues(rowData);

         //Add the Totals row
         if (_AddTotalsRow)
         {
            // AddTotalsRow is called once per column with a 1-based index, from 1 through the
            // column count.
            for (int totalColumn = 1; totalColumn <= table.Columns.Count; totalColumn++)
            {
               rowRange.AddTotalsRow(totalColumn);
            }
         }

      }

      public ErrorCode Import(Int32 totalColumns, out DataTable dt)
      {
         // dt stays null when Excel is missing. It is an empty or partly filled table when an
         // exception is caught.
         dt = null;

         if (!MicrosoftApplicationCheck.IsApplicationInstalled(MicrosoftApplication.MSExcel))
            return new ErrorCode(false, "You must have Microsoft Excel installed in order to import to Excel!");

         dt = new DataTable();

         Object oApp = null;
         Object oBooks = null;
         Object oWorkSheets = null;
         Object oWorkSheet = null;
         Type oAppType;
         Object[] oParams;
         int excelVersion = 0;

         try
         {
            // Check for Excel...
            oAppType = Type.GetTypeFromProgID("Excel.Application");
            oApp = Activator.CreateInstance(oAppType);

            //check the version of excel too since you have to send excel parameters differnet for versions 9 greater.
            object oVersionAppType = COMTools.GetProperty(oApp, "Version");
            // The version string is parsed as a float and truncated, for example "12.0" -> 12, and
            // anything above 9 selects the longer argument list. A string float.Parse cannot read
            // throws into the catch below.
            excelVersion = (int)(float.Parse((string)oVersionAppType));

            // Create a new workbook binding this file
            oBooks = COMTools.GetProperty(oApp, "Workbooks");

            if (excelVersion > 9)
               oParams = new Object[15];
            else
               oParams = new Object[13];

            // The slots follow the positional order of Workbooks.Open, and slot 0 is the file to
            // open.
            oParams[0] = _FileNameAndDirectory;
            oParams[1] = 0;
            oParams[2] = true;
            oParams[3] = 5;
            oParams[4] = "";
            oParams[5] = "";
            oParams[6] = true;
            oParams[7] = 2;
            oParams[8] = "\t";
            oParams[9] = false;
            oParams[10] = false;
            oParams[11] = 0;
            oParams[12] = true;

            //these two parameters were added in version 10 for converting to other formats
            if (excelVersion > 9)
            {
               oParams[13] = Type.Missing;
               oParams[14] = Type.Missing;
            }
            // Open returns the workbook, which is kept in oWorkSheets so it can be closed later.
            oWorkSheets = COMTools.InvokeMethod(oBooks, "Open", oParams);

            // interrogate the worksheet
            Object worksheets = COMTools.GetProperty(oWorkSheets, "Worksheets", null);
            // Only the first worksheet is read.
            oWorkSheet = COMTools.GetProperty(worksheets, "Item", 1);

            int rowNumber = 1;
            string lastColumn = String.Empty;

            //first deal with the headers
            if (_IncludeColumnNamesAsHeaders)
            {
               Object usedRange = COMTools.GetProperty(oWorkSheet, "UsedRange", null);
               Object usedColumns = COMTools.GetProperty(usedRange, "Columns", null);
               // The last used column is the first used column plus the used column count minus 1.
               // For example, a used range starting in column B with 3 columns ends at column 4,
               // D. Reading still starts at column A.
               Int32 lastColumnNumber = (Int32)COMTools.GetProperty(usedRange, "Column", null) + (Int32)COMTools.GetProperty(usedColumns, "Count", null) - 1;
               lastColumn = ColumnLetters(lastColumnNumber);

               Object oRange = COMTools.GetProperty(oWorkSheet, "Range", "A" + rowNumber.ToString(), lastColumn + rowNumber.ToString());

               Array oRetArray = (Array)COMTools.GetProperty(oRange, "Value", null);

               //Now go through those column names and add columns to the datatable
               int counter = 1;
               // The returned array is walked in order. Empty header cells become UnknownColumn1,
               // UnknownColumn2 and so on, with the counter advancing only on empty cells. A
               // repeated header text makes DataTable throw, which lands in the catch.
               foreach (Object column in oRetArray)
               {
                  if (column == null)
                  {
                     dt.Columns.Add(new DataColumn("UnknownColumn" + counter.ToString(), typeof(String)));
                     counter++;
                  }
                  else
                  {
                     dt.Columns.Add(new DataColumn(column.ToString(), typeof(String)));
                  }
               }

               // With a header row consumed, data reading starts at row 2.
               rowNumber++;
            }
            else
            {
               // Without headers, totalColumns fixes the width, for example 3 -> columns A to C
               // named Column0 to Column2.
               lastColumn = ColumnLetters(totalColumns);
               //We don't know what the columns are called so name them column0, column1
               for (int col = 0; col < totalColumns; col++)
               {
                  dt.Columns.Add(new DataColumn("Column" + col.ToString(), typeof(String)));
               }
            }

            int blankRows = 0;
            //Now deal with the data
            Object rows = COMTools.GetProperty(oWorkSheet, "Rows", null);
            Int32 rowCount = (Int32)COMTools.GetProperty(rows, "Count", null);
            // Rows.Count is the row count of the whole sheet, so the five-blank-rows limit is what
            // normally ends the loop. Those blank rows are still added to the table.
            while (rowNumber <= rowCount && blankRows < 5)
            {
               Boolean dataAdded = false;

               Object oRange = COMTools.GetProperty(oWorkSheet, "Range", "A" + rowNumber.ToString(), lastColumn + rowNumber.ToString());
               Array oRetArray = (Array)COMTools.GetProperty(oRange, "Value", null);

               DataRow dr = dt.NewRow();

               int currentColumn = 0;
               foreach (Object value in oRetArray)
               {
                  // Empty cells become empty strings. Any non-null value counts as data and is
                  // stored through ToString.
                  if (value == null)
                     dr[currentColumn] = "";
                  else
                  {
                     dataAdded = true;
                     dr[currentColumn] = value.ToString();
                  }
                  currentColumn++;

               }

               // The counter resets on any row with data, so only consecutive blank rows end the
               // reading.
               if (!dataAdded)
                  blankRows++;
               else
                  blankRows = 0;

               dt.Rows.Add(dr);

               rowNumber++;
            }


            //close excel and do some finall clean up with our objects.
            oParams = new Object[3];
            // The first Close argument is SaveChanges, set to false so the source file is not
            // rewritten.
            oParams[0] = false;
            oParams[1] = Type.Missing;
            oParams[2] = Type.Missing;
            COMTools.InvokeMethod(oWorkSheets, "Close", oParams);

            COMTools.InvokeMethod(oApp, "Quit", null);
         }
         catch (Exception ex)
         {
            String sError = CreateExceptionErrorString(ex);
            if (oWorkSheets != null)
            {
               // Cleanup errors are swallowed so that the original exception text is what gets
               // returned.
               try { COMTools.InvokeMethod(oWorkSheets, "Close", new Object[] { false, Type.Missing, Type.Missing }); }
               catch (Exception) { }
            }
            if (oApp != null)
            {
               try { COMTools.InvokeMethod(oApp, "Quit", null); }
               catch (Exception) { }
            }
            return new ErrorCode(false, sError);
         }

         return new ErrorCode(true);
      }

      /// <summary>
      /// Converts a 1-based column number to letters in base 26 with no zero digit. For example, 28
      /// gives remainder 1 -&gt; B, then 27/26 = 1 gives A, so the result is AB. 26 -&gt; Z, and 0
      /// or less -&gt; an empty string.
      /// </summary>
      private static string ColumnLetters(int columnNumber)
      {
         string letters = String.Empty;
         while (columnNumber > 0)
         {
            int remainder = (columnNumber - 1) % 26;
            letters = (char)('A' + remainder) + letters;
            columnNumber = (columnNumber - 1) / 26;
         }
         return letters;
      }

      public static String CreateExceptionErrorString(Exception theException)
      {
         // Includes the message and stack trace of the exception and of its direct inner exception
         // only. Deeper inner exceptions are left out.
         String str = "Error accessing Excel: ";
         str += theException.Message;
         str += " Stack Trace:\n ";
         str += theException.StackTrace;
         if (theException.InnerException != null)
         {
            str += "\n\nInner Exception:\n";
            str += theException.InnerException.Message;
            str += " Stack Trace:\n ";
            str += theException.InnerException.StackTrace;
         }

         return str;
      }

      #region IDisposible
      /// <summary>
      /// No field holds a COM object, because Export and Import keep theirs in locals, so there is
      /// nothing to release here.
      /// </summary>
      public void Dispose()
      {
      }
      #endregion
   }
}
