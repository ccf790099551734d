using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace MelveTor.Tools
{
    /// <summary>
    /// Represents a Excel worksheet.
    /// </summary>
    public class ExcelSheet
    {
        /// <summary>
        /// The cell type.
        /// </summary>
        public enum CellType
        {
            /// <summary>
            /// Conditionally formatted cells of all types.
            /// </summary>
            AllFormatConditions = -4172,

            /// <summary>
            /// Cells with all validation rules.
            /// </summary>
            AllValidation = -4174,

            /// <summary>
            /// Blank cells.
            /// </summary>
            Blanks = 4,

            /// <summary>
            /// Cells containing notes.
            /// </summary>
            Comments = -4144,

            /// <summary>
            /// Constants.
            /// </summary>
            Constants = 2,

            /// <summary>
            /// Cells containing formulas.
            /// </summary>
            Formulas = -4123,

            /// <summary>
            /// The last cell.
            /// </summary>
            LastCell = 11,

            /// <summary>
            /// Conditionally formatted cells of all types with same formatting as the active cell.
            /// </summary>
            SameFormatConditions = -4173,

            /// <summary>
            /// Cells with all same validation rules as the active cell.
            /// </summary>
            SameValidatio = -4175,

            /// <summary>
            /// All visible cells.
            /// </summary>
            Visible = 12,
        }

        #region Private Properties
        /// <summary>
        /// The underlying Excel COM sheet object.
        /// </summary>
        private object _SheetObject;
        /// <summary>
        /// The columns in this sheet.
        /// </summary>
        private ExcelColumns _Columns;
        /// <summary>
        /// The Excel worksheets collection for this sheet.
        /// </summary>
        private ExcelWorksheets _ExcelWorksheets;
        /// <summary>
        /// The Excel collection of hyperlinks for this sheet.
        /// </summary>
        private ExcelHyperlinks _ExcelHyperlinks;
        /// <summary>
        /// Disable caching flag - when set, queries the values per row or cell.
        /// </summary>
        private bool _DisableCache;
        /// <summary>
        /// The cached cell values.
        /// </summary>
        private object[,] _CellValueCache;
        /// <summary>
        /// The largest range object in this
        /// sheet with values.  Cached when 
        /// DisableCache is off.
        /// </summary>
        private ExcelRange _LargestRangeWithValues;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets the Excel sheet underlying COM object.
        /// </summary>
        public object SheetObject
        {
            get
            {
                return _SheetObject;
            }
        }

        /// <summary>
        /// The worksheet columns collection.  Used for
        /// formatting columns.
        /// </summary>
        public ExcelColumns Columns
        {
            get
            {
                return _Columns;
            }
        }

        /// <summary>
        /// The worksheets collection this sheetis a part of.
        /// </summary>
        public ExcelWorksheets ExcelWorksheets
        {
            get
            {
                return _ExcelWorksheets;
            }
        }

        /// <summary>
        /// Gets the hyperlinks collection for this worksheet.
        /// </summary>
        public ExcelHyperlinks ExcelHyperlinks
        {
            get
            {
                return _ExcelHyperlinks;
            }
        }

        /// <summary>
        /// Gets or sets the disable caching flag - when set, queries the values 
        /// per row or cell.
        /// </summary>
        public bool DisableCache
        {
            get
            {
                return _DisableCache;
            }
            set
            {
                // Returns early when the value is unchanged, so a redundant set keeps both caches.
                // Any real change drops the cached range and the cached values, so values read
                // under one setting are never served under the other.
                if (_DisableCache == value)
                    return;

                _DisableCache = value;

                //  Kill the cache on changes
                ClearLargestRangeCache();
                if (_CellValueCache != null)
                    _CellValueCache = null;
            }
        }

        /// <summary>
        /// Gets the cache for the cell values for this worksheet.
        /// If the cache object has not been established, attempts to create it. 
        /// </summary>
        public object[,] CellValueCache
        {
            get
            {
                // Built lazily on first read from the Value of LargestRangeWithValues and kept
                // until DisableCache changes or the setter replaces it. That range always starts
                // at R1C1, so cache index [row, column] equals the sheet's row and column.
                if (_CellValueCache == null && LargestRangeWithValues != null)
                {
                    object oValue = COMTools.GetProperty(LargestRangeWithValues.RangeObject, "Value");
                    if (oValue != null)
                    {
                        // A multi-cell range yields a 2-D array with 1-based bounds, which is used
                        // as it is.
                        if (oValue is object[,])
                        {
                            _CellValueCache = (object[,])oValue;
                        }
                        else
                            if (oValue is object[])
                            {
                                object[,] twoD = (object[,])Array.CreateInstance(typeof(object),
                                    new int[] { 1, (oValue as object[]).Length }, new int[] { 1, 1 });

                                Array.Copy(twoD, 1, oValue as object[], 1, (oValue as object[]).Length);

                                _CellValueCache = twoD;
                            }
                            else
                            {
                                // A single-cell range yields a bare value. It is wrapped into a
                                // 1-by-1 array with 1-based bounds, so [1, 1] indexing works the
                                // same as for larger ranges.
                                object[,] twoD = (object[,])Array.CreateInstance(typeof(object),
                                    new int[] { 1, 1 }, new int[] { 1, 1 });
                                twoD[1, 1] = oValue;
                                _CellValueCache = twoD;
                            }
                    }
                }
                return _CellValueCache;
            }
            set
            {
                // The value is stored without any bounds check. Lookups assume 1-based indexes
                // laid out like the sheet from R1C1.
                _CellValueCache = value;
            }
        }

        /// <summary>
        /// Gets the largest range with values in this worksheet.
        /// </summary>
        public ExcelRange LargestRangeWithValues
        {
            get
            {
                if (SheetObject == null)
                {
                    _LargestRangeWithValues = null;
                    return null;
                }
                // Once computed, the range is reused until ClearLargestRangeCache runs or
                // DisableCache changes. Cells filled later outside it are not seen by cached reads
                // or by Find.
                if (_LargestRangeWithValues != null)
                    return _LargestRangeWithValues;

                // The whole-sheet range is only needed to reach SpecialCells and is released when
                // this block ends.
                using (ExcelRange rngCells = this.EntireSheet)
                {
                    // Fallback used when the last-cell lookup throws: a fixed block of 500 rows by
                    // 100 columns.
                    string sRange = "R1C1:R500C100";
                    try
                    {
                        // 11 is the LastCell type listed in CellType. The range runs from R1C1 to
                        // that cell's row and column; for example, a last cell at row 40, column 6
                        // gives R1C1:R40C6.
                        object oLastCell = COMTools.GetProperty(rngCells.RangeObject, "SpecialCells", 11, System.Reflection.Missing.Value);
                        ExcelRange rngLastCell = new ExcelRange(this);
                        rngLastCell.RangeObject = oLastCell;
                        sRange = "R1C1:R" + rngLastCell.LastRow.ToString() + "C" + rngLastCell.LastColumn.ToString();
                    }
                    catch { }

                    ExcelRange rngRet = new ExcelRange(this, sRange);

                    _LargestRangeWithValues = rngRet;

                    return rngRet;

                }
            }
        }

        /// <summary>
        /// Gets the excel range for the entire worksheet.
        /// </summary>
        public ExcelRange EntireSheet
        {
            get
            {
                // Each read makes a new range wrapper that the caller owns and must dispose.
                // Returns null once the sheet is released.
                if (SheetObject == null)
                    return null;
                object oRange = COMTools.GetProperty(SheetObject, "Cells");
                ExcelRange rng = new ExcelRange(this);
                rng.RangeObject = oRange;
                return rng;
            }
        }

        /// <summary>
        /// Gets the sheet's index number.
        /// </summary>
        public int Index
        {
            get
            {
                // Reads 0 after release; real Excel sheet indexes start at 1.
                if (SheetObject == null)
                    return 0;

                object indexObject = COMTools.GetProperty(SheetObject, "Index");
                if (indexObject == null)
                    return 0;

                return DataTools.ToType<int>(indexObject);
            }
        }

        /// <summary>
        /// Gets or sets the sheet's name.
        /// </summary>
        public string Name
        {
            get
            {
                if (SheetObject == null)
                    return string.Empty;

                object nameObject = COMTools.GetProperty(SheetObject, "Name");
                if (nameObject == null)
                    return string.Empty;

                return nameObject.ToString();
            }
            set
            {
                if (SheetObject == null)
                    return;

                // Names are cut to 31 characters, Excel's sheet-name limit. A null or empty value
                // becomes a single space, so an empty name is never sent.
                string name = StringTools.MaxStringLength(value, 31);

                if (string.IsNullOrEmpty(name))
                    name = " ";

                COMTools.SetProperty(SheetObject, "Name", name);
            }
        }

        /// <summary>
        /// Gets or sets whether page breaks are displayed.
        /// </summary>
        public bool DisplayPageBreaks
        {
            get
            {
                // Reads true when the sheet or the value is unavailable.
                if (SheetObject == null)
                    return true;

                object displayPageBreakObject = COMTools.GetProperty(SheetObject, "DisplayPageBreaks");
                if (displayPageBreakObject == null)
                    return true;

                return DataTools.ToType<bool>(displayPageBreakObject);
            }
            set
            {
                if (SheetObject == null)
                    return;

                COMTools.SetProperty(SheetObject, "DisplayPageBreaks", value);
            }
        }


        /// <summary>
        /// Gets or sets the worksheet's orientation flag. Useful when printing.  
        /// Setting to true means landscape, else portrait.
        /// </summary>
        public bool Landscape
        {
            get
            {
                if (SheetObject == null)
                    return false;

                // The PageSetup object is released after each read or write, so no reference to it
                // outlives the call.
                object pageSetupObject = COMTools.GetProperty(SheetObject, "PageSetup");
                if (pageSetupObject == null)
                    return false;

                object orientationObject = COMTools.GetProperty(pageSetupObject, "Orientation");
                bool land = false;
                if (orientationObject != null)
                {
                    int orientation = DataTools.ToType<int>(orientationObject);
                    // Only the landscape code counts as true; any other orientation reads as
                    // portrait.
                    if (orientation == (int)Orientation.Landscape)
                        land = true;
                }
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(pageSetupObject);
                return land;
            }
            set
            {
                if (SheetObject == null)
                    return;

                object pageSetupObject = COMTools.GetProperty(SheetObject, "PageSetup");
                if (pageSetupObject == null)
                    return;

                Orientation orientation = Orientation.Portrait;
                if (value)
                    orientation = Orientation.Landscape;

                // A failure to set the orientation is swallowed, and the PageSetup object is still
                // released below.
                try
                {
                    COMTools.SetProperty(pageSetupObject,
                        "Orientation", (int)orientation);
                }
                catch { }
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(pageSetupObject);
            }
        }
        #endregion

        /// <summary>
        /// List of all ranges that have been created and disposed.
        /// </summary>
        internal List<ExcelRange> listExcelRanges = new List<ExcelRange>();

        /// <summary>
        /// Print orentation.
        /// </summary>
        private enum Orientation
        {
            /// <summary>
            /// These values match Excel's orientation codes: portrait is 1 and landscape is 2.
            /// </summary>
            Landscape = 2,
            Portrait = 1,
        }

        /// <summary>
        /// Gets a worksheet from an Excel worksheets collection by index.
        /// </summary>
        /// <param name="worksheets"></param>
        /// <param name="index"></param>
        internal ExcelSheet(ExcelWorksheets worksheets, int index)
        {
            _ExcelWorksheets = worksheets;

            // Item is 1-based. The sheet object must be set before ExcelColumns is built, because
            // that constructor reads SheetObject.
            _SheetObject = COMTools.GetProperty(worksheets.WorksheetsObject, "Item", index);

            _Columns = new ExcelColumns(this);
            _ExcelHyperlinks = new ExcelHyperlinks(this);
        }
        /// <summary>
        /// Creates a worksheet from an existing Excel COM sheet object.
        /// </summary>
        /// <param name="worksheets"></param>
        /// <param name="sheetObject"></param>
        internal ExcelSheet(ExcelWorksheets worksheets, object sheetObject)
        {
            _ExcelWorksheets = worksheets;

            // Same order as above: the sheet object is stored before the columns wrapper reads
            // from it.
            _SheetObject = sheetObject;

            _Columns = new ExcelColumns(this);
            _ExcelHyperlinks = new ExcelHyperlinks(this);
        }

        /// <summary>
        /// Frees all resources used by the underlying Excel COM sheet object (if it's still open)
        /// </summary>
        ~ExcelSheet()
        {
            Dispose();
        }

        /// <summary>
        /// Releases all resources used by the underlying Excel COM sheet object.
        /// </summary>
        public void Dispose()
        {
            // Objects obtained from the sheet are released before the sheet object itself. Nulling
            // the sheet field lets a later finalizer call skip the final release.
            if (_Columns != null)
            {
                _Columns.Dispose();
            }
            foreach (ExcelRange rng in listExcelRanges)
                rng.Dispose();

            if (_ExcelHyperlinks != null)
                _ExcelHyperlinks.Dispose();

            if (_SheetObject != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_SheetObject);
                _SheetObject = null;
            }
        }

        /// <summary>
        /// Selects the sheet.
        /// </summary>
        public void Select()
        {
            if (_SheetObject != null)
            {
                // Missing is passed for the optional argument. Errors are swallowed, so a failed
                // select gives no signal.
                try
                {
                    COMTools.InvokeMethod(SheetObject, "Select", System.Reflection.Missing.Value);
                }
                catch { }
            }
        }

        /// <summary>
        /// Deletes the sheet.
        /// </summary>
        public void Delete()
        {
            if (_SheetObject != null)
            {
                // Errors are swallowed. The wrapper is neither released nor untracked here, so
                // Dispose is still needed.
                try
                {
                    COMTools.InvokeMethod(SheetObject, "Delete");
                }
                catch { }
            }
        }

        /// <summary>
        /// Releases and clears the cached largest range with values.
        /// </summary>
        public void ClearLargestRangeCache()
        {
            // Only the range is dropped; the value cache stays as it is. Only a DisableCache
            // change clears both together.
            if (_LargestRangeWithValues != null)
            {
                _LargestRangeWithValues.Dispose();
                _LargestRangeWithValues = null;
            }
        }

        /// <summary>
        /// Gets all values of a row up to the last column with values.
        /// </summary>
        /// <param name="row">The row number.</param>
        /// <param name="values">Cell values.</param>
        public void GetAllValuesForRow(int row, out object[,] values)
        {
            // Builds a one-row address up to the last column of LargestRangeWithValues; for
            // example, row 7 with 12 columns gives R7C1:R7C12.
            string rangeAddress = "R" + row.ToString() + "C1:R" + row.ToString();
            rangeAddress += "C" + LargestRangeWithValues.LastColumn.ToString();
            GetValues(rangeAddress, out values);
        }

        /// <summary>
        /// Gets the cell's string value.
        /// </summary>
        /// <param name="cellAddress"></param>
        /// <returns></returns>
        public string GetCellString(string cellAddress)
        {
            object cell = null;
            GetValues(cellAddress, out cell);
            // A null value yields an empty string.
            if (cell != null)
                return DataTools.ToType<string>(cell);

            return string.Empty;
        }

        #region GetValue
        /// <summary>
        /// Get the value of a cell.
        /// </summary>
        /// <param name="rangeAddress">Excel address for the cell, e.g. C4.</param>
        /// <param name="value">Cell value.</param>
        public void GetValues(string rangeAddress, out object value)
        {
            int rowStart, colStart, rowEnd, colEnd;
            ParseAddress(rangeAddress, out rowStart, out colStart, out rowEnd, out colEnd);

            // Sizes come from the parsed bounds; for example, R2C3:R5C7 asks the cache for 4 rows
            // and 5 columns starting at row 2, column 3.
            object val = GetCachedValues(rowStart, colStart, rowEnd - rowStart + 1, colEnd - colStart + 1);
            // With the cache on, GetCachedValues returns null only for a range past the cached
            // block, so Excel is read live then or when caching is disabled or no cache could be
            // built. A multi-cell result is reduced to its first cell.
            if (val != null)
                if (val is object[,])
                    value = (val as object[,])[1, 1];
                else
                    value = val;
            else
                using (ExcelRange range = new ExcelRange(this, rangeAddress))
                    range.GetValues(out value);
        }

        /// <summary>
        /// Gets the cell values from a range.
        /// </summary>
        /// <param name="rangeAddress">Range name.</param>
        /// <param name="values">Cell values.</param>
        public void GetValues(string rangeAddress, out object[,] values)
        {
            int rowStart, colStart, rowEnd, colEnd;
            ParseAddress(rangeAddress, out rowStart, out colStart, out rowEnd, out colEnd);

            object val = GetCachedValues(rowStart, colStart, rowEnd - rowStart + 1, colEnd - colStart + 1);
            // Same rule as above. A single cached value is wrapped in a 1-by-1 array that has
            // 0-based bounds, unlike the 1-based arrays from the cache.
            if (val != null)
                if (val is object[,])
                    values = (object[,])val;
                else
                    values = new object[,] { { val } };
            else
                using (ExcelRange range = new ExcelRange(this, rangeAddress))
                    range.GetValues(out values);
        }
        #endregion

        /// <summary>
        /// Determines if the cells locked.
        /// </summary>
        /// <param name="rangeAddress"></param>
        /// <returns></returns>
        public bool IsLocked(string rangeAddress)
        {
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
                return range.Locked;
        }

        #region SetValue
        /// <summary>
        /// Sets the value of a cell.
        /// </summary>
        /// <param name="rangeAddress">Excel address for the cell, e.g. C4.</param>
        /// <param name="value">Cell value.</param>
        public void SetValues(string rangeAddress, object value)
        {
            // Writes go straight to Excel and leave the value cache untouched. Cached reads keep
            // returning what the sheet held when the cache was filled.
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
                range.SetValues(value);
        }

        /// <summary>
        /// Sets the Range into the existing Excel range object.
        /// </summary>
        /// <param name="range">The original excel range to set the range onto.</param>
        /// <param name="rangeAddress">the range you want to set.</param>
        /// <returns>The same Excel range object.</returns>
        public ExcelRange SetRange(ExcelRange range, string rangeAddress)
        {
            // The given range is changed in place and the same instance is handed back.
            range.SetRange(rangeAddress);
            return range;
        }

        /// <summary>
        /// Sets the cell values for a range.
        /// </summary>
        /// <param name="rangeAddress">Excel address.</param>
        /// <param name="values">Values.</param>
        public void SetValues(string rangeAddress, object[,] values)
        {
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
                range.SetValues(values);
        }
        #endregion

        #region Formatting
        #region Alignment
        /// <summary>
        /// Sets the horizontal alignment of contents.
        /// </summary>
        /// <param name="rangeAddress">The start cell to align.</param>
        /// <param name="align">The alignment type.</param>
        public void SetHorizontalAlignment(string rangeAddress, ExcelRange.HAlign align)
        {
            // Each formatting helper below opens a range for the address, applies one setting and
            // releases the range before returning.
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.HorizontalAlignment = align;
            range.Dispose();
        }

        /// <summary>
        /// Sets the vertical alignment of contents.
        /// </summary>
        /// <param name="rangeAddress">Excel address (single cell).</param>
        /// <param name="align">Alignment type.</param>
        public void SetVerticalAlignment(string rangeAddress, ExcelRange.VAlign align)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.VerticalAlignment = align;
            range.Dispose();
        }
        #endregion

        #region Size
        /// <summary>
        /// Sets the width in characters of the columns in a range. 
        /// The characters are measured with the font that's set for 
        /// Normal Style.
        /// </summary>
        /// <param name="rangeAddress">Excel range.</param>
        /// <param name="widthInChars">Number of characters fit in column.</param>
        public void SetColumnWidth(string rangeAddress, int widthInChars)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetColumnWidths(widthInChars);
            range.Dispose();
        }

        /// <summary>
        /// Add or Remove text wrap
        /// </summary>
        /// <param name="rangeAddress"></param>
        /// <param name="wrap"></param>
        public void SetWrapText(string rangeAddress, bool wrap)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetWrapText(wrap);
            range.Dispose();
        }

        /// <summary>
        /// Sets the height of the rows.
        /// </summary>
        /// <param name="rangeAddress">Excel range.</param>
        /// <param name="height">Height for each row.</param>
        public void SetRowHeight(string rangeAddress, int height)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetRowHeight(height);
            range.Dispose();
        }
        #endregion

        #region Cell Fill Color
        /// <summary>
        /// Sets the cell fill color.
        /// </summary>
        /// <param name="rangeAddress">Cell to set fill color.</param>
        /// <param name="color">The color cell fill color.</param>
        public void SetCellColor(string rangeAddress, Color color)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.CellColor = color;
            range.Dispose();
        }

        #endregion

        #region Font
        /// <summary>
        /// Set the font name to a cell.
        /// </summary>
        /// <param name="rangeAddress">Excel range.</param>
        /// <param name="fontName">Name for the font.</param>
        public void SetFontName(string rangeAddress, string fontName)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetFontName(fontName);
            range.Dispose();
        }

        /// <summary>
        /// Sets the font size to a cell.
        /// </summary>
        /// <param name="rangeAddress">Excel range.</param>
        /// <param name="size">Font size.</param>
        public void SetFontSize(string rangeAddress, int size)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetFontSize(size);
            range.Dispose();
        }

        /// <summary>
        /// Sets the font color.
        /// </summary>
        /// <param name="rangeAddress">Cell to set font color.</param>
        /// <param name="color">Font color.</param>
        public void SetFontColor(string rangeAddress, System.Drawing.Color color)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetFontColor(color);
            range.Dispose();
        }

        /// <summary>
        /// Sets the font italic flag.
        /// </summary>
        /// <param name="rangeAddress">Cell to set font italic flag.</param>
        /// <param name="italic">Font italic flag.</param>
        public void SetItalic(string rangeAddress, bool italic)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetItalic(italic);
            range.Dispose();
        }

        /// <summary>
        /// Sets the font bold flag.
        /// </summary>
        /// <param name="rangeAddress">Cell to set font bold flag.</param>
        /// <param name="bold">Font bold flag.</param>
        public void SetBold(string rangeAddress, bool bold)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetBold(bold);
            range.Dispose();
        }

        public void SetUnderline(string rangeAddress, ExcelFont.UnderlineType underline)
        {
            ExcelRange range = new ExcelRange(this, rangeAddress);
            range.SetUnderline(underline);
            range.Dispose();
        }
        #endregion

        #region Borders
        /// <summary>
        /// Sets the color for the specified border.
        /// </summary>
        /// <param name="rangeAddress">Excel range address.</param>
        /// <param name="border">Border to set color.</param>
        /// <param name="color">Border color.</param>
        public void SetBorderColor(string rangeAddress, ExcelBorders.Borders border, Color color)
        {
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
            {
                // The borders wrapper is released before the range it was built from.
                using (ExcelBorders borders = new ExcelBorders(range))
                {
                    borders.SetBorderColor(border, color);
                }
            }
        }

        /// <summary>
        /// Sets the specified border's line style.
        /// </summary>
        /// <param name="rangeAddress">Excel range address.</param>
        /// <param name="border">Border to set line style.</param>
        /// <param name="type">Border line style.</param>
        public void SetBorderLineStyle(string rangeAddress, ExcelBorders.Borders border, ExcelBorders.LineStyleType type)
        {
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
            {
                using (ExcelBorders borders = new ExcelBorders(range))
                {
                    borders.SetBorderLineStyle(border, type);
                }
            }
        }

        /// <summary>
        /// Sets the specified border's weight.
        /// </summary>
        /// <param name="rangeAddress">Excel range address.</param>
        /// <param name="border">Border to set weight.</param>
        /// <param name="weight">Border weight.</param>
        public void SetBorderWeight(string rangeAddress, ExcelBorders.Borders border, ExcelBorders.BorderWeight weight)
        {
            using (ExcelRange range = new ExcelRange(this, rangeAddress))
            {
                using (ExcelBorders borders = new ExcelBorders(range))
                {
                    borders.SetBorderWeight(border, weight);
                }
            }
        }
        #endregion
        #endregion

        #region Insert
        /// <summary>
        /// Will create a rectangle range of the top row and merge. 
        /// Bolds the label.
        /// </summary>
        /// <param name="label">Text to label.</param>
        /// <param name="row">Label row in question.</param>
        /// <param name="columnWidth">Num of columns to banner.</param>
        /// <returns></returns>
        public ExcelRange InsertLabelRow(string label, int row, int columnWidth)
        {
            // With a positive width, the label spans columns 1 to columnWidth; for example, row 3
            // with width 5 gives R3C1:R3C5. Otherwise the address is the whole row, R3.
            string addy = "R" + row.ToString();
            if (columnWidth > 0)
                addy += "C1:R" + row.ToString() +
                    "C" + columnWidth.ToString();

            using (ExcelRange range = new ExcelRange(this, addy))
                return range.InsertLabelRow(label, ExcelRange.Position.Top, columnWidth);
        }
        #endregion

        #region Find
        /// <summary>
        /// Finds the first match to a sring in the worksheet
        /// (currently ignores weird formulas and test only.)
        /// </summary>
        /// <param name="findString">String to find.</param>
        /// <returns>The range for the found cell.</returns>
        public ExcelRange Find(string findString)
        {
            return Find(findString, 0);
        }
        /// <summary>
        /// Finds the a specific appearance of the match to a string in the worksheet.
        /// 0 if the first, 1 if the second, etc.
        /// (currently ignores weird formulas and test only.)
        /// </summary>
        /// <param name="findString">String to find.</param>
        /// <param name="matchNumber">Number of times to find.</param>
        /// <returns>The range for the found cell.</returns>
        public ExcelRange Find(string findString, int matchNumber)
        {
            // Only cells inside LargestRangeWithValues are searched. A matchNumber of 0 means the
            // first match and 1 the second.
            ExcelRange rangeWorkSheet = this.LargestRangeWithValues;

            return rangeWorkSheet.Find(findString, matchNumber);
        }
        #endregion

        #region Utility Functions
        /// <summary>
        /// Parses the excel address into row and column ints.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="rowStart"></param>
        /// <param name="columnStart"></param>
        /// <param name="rowEnd"></param>
        /// <param name="columnEnd"></param>
        internal void ParseAddress(string address,
            out int rowStart, out int columnStart,
            out int rowEnd, out int columnEnd)
        {
            // Input is lowercased so that R/C and r/c parse alike. Every output starts at 0 and
            // stays 0 when its part is missing; for example, R2C3:R5C7 gives 2, 3, 5, 7, and R3
            // gives row 3 with column 0.
            address = address.ToLower();
            rowStart = columnStart = rowEnd = columnEnd = 0;
            int indexRow = address.IndexOf("r"),
                indexColumn = address.IndexOf("c"),
                indexColon = address.IndexOf(":");

            //  If the address is not in r1c1 form, change to r1c1 if possible 
            //  (Positions are rediscovered below.)
            if (!System.Text.RegularExpressions.Regex.IsMatch(address, @"^r\d+(c\d+)?(:r\d+(c\d+)?)?$"))
                address = this.ExcelWorksheets.ExcelWorkbook.ExcelApplication.ConvertFormula(address, false).ToLower();

            //  Rediscover Positions
            indexRow = address.IndexOf("r");
            indexColumn = address.IndexOf("c");
            indexColon = address.IndexOf(":");
            // Row start is read from after 'r' up to 'c', else up to ':', else to the end of the
            // string.
            if (indexRow >= 0)
            {
                if (indexColumn >= 0)
                    rowStart = DataTools.ToType<int>(address.Substring(indexRow + 1, indexColumn - (indexRow + 1)));
                else
                    if (indexColon >= 0)
                        rowStart = DataTools.ToType<int>(address.Substring(indexRow + 1, indexColon - (indexRow + 1)));
                    else
                        rowStart = DataTools.ToType<int>(address.Substring(indexRow + 1));
            }
            if (indexColumn >= 0)
                if (indexColon >= 0)
                    columnStart = DataTools.ToType<int>(address.Substring(indexColumn + 1, indexColon - (indexColumn + 1)));
                else
                    columnStart = DataTools.ToType<int>(address.Substring(indexColumn + 1));

            if (indexColon >= 0)
            {
                // End parts are searched only from the colon onward, so the letters of the start
                // part are not found again.
                int indexRowEnd = address.IndexOf("r", indexColon), indexColumnEnd = address.IndexOf("c", indexColon);

                if (indexRowEnd >= 0)
                    if (indexColumnEnd >= 0)
                        rowEnd = DataTools.ToType<int>(address.Substring(indexRowEnd + 1, indexColumnEnd - (indexRowEnd + 1)));
                    else
                        rowEnd = DataTools.ToType<int>(address.Substring(indexRowEnd + 1));

                if (indexColumnEnd >= 0)
                    columnEnd = DataTools.ToType<int>(address.Substring(indexColumnEnd + 1));
            }
            else
            {
                // A single cell is its own end; for example, R4C2 gives rows 4 to 4 and columns 2
                // to 2.
                rowEnd = rowStart;
                columnEnd = columnStart;
            }
        }

        /// <summary>
        /// Gets the cached values
        /// </summary>
        /// <param name="firstRow"></param>
        /// <param name="firstColumn"></param>
        /// <param name="rowCount"></param>
        /// <param name="columnCount"></param>
        /// <returns></returns>
        internal object GetCachedValues(int firstRow, int firstColumn, int rowCount, int columnCount)
        {
            // Returns null when caching is off, no cache exists or a multi-cell range runs past
            // the cached block. Callers treat null as the cue to read Excel directly.
            object val = null;
            if (!DisableCache && CellValueCache != null)
            {
                // A single cell that is empty or outside the cached block reads as an empty string
                // instead of falling back to Excel.
                if (rowCount == 1 && columnCount == 1)
                    try
                    {
                        val = CellValueCache[firstRow, firstColumn];
                        if (val == null)
                            return string.Empty;
                    }
                    catch { return string.Empty; }
                else
                {
                    if (firstRow + rowCount - 1 > CellValueCache.GetUpperBound(0) ||
                        firstColumn + columnCount - 1 > CellValueCache.GetUpperBound(1))
                        return null;

                    // The result has 1-based bounds, like the arrays Excel returns.
                    object[,] twoD = (object[,])Array.CreateInstance(typeof(object),
                        new int[] { rowCount, columnCount }, new int[] { 1, 1 });

                    for (int r = firstRow; r < firstRow + rowCount; r++)
                    {
                        // Rows are copied one at a time, treating the cache as row-major storage
                        // with ColumnCount columns. For example, row 2, column 3 in a 10-column
                        // cache gives source offset 13, and each result row starts columnCount
                        // further along from 1.
                        int largestColumn = LargestRangeWithValues.ColumnCount;
                        int sourceIndex = (r - 1) * largestColumn + firstColumn;
                        int destIndex = (r - firstRow) * columnCount + 1;
                        Array.Copy(CellValueCache, sourceIndex, twoD, destIndex, columnCount);
                    }
                    val = twoD;
                }
            }
            return val;
        }
        #endregion
    }
}
