namespace MelveTor.Tools
{
    /// <summary>
    /// Represents the Excel columns in a work sheet.
    /// </summary>
    public class ExcelColumns
    {
        /// <summary>
        /// The underlying Excel column object.
        /// </summary>
        private object _ColumnObject;

        /// <summary>
        /// The underlying Excel column object.
        /// </summary>
        public object ColumnObject
        {
            get
            {
                return _ColumnObject;
            }
        }

        /// <summary>
        /// Gets or sets a value for the UseStandardWidth flag.  True or false
        /// to determine if this column has UseStandardWidth.  
        /// </summary>
        public bool UseStandardWidth
        {
            get
            {
                // Reads false when Excel returns no value.
                object standardWidth = COMTools.GetProperty(ColumnObject, "UseStandardWidth");
                if (standardWidth == null)
                    return false;

                return DataTools.ToType<bool>(standardWidth);
            }
            set
            {
                COMTools.SetProperty(ColumnObject, "UseStandardWidth", value);
            }
        }

        /// <summary>
        /// Creates a collection of columns for the desired Excel sheet.
        /// </summary>
        /// <param name="sheet"> Excel sheet. </param>
        internal ExcelColumns(ExcelSheet sheet)
        {
            // Holds the sheet's whole Columns collection, so UseStandardWidth applies to every
            // column. The sheet object must already be set.
            _ColumnObject = COMTools.GetProperty(sheet.SheetObject, "Columns");
        }

        /// <summary>
        /// Release all columns used underneath this worksheet.
        /// </summary>
        ~ExcelColumns()
        {
            Dispose();
        }

        /// <summary>
        /// Release the underlying column collection.
        /// </summary>
        public void Dispose()
        {
            // Nulling the field lets Dispose run again, from the finalizer or the owning sheet,
            // without a second release.
            if (_ColumnObject != null)
            {
                System.Runtime.InteropServices.Marshal.FinalReleaseComObject(_ColumnObject);
                _ColumnObject = null;
            }
        }
    }
}
