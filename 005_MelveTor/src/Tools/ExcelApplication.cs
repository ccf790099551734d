/*
 * Drives Excel through late-bound COM. The constructor creates Excel.Application by ProgID and
 * reads its Version and Workbooks, and the other members get, set or invoke members by name
 * through COMTools. Workbooks opened or created here are tracked, so Quit, also reached through
 * Dispose, disposes them before it releases the Workbooks object and the application. When the
 * ProgID is not registered, the COM fields stay null and Version stays 0.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;

namespace MelveTor.Tools
{
    public class ExcelApplication : IDisposable
    {
        private Type _objClassType;
        private object _objExcelApp;
        private int _Version;
        private object _WorkbooksObject;

        /// <summary>
        /// Holds the workbooks handed out by Open and AddNewWorkbook, which Quit disposes.
        /// </summary>
        private List<ExcelWorkbook> listWorkbooks = new List<ExcelWorkbook>();

        /// <summary>
        ///		Major version of Excel (example: 11 or 12)
        /// </summary>
        public int Version
        {
            get
            {
                return _Version;
            }
        }
        
        public bool Visible
        {
            get
            {
                // A null reply from COM reads as false.
                object ret = COMTools.GetProperty(_objExcelApp, "Visible");
                if (ret == null)
                {
                    return false;
                }
                return DataTools.ToType<bool>(ret);
            }
            set
            {
                COMTools.SetProperty(_objExcelApp, "Visible", value);
            }
        }

        public bool DisplayAlerts
        {
            get
            {
                object ret = COMTools.GetProperty(_objExcelApp, "DisplayAlerts");
                if (ret == null)
                {
                    return false;
                }
                return DataTools.ToType<bool>(ret);
            }
            set
            {
                COMTools.SetProperty(_objExcelApp, "DisplayAlerts", value);
            }
        }

        public object ActiveWindowObject
        {
            get
            {
                // This is null before a workbook collection exists or after Quit has released it.
                if (_objExcelApp == null || _WorkbooksObject == null)
                {
                    return null;
                }
                return COMTools.GetProperty(_objExcelApp, "ActiveWindow");
            }
        }

        public bool FreezePanes
        {
            get
            {
                object activeWindowObj = ActiveWindowObject;
                if (activeWindowObj == null)
                {
                    return false;
                }
                object value = COMTools.GetProperty(activeWindowObj, "FreezePanes");
                if (value == null)
                {
                    return false;
                }
                return DataTools.ToType<bool>(value);
            }
            set
            {
                // With no active window nothing is set, and a failure while setting is ignored.
                object activeWindowObj = ActiveWindowObject;
                if (activeWindowObj == null)
                {
                    return;
                }
                try
                {
                    COMTools.SetProperty(activeWindowObj, "FreezePanes", value);
                }
                catch (Exception)
                {
                }
            }
        }

        internal object ActiveSheetObject
        {
            get
            {
                if (_objExcelApp == null || _WorkbooksObject == null)
                {
                    return null;
                }
                return COMTools.GetProperty(_objExcelApp, "ActiveSheet");
            }
        }

        public object WorkbooksObject
        {
            get
            {
                return _WorkbooksObject;
            }
        }

        public ExcelApplication()
        {
            // GetTypeFromProgID returns null when Excel is not registered, and the constructor
            // then leaves every field unset.
            _objClassType = Type.GetTypeFromProgID("Excel.Application");
            if (_objClassType == null)
            {
                return;
            }

            _objExcelApp = Activator.CreateInstance(_objClassType);
            // Version comes back as text such as "12.0"; it is parsed with the invariant culture
            // so the dot is a decimal point, then truncated to 12.
            _Version = (int)float.Parse((string)COMTools.GetProperty(_objExcelApp, "Version"), System.Globalization.CultureInfo.InvariantCulture);
            _WorkbooksObject = COMTools.GetProperty(_objExcelApp, "Workbooks");
        }

        /// <summary>
        /// The finalizer does no cleanup, so Dispose or Quit must be called to release Excel.
        /// </summary>
        ~ExcelApplication()
        {
        }

        public void Dispose()
        {
            Quit();
        }

        public ExcelWorkbook Open(string fileName)
        {
            // Missing.Value leaves Excel's optional Open parameters at their defaults; only the
            // file name and the last slot are given values.
            object[] args = new object[13] {
                fileName,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                System.Reflection.Missing.Value,
                0
            };
            object workbookObject = COMTools.InvokeMethod(this.WorkbooksObject, "Open", args);
            // Only a non-null workbook is wrapped and tracked.
            if (workbookObject == null)
            {
                return null;
            }
            ExcelWorkbook excelWb = new ExcelWorkbook(this, workbookObject);
            listWorkbooks.Add(excelWb);
            return excelWb;
        }

        public bool LoadAddIn(string addInPath)
        {
            if (string.IsNullOrEmpty(addInPath))
            {
                return false;
            }
            try
            {
                string path = StringTools.GetString(COMTools.GetProperty(_objExcelApp, "Path"));
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                // Excel's install Path is joined to addInPath with no separator added, so
                // addInPath must begin with one; any failure gives false.
                object retRegister = COMTools.InvokeMethod(_objExcelApp, "RegisterXLL", path + addInPath);
                return DataTools.ToType<bool>(retRegister);
            }
            catch
            {
                return false;
            }
        }

        public ExcelWorkbook AddNewWorkbook()
        {
            ExcelWorkbook excelWb = new ExcelWorkbook(this);
            listWorkbooks.Add(excelWb);
            return excelWb;
        }

        public void Quit()
        {
            // Workbooks are disposed first, then the Workbooks collection and the application are
            // released; FinalReleaseComObject drops all of the wrapper's references at once.
            foreach (ExcelWorkbook listWorkbook in listWorkbooks)
            {
                listWorkbook.Dispose();
            }
            if (_WorkbooksObject != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_WorkbooksObject);
                _WorkbooksObject = null;
            }
            if (_objExcelApp != null)
            {
                try
                {
                    // A visible Excel was handed to the user and stays open; a hidden one would
                    // keep running, so it is quit without asking to save.
                    if (!Visible)
                    {
                        DisplayAlerts = false;
                        COMTools.InvokeMethod(_objExcelApp, "Quit", new object[0]);
                    }
                }
                catch (Exception)
                {
                }
                // The application is released even when its Quit call failed, and the field is set
                // to null so a second call skips it.
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_objExcelApp);
                _objExcelApp = null;
            }
        }

        /// <summary>
        /// The values 1 and -4150 are Excel's xlA1 and xlR1C1 reference styles. An address is
        /// treated as R1C1 when it has that form, as in "R2C3". When source and target
        /// styles match, the address is returned without calling Excel.
        /// </summary>
        public string ConvertFormula(string address, bool convertToA1)
        {
            int sourceVal = 1, target = 1;
            if (!convertToA1)
            {
                target = -4150;
            }
            // Only absolute R1C1 forms such as "R2C3" or "R2C3:R5C6" match; anything else,
            // including relative "R[1]C", counts as A1. So "B3" with convertToA1 true comes back
            // unchanged, while "R2C3" with convertToA1 true goes to Excel.
            if (System.Text.RegularExpressions.Regex.IsMatch(address, @"^R\d+C\d+(:R\d+C\d+)?$"))
            {
                sourceVal = -4150;
            }
            if (target == 1 && sourceVal == 1)
            {
                return address;
            }
            if (target == -4150 && sourceVal == -4150)
            {
                return address;
            }
            object[] parameters = new object[4] { address, sourceVal, target, 1 };
            object ret = COMTools.InvokeMethod(_objExcelApp, "ConvertFormula", parameters);
            // A null reply from Excel becomes an empty string.
            if (ret != null)
            {
                return ret.ToString();
            }
            return string.Empty;
        }
    }
}
