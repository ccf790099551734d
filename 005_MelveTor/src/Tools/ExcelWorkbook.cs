using System;
using System.Linq;

namespace MelveTor.Tools
{
    /// <summary>
    /// Represents a Excel Workbook (file).
    /// </summary>
    public class ExcelWorkbook
    {
        /// <summary>
        /// Specifies the format of an Excel file.
        /// </summary>
        public enum ExcelFileFormat
        {
            /// <summary>
            /// Exels duodecim workbook, *.xls
            /// </summary>
            Xls = -4143,

            /// <summary>
            /// Excel open XML workbook, *.xlsx
            /// </summary>
            Xlsx = 51,

            /// <summary>
            /// Excel comma separated values, *.csv
            /// </summary>
            Xlcsv = 6,
        }

        /// <summary>
        /// Excel save conflict resolution options.
        /// </summary>
        public enum ExcelSaveConflictResolution
        {
            /// <summary>
            /// Prompt.
            /// </summary>
            Prompt = 1,

            /// <summary>
            /// Local changes.
            /// </summary>
            LocalChanges = 2,

            /// <summary>
            /// Others changes
            /// </summary>
            OthersChanges = 3,
        }


        /// <summary>
        /// The Excel application 
        /// </summary>
        private ExcelApplication _ExcelApplication;
        /// <summary>
        /// The underlying Excel COM workbook object.
        /// </summary>
        private object _WorkbookObject;
        /// <summary>
        /// The collection of worksheets.
        /// </summary>
        private ExcelWorksheets _WorkSheets;

        /// <summary>
        /// Gets or sets the excel application.
        /// </summary>
        public ExcelApplication ExcelApplication
        {
            get
            {
                return _ExcelApplication;
            }
            set
            {
                if (_ExcelApplication == value)
                    return;

                _ExcelApplication = value;
            }
        }

        /// <summary>
        /// Gets the workbook object.
        /// </summary>
        public object WorkbookObject
        {
            get
            {
                return _WorkbookObject;
            }
        }

        /// <summary>
        /// Gets the work sheets in this workbook.
        /// </summary>
        public ExcelWorksheets WorkSheets
        {
            get
            {
                return _WorkSheets;
            }
        }

        /// <summary>
        /// Gets or sets the saved flag indicating whether the workbook has 
        /// unsaved changes.
        /// </summary>
        public bool Saved
        {
            get
            {
                // Reads false once the workbook has been released or Excel returns no value, so a
                // disposed workbook always looks unsaved.
                if (WorkbookObject == null)
                    return false;

                object saved = COMTools.GetProperty(WorkbookObject, "Saved");
                if (saved == null)
                    return false;

                return DataTools.ToType<bool>(saved);
            }
            set
            {
                if (WorkbookObject == null)
                    return;

                // COM errors from setting the flag are swallowed. A failed write leaves Excel's
                // flag unchanged and gives the caller no signal.
                try
                {
                    COMTools.SetProperty(WorkbookObject, "Saved", value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Gets or sets the check compatibility option is checked when the workbook is saved. 
        /// </summary>
        public bool CheckCompatibility
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the do not prompt for convert in the dialog box when opening a file 
        /// that doesn't correspond to the default format.
        /// </summary>
        public bool DoNotPromptForConvert
        {
            get;
            set;
        }

        /// <summary>
        /// Creates a Excel workbook from the Excel application object.
        /// </summary>
        /// <param name="excelApp">Excel application.</param>
        public ExcelWorkbook(ExcelApplication excelApp)
        {
            this.ExcelApplication = excelApp;
            // Add creates a new blank workbook in the application's Workbooks collection. The COM
            // object has to be stored before ExcelWorksheets is built, because that constructor
            // reads Worksheets from WorkbookObject.
            _WorkbookObject = COMTools.InvokeMethod(excelApp.WorkbooksObject, "Add");
            _WorkSheets = new ExcelWorksheets(this);
        }
        /// <summary>
        /// Creates a Excel workbook from an existing Excel COM workbook object.
        /// </summary>
        /// <param name="excelApp">Excel application</param>
        /// <param name="workbookObject">Excel COM workbook object</param>
        internal ExcelWorkbook(ExcelApplication excelApp, object workbookObject)
        {
            // This wraps a workbook that Excel already holds. The same order applies: the COM
            // object is stored before the worksheets wrapper reads from it.
            this.ExcelApplication = excelApp;
            _WorkbookObject = workbookObject;
            _WorkSheets = new ExcelWorksheets(this);
        }

        /// <summary>
        /// Clean up - releases the workbook and its worksheets.
        /// </summary>
        public void Dispose()
        {
            // Each field is nulled after release, so a second Dispose call does nothing.
            if (_WorkbookObject != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_WorkbookObject);
                _WorkbookObject = null;
            }
            if (_WorkSheets != null)
            {
                _WorkSheets.Dispose();
                _WorkSheets = null;
            }
        }

        /// <summary>
        /// Saves the file as.
        /// </summary>
        public bool SaveAs(string fileName)
        {
            return SaveAs(fileName, null);
        }

        /// <summary>
        /// Saves the file as.
        /// </summary>
        public bool SaveAs(string fileName, ExcelFileFormat? fileFormat = null, ExcelSaveConflictResolution? saveResolution = null, int? XlSaveAsAccessMode = null)
        {
            // Arguments are positional in Excel's SaveAs order: file name, format, two passwords,
            // read-only recommendation, backup, access mode, conflict resolution, recent-file
            // flag, code page and visual layout. Every slot not set explicitly stays Missing, so
            // Excel applies its own default for it.
            object[] parameters = new object[11];

            // Versions above 9 take one more trailing argument, so the array grows to 12 there and
            // that extra slot is also Missing.
            if (ExcelApplication.Version > 9)
                parameters = new object[12];

            parameters[0] = fileName;
            parameters[1] = System.Reflection.Missing.Value;
            parameters[2] = System.Reflection.Missing.Value;
            parameters[3] = System.Reflection.Missing.Value;
            parameters[4] = System.Reflection.Missing.Value;
            parameters[5] = System.Reflection.Missing.Value;
            // Access mode falls back to 1 when none is given.
            parameters[6] = XlSaveAsAccessMode.HasValue ? XlSaveAsAccessMode.Value : 1;// 1 default
            parameters[7] = System.Reflection.Missing.Value;
            if (saveResolution.HasValue)
                parameters[7] = (int)saveResolution.Value;
            parameters[8] = System.Reflection.Missing.Value;
            parameters[9] = System.Reflection.Missing.Value;
            parameters[10] = System.Reflection.Missing.Value;
            if (ExcelApplication.Version > 9)
                parameters[11] = System.Reflection.Missing.Value;

            // The format overwrites the Missing placed in slot 1 above. The enum values are
            // Excel's numeric file format codes; for example, Xlsx sends 51.
            if (fileFormat.HasValue)
                parameters[1] = (int)fileFormat.Value;

            object result = COMTools.InvokeMethod(WorkbookObject, "SaveAs", parameters);

            return (result != null && DataTools.ToType<bool>(result));

        }

        /// <summary>
        /// Closes the workbook without saving.
        /// </summary>
        public void Close()
        {
            // SaveChanges is passed as false, so unsaved edits are discarded without a prompt.
            // Errors are swallowed and the COM object is not released here, so Dispose is still
            // needed afterwards.
            if (_WorkbookObject != null)
            {
                try
                {
                    COMTools.InvokeMethod(WorkbookObject, "Close", false, System.Reflection.Missing.Value, System.Reflection.Missing.Value);
                }
                catch { }
            }
        }
    }
}
