/*
 * Wraps an Excel Range COM object and reaches it by member name through COMTools; most members
 * return null or a failing ErrorCode when no range is attached, instead of throwing. Every wrapper
 * adds itself to its sheet's listExcelRanges when it is built. Assigning RangeObject releases the
 * previous COM range, clears the cached row, column and count values, and builds fresh
 * ExcelFormatConditions. Offset, Resize, GetCell, EntireRow and EntireColumn each return a new
 * wrapper on the same sheet that holds the COM object Excel returned. Value reads try the sheet's
 * cached values before asking Excel, and value and property writes clear the sheet's largest-range
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Linq.Expressions;
using System.Reflection;
using System.Drawing;

namespace MelveTor.Tools
{
    public class ExcelRange : IDisposable
    {
        private const Int32 xlA1 = 1;
        private const Int32 xlR1C1 = -4150;

        /// <summary>
        /// Both lists are disposed with this range in Dispose; this class itself never adds to
        /// them.
        /// </summary>
        internal List<ExcelBorders> listBorders = new List<ExcelBorders>();
        internal List<ExcelFont> listFonts = new List<ExcelFont>();
        /// <summary>
        /// Rebuilt by the RangeObject setter whenever a range is assigned, so it stays null for a
        /// wrapper built without a cell address until RangeObject is set.
        /// </summary>
        private ExcelFormatConditions _FormatConditions;
        /// <summary>
        /// Null until Locked is first read from Excel or set; after that the getter answers from
        /// this field without another COM call.
        /// </summary>
        private Boolean? _Locked = null;
        /// <summary>
        /// Keys compare ignoring case in the invariant culture, so "Width" and "width" name the
        /// same entry.
        /// </summary>
        private Dictionary<String, Object> _ExtendedProperties = new Dictionary<String, Object>(StringComparer.InvariantCultureIgnoreCase);
        private Object _RangeObject;
        private ExcelSheet _ExcelSheet;
        /// <summary>
        /// The getter returns this only while no COM range is attached; the setter updates it in
        /// every case.
        /// </summary>
        private String _NumberFormat = "#,##0.00_);[Red](#,##0.00)";
        /// <summary>
        /// Geometry cache: each value is filled on first read and set back to null by the
        /// RangeObject setter, so repeated reads don't go back to Excel while the same range is
        /// attached.
        /// </summary>
        private Int32? _CellCount = null;
        private Int32? _FirstColumn = null;
        private Int32? _FirstRow = null;
        private Int32? _LastColumn = null;
        private Int32? _LastRow = null;

        public Dictionary<String, Object> ExtendedProperties
        {
            get
            {
                return this._ExtendedProperties;
            }

            set
            {
                // This is a reference comparison: assigning the same dictionary does nothing, and
                // any other value, null included, replaces it.
                if (this._ExtendedProperties == value)
                {
                    return;
                }

                this._ExtendedProperties = value;
            }
        }

        public ExcelFormatConditions FormatConditions
        {
            get
            {
                return this._FormatConditions;
            }
        }

        public String NumberFormat
        {
            get
            {
                // Without a COM range, the last value set (or the default format) is returned.
                if (_RangeObject == null)
                {
                    return this._NumberFormat;
                }
                else
                {
                    Object ret = COMTools.GetProperty(_RangeObject, "NumberFormat");

                    if (ret != null)
                    {
                        return ret.ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }
            set
            {
                // Stored before the null check, so a format set on an unattached wrapper is still
                // what the getter returns.
                _NumberFormat = value;

                if (_RangeObject == null)
                {
                    return;
                }
                else
                {
                    COMTools.SetProperty(_RangeObject, "NumberFormat", value);
                }
            }
        }

        public Boolean Locked
        {
            get
            {
                if (this._Locked.HasValue)
                {
                    return this._Locked.Value;
                }

                if (this._RangeObject == null)
                {
                    return false;
                }

                Object returning = COMTools.GetProperty(_RangeObject, "Locked");

                if (returning != null)
                {
                    // Excel's answer is cached, so this getter does not see later changes made to
                    // the cell's lock state directly in Excel.
                    this._Locked = DataTools.ToType<Boolean>(returning);
                    return this._Locked.Value;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                // Cached even when no COM range is attached, so the getter returns this value
                // instead of false.
                this._Locked = value;

                if (this._RangeObject == null)
                {
                    return;
                }
                else
                {
                    COMTools.SetProperty(this._RangeObject, "Locked", value);
                }
            }
        }

        public Boolean WrapText
        {
            get
            {
                if (_RangeObject == null)
                {
                    return false;
                }
                else
                {
                    Object returning = COMTools.GetProperty(_RangeObject, "WrapText");
                    // A null answer from Excel counts as false; any other answer is converted by
                    // DataTools.ToType.
                    return (returning != null && DataTools.ToType<Boolean>(returning));
                }
            }
            set
            {
                if (_RangeObject == null)
                {
                    return;
                }
                else
                {
                    COMTools.SetProperty(_RangeObject, "WrapText", value);
                }
            }
        }

        public Object RangeObject
        {
            get
            {
                return _RangeObject;
            }
            set
            {
                // FinalReleaseComObject drops every reference count on the wrapper at once, not
                // just one.
                if (_RangeObject != null)
                {
                    Marshal.FinalReleaseComObject(_RangeObject);
                    _RangeObject = null;
                }

                if (this._FormatConditions != null)
                {
                    this._FormatConditions.Dispose();
                    this._FormatConditions = null;
                }

                // Null may be assigned: the caches still clear and a new ExcelFormatConditions is
                // still built.
                _RangeObject = value;
                // The cached geometry belongs to the old range; clearing it makes FirstRow,
                // LastRow, CellCount and the rest ask Excel again for the new one.
                this._FirstColumn = null;
                this._FirstRow = null;
                this._LastColumn = null;
                this._LastRow = null;
                this._CellCount = null;

                this._FormatConditions = new ExcelFormatConditions(this);
            }
        }

        public ExcelSheet ExcelSheet
        {
            get
            {
                return this._ExcelSheet;
            }
        }

        public Color CellColor
        {
            get
            {
                return InteriorHelper.GetInteriorColor(this._RangeObject);
            }
            set
            {
                InteriorHelper.SetInteriorColor(this._RangeObject, value);
            }
        }

        public VAlign VerticalAlignment
        {
            get
            {
                // With no COM range, or a null answer from Excel, Top is reported; otherwise
                // Excel's integer is cast straight to VAlign.
                if (RangeObject == null)
                {
                    return VAlign.Top;
                }
                else
                {
                    Object returning = COMTools.GetProperty(RangeObject, "VerticalAlignment");

                    if (returning == null)
                    {
                        return VAlign.Top;
                    }

                    Int32 eResult = DataTools.ToType<Int32>(returning);
                    return (VAlign)eResult;
                }
            }
            set
            {
                if (RangeObject == null)
                {
                    return;
                }
                else
                {
                    // Excel receives the enum's numeric value, so VAlign members must keep their
                    // numbers.
                    Int32 eValue = (Int32)value;
                    COMTools.SetProperty(RangeObject, "VerticalAlignment", eValue);
                }
            }
        }

        public HAlign HorizontalAlignment
        {
            get
            {
                if (RangeObject == null)
                {
                    return HAlign.General;
                }
                else
                {
                    Object returning = COMTools.GetProperty(RangeObject, "HorizontalAlignment");

                    if (returning == null)
                    {
                        return HAlign.General;
                    }

                    Int32 eResult = DataTools.ToType<Int32>(returning);
                    return (HAlign)eResult;
                }
            }
            set
            {
                if (RangeObject == null)
                {
                    return;
                }
                else
                {
                    // As with VerticalAlignment, Excel receives the HAlign member's number
                    // directly.
                    Int32 eValue = (Int32)value;
                    COMTools.SetProperty(RangeObject, "HorizontalAlignment", eValue);
                }
            }
        }

        public String CellAddresses
        {
            get
            {
                if (RangeObject == null)
                {
                    return String.Empty;
                }
                else
                {
                    // Address with no arguments gives Excel's default absolute A1 form, e.g.
                    // "$B$3:$D$7".
                    Object returning = COMTools.GetProperty(RangeObject, "Address");

                    if (returning != null)
                    {
                        return returning.ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }
        }

        public String CellAddressesR1C1
        {
            get
            {
                if (RangeObject == null)
                {
                    return String.Empty;
                }
                else
                {
                    // The arguments are RowAbsolute, ColumnAbsolute and the reference style, so
                    // B3:D7 comes back as "R3C2:R7C4".
                    Object returning = COMTools.GetProperty(RangeObject, "Address", true, true, ExcelRange.xlR1C1);

                    if (returning != null)
                    {
                        return returning.ToString();
                    }
                    else
                    {
                        return String.Empty;
                    }
                }
            }
        }

        public Int32 CellCount
        {
            get
            {
                // The count is cached only after Excel returns a non-null value; a null answer
                // yields 0, and the next read asks again.
                if (this._CellCount.HasValue)
                {
                    return this._CellCount.Value;
                }

                if (RangeObject == null)
                {
                    return 0;
                }
                else
                {
                    Object returning = COMTools.GetProperty(RangeObject, "Count");

                    if (returning == null)
                    {
                        return 0;
                    }
                    else
                    {
                        Int32 cellCount = DataTools.ToType<Int32>(returning);
                        this._CellCount = cellCount;
                        return cellCount;
                    }
                }
            }
        }

        public ExcelRange GetFirstCell
        {
            get
            {
                if (RangeObject == null)
                {
                    return null;
                }
                else
                {
                    // Item(1) of a range is its top-left cell.
                    return GetCell(1);
                }
            }
        }

        public ExcelRange GetLastCell
        {
            get
            {
                if (RangeObject == null)
                {
                    return null;
                }
                else
                {
                    // Item(CellCount) is the bottom-right cell: for B3:D7, CellCount is 15 and
                    // Item(15) is D7. Each call builds a new wrapper that registers on the sheet.
                    return GetCell(CellCount);
                }
            }
        }

        public Int32 FirstColumn
        {
            get
            {
                if (_FirstColumn.HasValue)
                {
                    return _FirstColumn.Value;
                }

                if (RangeObject == null)
                {
                    return 0;
                }
                else
                {
                    // Column is the range's left column, 2 for B3:D7.
                    Object returning = COMTools.GetProperty(RangeObject, "Column");
                    Int32 retVal = DataTools.ToType<Int32>(returning);
                    this._FirstColumn = retVal;

                    return retVal;
                }
            }
        }

        public Int32 FirstRow
        {
            get
            {
                if (_FirstRow.HasValue)
                {
                    return _FirstRow.Value;
                }

                if (RangeObject == null)
                {
                    return 0;
                }
                else
                {
                    // Row is the range's top row, 3 for B3:D7.
                    Object returning = COMTools.GetProperty(RangeObject, "Row");
                    Int32 retVal = DataTools.ToType<Int32>(returning);
                    _FirstRow = retVal;
                    return retVal;
                }
            }
        }

        public Int32 LastColumn
        {
            get
            {
                if (_LastColumn.HasValue)
                {
                    return _LastColumn.Value;
                }

                if (RangeObject == null)
                {
                    return 0;
                }
                else
                {
                    // Takes the column of the bottom-right cell from GetLastCell; for B3:D7 that
                    // cell is D7, giving 4.
                    ExcelRange lastCell = GetLastCell;
                    this._LastColumn = lastCell.FirstColumn;
                    return this._LastColumn.Value;
                }
            }
        }

        public Int32 LastRow
        {
            get
            {
                if (_LastRow.HasValue)
                {
                    return _LastRow.Value;
                }

                if (RangeObject == null)
                {
                    return 0;
                }
                else
                {
                    // Takes the row of the bottom-right cell; for B3:D7 that is 7.
                    ExcelRange lastCell = GetLastCell;
                    this._LastRow = lastCell.FirstRow;
                    return this._LastRow.Value;
                }
            }
        }

        public Int32 RowCount
        {
            get
            {
                Int32 top = FirstRow;
                Int32 bottom = LastRow;
                // Both ends are inclusive: FirstRow 3 and LastRow 7 give 5 rows. With no COM range
                // both are 0, and the result is 1.
                return ((bottom - top) + 1);
            }
        }

        public Int32 ColumnCount
        {
            get
            {
                Int32 left = FirstColumn;
                Int32 right = LastColumn;
                // Both ends are inclusive: B to D gives 4 - 2 + 1 = 3 columns.
                return ((right - left) + 1);
            }
        }

        public ExcelRange EntireRow
        {
            get
            {
                if (RangeObject == null)
                {
                    return null;
                }
                else
                {
                    // The result is a separate wrapper on the same sheet that owns the COM object
                    // EntireRow returns; for B3:D7 it covers whole rows 3 to 7.
                    ExcelRange orig = new ExcelRange(this.ExcelSheet);
                    Object returning = COMTools.GetProperty(this.RangeObject, "EntireRow");
                    orig.RangeObject = returning;
                    return orig;
                }
            }
        }

        public ExcelRange EntireColumn
        {
            get
            {
                if (RangeObject == null)
                {
                    return null;
                }
                else
                {
                    // For B3:D7 the returned wrapper covers whole columns B to D.
                    ExcelRange orig = new ExcelRange(this.ExcelSheet);
                    Object returning = COMTools.GetProperty(this.RangeObject, "EntireColumn");
                    orig.RangeObject = returning;
                    return orig;
                }
            }
        }

        /// <summary>
        /// Builds a wrapper with no COM range; FormatConditions stays null until RangeObject is
        /// assigned.
        /// </summary>
        public ExcelRange(ExcelSheet sheet)
            : this(sheet, String.Empty)
        {

        }

        public ExcelRange(ExcelSheet sheet, String upperLeftCell)
        {
            this._ExcelSheet = sheet;
            // Registration comes before SetRange, so the wrapper is already on the sheet's list
            // even if the range lookup throws.
            this._ExcelSheet.listExcelRanges.Add(this);

            // A null or empty address leaves the wrapper unattached; the one-argument constructor
            // relies on this.
            if (!String.IsNullOrEmpty(upperLeftCell))
            {
                this.SetRange(upperLeftCell);
            }
        }

        ~ExcelRange()
        {
            Dispose();
        }

        /// <summary>
        /// Owned fonts, borders and format conditions are disposed before the COM range is
        /// released. The fields are nulled, so a later call from the finalizer skips those
        /// releases.
        /// </summary>
        public void Dispose()
        {
            foreach (ExcelFont excelFont in this.listFonts)
            {
                excelFont.Dispose();
            }

            foreach (ExcelBorders excelBorders in listBorders)
            {
                excelBorders.Dispose();
            }

            if (this._FormatConditions != null)
            {
                this._FormatConditions.Dispose();
                this._FormatConditions = null;
            }

            if (_RangeObject != null)
            {
                Marshal.FinalReleaseComObject(_RangeObject);
                _RangeObject = null;
            }
        }

        /// <summary>
        /// deleteShiftDirection is passed to Range.Delete as its Shift argument; any exception from
        /// Excel is swallowed, so the caller gets no sign of failure.
        /// </summary>
        public void Delete(Int32 deleteShiftDirection)
        {
            if (RangeObject != null)
            {
                try
                {
                    COMTools.InvokeMethod(RangeObject, "Delete", deleteShiftDirection);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// par1 goes to Range.Merge as its Across argument; failures are swallowed, as in Delete.
        /// </summary>
        public void Merge(Boolean par1)
        {
            if (_RangeObject != null)
            {
                try
                {
                    COMTools.InvokeMethod(RangeObject, "Merge", par1);
                }
                catch
                {
                }
            }
        }

        public void Select()
        {
            COMTools.InvokeMethod(RangeObject, "Select");
        }

        public ErrorCode SetRange(String rangeString)
        {
            // The caller's text first passes through the application's ConvertFormula, and
            // Worksheet.Range receives the converted text; Find sends R1C1 text such as "R2C5"
            // down this path.
            String convertedRange = this.ExcelSheet.ExcelWorksheets.ExcelWorkbook.ExcelApplication.ConvertFormula(rangeString, true);
            // Assigning through the property releases any previous COM range and resets the cached
            // geometry. The method returns success in every case that does not throw.
            this.RangeObject = COMTools.GetProperty(this.ExcelSheet.SheetObject, "Range", convertedRange, Missing.Value);
            return new ErrorCode(true);
        }

        /// <summary>
        /// Passed to Range.Insert in InsertBlankLines, which uses only ShiftDown.
        /// </summary>
        public enum ShiftDirection
        {
            ShiftDown = -4121,
            ShiftToRight = -4161,
        }

        public ExcelRange Resize(Int32 rows)
        {
            // Columns 0 makes Resize pass only the row count, so Excel keeps the column count:
            // Resize(1) on B3:D7 gives B3:D3.
            return Resize(rows, 0);
        }

        /// <summary>
        /// Returns null for a missing range or a negative size; otherwise the new range starts at
        /// this range's top-left cell, so Resize(2, 1) on B3:D7 gives B3:B4.
        /// </summary>
        public ExcelRange Resize(Int32 rows, Int32 columns)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else if (rows < 0 || columns < 0)
            {
                return null;
            }
            else
            {
                ExcelRange ret = new ExcelRange(this.ExcelSheet);
                Object returning = null;

                if (columns > 0)
                {
                    returning = COMTools.GetProperty(RangeObject, "Resize", rows, columns);
                }
                else
                {
                    returning = COMTools.GetProperty(RangeObject, "Resize", rows);
                }

                ret.RangeObject = returning;

                return ret;
            }
        }

        public void AutoFit()
        {
            if (RangeObject == null)
            {
                return;
            }
            else
            {
                COMTools.InvokeMethod(_RangeObject, "AutoFit");
            }
        }

        /// <summary>
        /// Offsets count from this range and keep its size: Offset(5, 1) on B3:D7 gives C8:E12.
        /// Negative values move up or left, which InsertBlankLines uses.
        /// </summary>
        public ExcelRange Offset(Int32 rows, Int32 columns)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else
            {
                ExcelRange ret = new ExcelRange(this.ExcelSheet);
                Object returning = COMTools.GetProperty(RangeObject, "Offset", rows, columns);
                ret.RangeObject = returning;
                return ret;
            }
        }

        /// <summary>
        /// Item with one index counts across each row and then down: on B3:D7, Item(1) is B3 and
        /// Item(4) is B4.
        /// </summary>
        public ExcelRange GetCell(Int32 cellNumber)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else
            {
                ExcelRange ret = new ExcelRange(this.ExcelSheet);
                Object returning = COMTools.GetProperty(RangeObject, "Item", cellNumber);
                ret.RangeObject = returning;
                return ret;
            }
        }

        /// <summary>
        /// Item(row, column) counts from the top-left cell, both 1-based: on B3:D7, Item(2, 1) is
        /// B4.
        /// </summary>
        public ExcelRange GetCell(Int32 row, Int32 column)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else
            {
                ExcelRange ret = new ExcelRange(this.ExcelSheet);
                Object returning = COMTools.GetProperty(RangeObject, "Item", row, column);
                ret.RangeObject = returning;
                return ret;
            }
        }

        public ErrorCode GetValues(out Object value)
        {
            value = null;

            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set value on an undefined range.");
            }
            else
            {
                Object returning = null;

                // The sheet's cache is asked first for the 1-by-1 block at this range's top-left
                // cell; only a null answer leads to a COM read.
                returning = this.ExcelSheet.GetCachedValues(this.FirstRow, this.FirstColumn, 1, 1);

                if (returning == null)
                {
                    returning = COMTools.GetProperty(this.RangeObject, "Value");
                }

                // A multi-cell Value comes back as a 1-based 2-D array, so [1, 1] is the top-left
                // value and only that value is returned. A single cell's value is taken as it is.
                if (returning != null && returning is Object[,])
                {
                    value = ((Object[,])returning)[1, 1];
                }
                else if (returning != null && returning != null)
                {
                    value = returning;
                }

                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// Value2 differs from Value in that Excel returns dates and currency as plain numbers.
        /// Errors are swallowed and give null.
        /// </summary>
        public Object GetValue2()
        {
            if (RangeObject != null)
            {
                try
                {
                    Object returning = null;
                    returning = COMTools.GetProperty(RangeObject, "Value2");
                    return returning;
                }
                catch
                {
                }
            }

            return null;
        }

        public ErrorCode GetValues(out Object[,] values)
        {
            values = null;

            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set value on an undefined range.");
            }
            else
            {
                Object returning = null;

                // The cache is asked for a block the size of the whole range, starting at its
                // top-left cell.
                returning = this.ExcelSheet.GetCachedValues(this.FirstRow, this.FirstColumn, this.RowCount, this.ColumnCount);

                if (returning == null)
                {
                    returning = COMTools.GetProperty(RangeObject, "Value");
                }

                // Arrays from Excel are 1-based, but a single-cell scalar is wrapped in a
                // zero-based 1-by-1 array, so readers should index from GetLowerBound. A null
                // value leaves values null and still returns success.
                if (returning is Object[,])
                {
                    values = (Object[,])returning;
                }
                else if (returning != null)
                {
                    values = new Object[,] { { returning } };
                }

                return new ErrorCode(true);
            }
        }

        public ErrorCode SetValues(Object value)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set value on an undefined range.");
            }
            else
            {
                // Only the top-left cell is written. The temporary 1-by-1 wrapper is disposed at
                // the end of the using block, which releases its COM range.
                using (ExcelRange _singleCell = Resize(1, 1))
                {
                    COMTools.SetProperty(_singleCell.RangeObject, "Value", value);
                }

                // Each write clears the sheet's largest-range cache, as the other value and
                // property writers do.
                this.ExcelSheet.ClearLargestRangeCache();

                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// A 1-D array assigned to Value is laid along a row, so SetValues(a, b, c) writes a row of
        /// three. A single non-array argument binds to SetValues(Object) instead, which writes only
        /// the top-left cell.
        /// </summary>
        public ErrorCode SetValues(params Object[] values)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set value on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "Value", values);
                this.ExcelSheet.ClearLargestRangeCache();
                return new ErrorCode(true);
            }
        }

        public ErrorCode SetValues(Object[,] values)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set value on an undefined range.");
            }
            else
            {
                // Guid values are replaced in the caller's own array by their string form before
                // the array is handed to Excel; all other values pass unchanged.
                Int64 xD1 = values.GetLongLength(0);
                Int64 xD2 = values.GetLongLength(1);

                for (Int64 i = 0; i < xD1; i++)
                {
                    for (Int64 j = 0; j < xD2; j++)
                    {
                        if (values[i, j] is Guid)
                        {
                            values[i, j] = values[i, j].ToString();
                        }
                    }
                }

                COMTools.SetProperty(RangeObject, "Value", values);
                this.ExcelSheet.ClearLargestRangeCache();
                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// Writes any named Range property with a 2-D array; a null or empty name returns failure
        /// before any COM call is made.
        /// </summary>
        public ErrorCode SetProperty(String propertyName, Object[,] values)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set property on an undefined range.");
            }
            else if (propertyName == null || propertyName.Length == 0)
            {
                return new ErrorCode(false, "Attempting to set value of an undefined property.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, propertyName, values);
                this.ExcelSheet.ClearLargestRangeCache();
                return new ErrorCode(true);
            }
        }

        public ErrorCode SetWrapText(Boolean wrapTextValues)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set text wrap on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "WrapText", wrapTextValues);
                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// The whole params array becomes the RowHeight value in a single call.
        /// </summary>
        public ErrorCode SetRowHeight(params Object[] heights)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set row height on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "RowHeight", heights);
                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// The whole params array becomes the ColumnWidth value in a single call; SetColumnWidth
        /// below passes one value instead.
        /// </summary>
        public ErrorCode SetColumnWidths(params Object[] widths)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set column widths on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "ColumnWidth", widths);
                return new ErrorCode(true);
            }
        }

        public ErrorCode SetColumnWidth(Object width)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set column width on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "ColumnWidth", width);
                return new ErrorCode(true);
            }
        }

        /// <summary>
        /// Excel's answer is returned as the raw variant; errors are swallowed and give null.
        /// </summary>
        public Object GetColumnWidth()
        {
            if (RangeObject != null)
            {
                try
                {
                    return COMTools.GetProperty(RangeObject, "ColumnWidth");
                }
                catch
                {
                }
            }

            return null;
        }

        public ExcelRange GetNextRow()
        {
            Int32 numRows = RowCount;
            // Takes the top row of this range and moves it down by the row count: B3:D7 has 5
            // rows, so B3:D3 becomes B8:D8, the row just below.
            ExcelRange _Range = this.Resize(1);
            _Range = _Range.Offset(numRows, 0);
            return _Range;
        }

        /// <summary>
        /// column is 1-based within this range. For B3:D7 with column 2, the target is B3 offset by
        /// 5 rows and 1 column, which is C8. It receives =SUM(R3C3:R7C3), absolute R1C1 references
        /// to C3:C7. The method always returns success.
        /// </summary>
        public ErrorCode AddTotalsRow(Int32 column)
        {
            Int32 _FirstRow = FirstRow;
            Int32 _LastRow = LastRow;
            Int32 _FirstColumn = FirstColumn;
            Int32 _LastColumn = LastColumn;
            Int32 numRows = (_LastRow - _FirstRow) + 1;
            Int32 numCols = (_LastColumn - _FirstColumn) + 1;
            ExcelRange _Range = Resize(1, 1);
            _Range = _Range.Offset(numRows, column - 1);
            String TotalFormula = "=SUM(";
            TotalFormula = TotalFormula + "R" + _FirstRow.ToString() + "C" + (_FirstColumn + column - 1).ToString();
            TotalFormula = TotalFormula + ":";
            TotalFormula = TotalFormula + "R" + _LastRow.ToString() + "C" + (_FirstColumn + column - 1).ToString();
            TotalFormula = TotalFormula + ")";
            _Range.SetFormulaR1C1(TotalFormula);
            return new ErrorCode(true);
        }

        public ErrorCode GetFormulaR1C1(out String[] formula)
        {
            formula = null;

            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set column widths on an undefined range.");
            }
            else
            {
                Object returning = COMTools.GetProperty(RangeObject, "FormulaR1C1");

                // A single string or a 2-D array, read row by row, is returned as a String[].
                // Any other shape returns failure.
                if (returning is String[])
                {
                    formula = (String[])returning;
                    return new ErrorCode(true);
                }
                else if (returning is String)
                {
                    formula = new String[] { (String)returning };
                    return new ErrorCode(true);
                }
                else if (returning is Object[,])
                {
                    // Cast<Object> walks a 2-D array in row-major order, so a 2-by-2 result
                    // becomes top-left, top-right, bottom-left, bottom-right. Null cells stay
                    // null.
                    formula = ((Object[,])returning).Cast<Object>().Select(o => o == null ? null : o.ToString()).ToArray();
                    return new ErrorCode(true);
                }
                else
                {
                    return new ErrorCode(false, "Unable to get FormulaR1C1");
                }
            }
        }

        /// <summary>
        /// A single formula assigned to FormulaR1C1 of a multi-cell range goes into every cell, and
        /// relative R1C1 references then apply from each cell.
        /// </summary>
        public ErrorCode SetFormulaR1C1(String formula)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set column widths on an undefined range.");
            }
            else
            {
                COMTools.SetProperty(RangeObject, "FormulaR1C1", formula);
                return new ErrorCode(true);
            }
        }

        public ErrorCode SetFormulaR1C1(String[] formula)
        {
            if (RangeObject == null)
            {
                return new ErrorCode(false, "Attempting to set column widths on an undefined range.");
            }
            else
            {
                Object[] temp;
                // String[] converts to Object[] by array covariance without copying, so Excel
                // receives the caller's array; as a 1-D array, it is laid along a row.
                Object[] temp2 = formula;
                temp = temp2;
                COMTools.SetProperty(RangeObject, "FormulaR1C1", temp);
                return new ErrorCode(true);
            }
        }

        public ExcelBorders GetBorders()
        {
            return new ExcelBorders(this);
        }

        /// <summary>
        /// GetBorders and GetFont hand a new wrapper to the caller. The setters below instead
        /// create one, write a single property and dispose it at once.
        /// </summary>
        public ExcelFont GetFont()
        {
            return new ExcelFont(this);
        }

        public void SetFontName(String fontName)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.FontName = fontName;
            }
        }

        public void SetFontSize(Int32 size)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.Size = size;
            }
        }

        public void SetFontColor(Color color)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.Color = color;
            }
        }

        public void SetItalic(Boolean italic)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.Italic = italic;
            }
        }

        public void SetBold(Boolean bold)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.Bold = bold;
            }
        }

        public void SetUnderline(ExcelFont.UnderlineType underline)
        {
            using (ExcelFont font = new ExcelFont(this))
            {
                font.Underline = underline;
            }
        }

        public ExcelRange InsertLabelRow(String label, Position position)
        {
            // columnCount -1 keeps the width of the inserted rows.
            return InsertLabelRow(label, position, -1);
        }

        public ExcelRange InsertLabelRow(String label, Position position, Int32 columnCount)
        {
            // InsertBlankLines returns entire rows, so the label row starts at column A, not at
            // this range's first column. Without a positive columnCount it spans every column;
            // with columnCount 3 it is resized to A through C.
            ExcelRange retrRange = InsertBlankLines(1, position);

            if (columnCount < 1)
            {
                retrRange = retrRange.Resize(retrRange.RowCount, retrRange.ColumnCount);
            }
            else
            {
                retrRange = retrRange.Resize(retrRange.RowCount, columnCount);
            }

            retrRange.SetBold(true);
            retrRange.CellColor = Color.White;
            // label is a single value, so the SetValues(Object) overload writes it into the first
            // cell only.
            retrRange.SetValues(label);
            return retrRange;
        }

        public ExcelRange InsertBlankLines(Int32 numberOfLines, Position position)
        {
            return InsertBlankLines(numberOfLines, position, InsertOrigin.FormatFromRightOrBelow);
        }

        /// <summary>
        /// Inserts numberOfLines rows above this range (Top) or directly below it (Bottom) and
        /// returns the new blank rows as entire rows. For A5:C9, Top, 2 lines: Resize(2) gives
        /// A5:C6, EntireRow gives rows 5 to 6, and Insert pushes that reference down to rows 7 to
        /// 8. Offset(-2, 0) then lands on the blank rows 5 to 6.
        /// </summary>
        public ExcelRange InsertBlankLines(Int32 numberOfLines, Position position, InsertOrigin insertOrigin)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else
            {
                ExcelRange cloneRange = this.Resize(numberOfLines);

                if (position == Position.Bottom)
                {
                    // For Bottom, the block is first moved to the row after LastRow; for A5:C9
                    // that is row 10.
                    cloneRange = cloneRange.Offset(LastRow - FirstRow + 1, 0);
                }

                cloneRange = cloneRange.EntireRow;
                Object XLSocket;

                // insertOrigin is passed only when the application's Version is above 9; otherwise
                // Insert gets only the shift direction, and insertOrigin has no effect.
                if (this.ExcelSheet.ExcelWorksheets.ExcelWorkbook.ExcelApplication.Version > 9)
                {
                    XLSocket = COMTools.InvokeMethod(cloneRange.RangeObject, "Insert", ShiftDirection.ShiftDown, insertOrigin);
                }
                else
                {
                    XLSocket = COMTools.InvokeMethod(cloneRange.RangeObject, "Insert", ShiftDirection.ShiftDown);
                }

                cloneRange = cloneRange.Offset(numberOfLines * -1, 0);

                return cloneRange;
            }
        }

        public void SetAlternatingRowColors(Int32 rowCount)
        {
            SetAlternatingRowColors(rowCount, Color.FromArgb(167, 228, 205), Color.White);
        }

        public void SetAlternatingRowColors(Int32 rowCount, Color color1)
        {
            SetAlternatingRowColors(rowCount, color1, Color.White);
        }

        /// <summary>
        /// Adds two expression-based conditional formats that alternate every rowCount rows by
        /// worksheet row number, not by position within this range. With rowCount 2,
        /// =mod(row(),4)&gt;1 gives color1 to rows 2, 3, 6, 7, and =mod(row(),4)&lt;2 gives color2
        /// to rows 1, 4, 5, 8. Nothing is added when FormatConditions is null, as for a wrapper
        /// that was never given a COM range.
        /// </summary>
        public void SetAlternatingRowColors(Int32 rowCount, Color color1, Color color2)
        {
            if (FormatConditions == null)
            {
                return;
            }
            else
            {
                String formula1 = "=mod(row()," + (rowCount * 2).ToString() + ")>" + (rowCount - 1).ToString();
                ExcelFormatCondition formatCondition1 = FormatConditions.Add(ExcelFormatConditions.FormatConditionType.Expression, ExcelFormatConditions.FormatConditionOperator.Equal, formula1, null);
                formatCondition1.CellColor = color1;

                String formula2 = "=mod(row()," + (rowCount * 2).ToString() + ")<" + (rowCount).ToString();
                ExcelFormatCondition formatCondition2 = FormatConditions.Add(ExcelFormatConditions.FormatConditionType.Expression, ExcelFormatConditions.FormatConditionOperator.Equal, formula2, null);
                formatCondition2.CellColor = color2;
            }
        }

        /// <summary>
        /// HAlign and VAlign members carry the numbers Excel uses, because the alignment properties
        /// cast them straight to Int32 for COM.
        /// </summary>
        public enum HAlign
        {
            Center = -4108,
            CenterAcrossSelection = 7,
            Distributed = -4117,
            Fill = 5,
            General = 1,
            Justify = -4130,
            Left = -4131,
            Right = -4152,           
        }

        /// <summary>
        /// Passed to Range.Insert as its CopyOrigin argument when the application's Version allows
        /// it.
        /// </summary>
        public enum InsertOrigin
        {
            FormatFromLeftOrAbove = 0,
            FormatFromRightOrBelow = 1,
        }

        public enum LookAt
        {
            Part = 2,
            Whole = 1,
        }

        /// <summary>
        /// Chooses whether InsertBlankLines inserts above the range or below it.
        /// </summary>
        public enum Position
        {
            Top = 0,
            Bottom = 1
        }

        public enum SearchDirection
        {
            Next = 1,
            Previous = 2,
        }

        public enum SearchOrder
        {
            ByColumns = 2,
            ByRows = 1,
        }

        public enum VAlign
        {
            Bottom = -4107,
            Center = -4108,
            Distributed = -4117,
            Justify = -4130,
            Top = -4160,
        }

        /// <summary>
        /// Returns the first cell whose text contains findString, ignoring case.
        /// </summary>
        public ExcelRange Find(String findString)
        {
            return Find(findString, 0);
        }

        /// <summary>
        /// matchNumber is zero-based: 0 gives the first match, and 2 gives the third.
        /// </summary>
        public ExcelRange Find(String findString, Int32 matchNumber)
        {
            return Find(findString, matchNumber, LookAt.Part, SearchOrder.ByColumns, SearchDirection.Next);
        }

        /// <summary>
        /// Searches the sheet's CellValueCache rather than this range's own cells. The cache is
        /// walked from index 1, row by row and left to right, and null cells are skipped. Both
        /// sides are lowercased with the current culture before comparing.
        /// </summary>
        public ExcelRange Find(String findString, Int32 matchNumber, LookAt part, SearchOrder order, SearchDirection direction)
        {
            if (RangeObject == null)
            {
                return null;
            }
            else
            {
                Int64 xD1 = this.ExcelSheet.CellValueCache.GetLongLength(0);
                Int64 xD2 = this.ExcelSheet.CellValueCache.GetLongLength(1);
                Int32 _CurMatchNum = 0;

                for (Int32 row = 1; row <= xD1; row++)
                {
                    for (Int32 col = 1; col <= xD2; col++)
                    {
                        var _TempCell = this.ExcelSheet.CellValueCache[row, col];

                        if (_TempCell != null)
                        {

                            // With LookAt.Part, a cell that contains findString matches here;
                            // every other cell, and every cell under LookAt.Whole, must equal
                            // findString ignoring case or it is skipped. For "tax", "Tax rate"
                            // matches only under Part, while "TAX" matches under either.
                            if (part == LookAt.Part && _TempCell.ToString().ToLower().Contains(findString.ToLower()))
                            {
                                //OK
                            }
                            else if (!_TempCell.ToString().ToLower().Equals(findString.ToLower()))
                            {
                                continue;
                            }

                            if (_CurMatchNum == matchNumber)
                            {
                                // The address is built from the cache's row and column indexes,
                                // e.g. "R4C2", and goes through SetRange in the constructor.
                                return new ExcelRange(this.ExcelSheet, "R" + row.ToString() + "C" + col.ToString());
                            }
                            else
                            {
                                _CurMatchNum++;
                            }
                        }
                    }
                }

                // Null is returned when there is no match, or when there are fewer than
                // matchNumber + 1 matches.
                return null;
            }
        }
    }
}
