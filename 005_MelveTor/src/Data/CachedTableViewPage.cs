/*
 * Describes one cached page of table rows: a DataSet, the row range it covers and the time it was
 * built. The constructor picks the range in one of two ways. For web pages the range starts at the
 * requested row and extends by rowsPerPage. Otherwise MapToLowerBoundary and MapToUpperBoundary
 * snap the row index to whole pages. TempFileCacheInformation separately pairs a row range with a
 * file name.
 */
using System;
using System.Linq;
using System.Data;

namespace MelveTor.Data
{
    public struct CachedTableViewPage
    {
        private bool _IsForWeb;
        public bool IsForWeb
        {
            get { return _IsForWeb; }
        }

        private DateTime _DateTimeStamp;
        public DateTime DateTimeStamp
        {
            get { return _DateTimeStamp; }
            set
            {
                if (_DateTimeStamp == value)
                    return;
                _DateTimeStamp = value;
            }
        }

        private int _LowestIndex;
        public int LowestIndex
        {
            get { return _LowestIndex; }
        }

        private int _HighestIndex;
        public int HighestIndex
        {
            get { return _HighestIndex; }
        }

        private DataSet _DataSet;
        public DataSet DataSet
        {
            get { return _DataSet; }
            set
            {
                if (_DataSet == value)
                    return;
                _DataSet = value;
            }
        }

        public CachedTableViewPage(DataSet dataSet, int rowIndex, int rowsPerPage)
            : this(dataSet, rowIndex, rowsPerPage, false)
        {

        }

        public CachedTableViewPage(DataSet dataSet, int rowIndex, int rowsPerPage, bool isForWeb)
        {
            // IsForWeb has no setter, so the choice made here stays fixed for the life of the
            // value.
            this._IsForWeb = isForWeb;

            _DataSet = dataSet;

            // Web pages keep the caller's start row unchanged: rowIndex 23 with 10 rows per page
            // gives 23 and 33.
            if (isForWeb)
            {
                this._LowestIndex = rowIndex;
                this._HighestIndex = rowIndex + rowsPerPage;
            }
            else
            {
                // Otherwise the range is aligned to whole pages: rowIndex 23 with 10 rows per page
                // gives 20 through 29, and rowIndex 20 gives the same page.
                _LowestIndex = MapToLowerBoundary(rowIndex, rowsPerPage);
                _HighestIndex = MapToUpperBoundary(rowIndex, rowsPerPage);

            }
            
            // The stamp comes from local time at construction; the DateTimeStamp setter lets it be
            // refreshed later without rebuilding the page.
            _DateTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// Integer division drops the remainder, so the result is the first row of the page that
        /// holds rowIndex. A rowsPerPage of zero or below returns 0 instead of dividing by zero.
        /// </summary>
        public static int MapToLowerBoundary(int rowIndex, int rowsPerPage)
        {
            if (rowsPerPage > 0)
                return (rowIndex / rowsPerPage) * rowsPerPage;

            return 0;
        }

        /// <summary>
        /// Gives the last row of the same page, one less than the next page's start. Math.Max keeps
        /// the result from going negative when rowsPerPage is zero or below: 0 + 0 - 1 becomes 0.
        /// </summary>
        private static int MapToUpperBoundary(int rowIndex, int rowsPerPage)
        {
            return Math.Max(0, MapToLowerBoundary(rowIndex, rowsPerPage) + rowsPerPage - 1);
        }
    }

    /// <summary>
    /// Holds a row range and a file name; the constructor sets all three values and the setters
    /// allow later changes.
    /// </summary>
    public class TempFileCacheInformation
    {
        private int _LowestIndex;
        public int LowestIndex
        {
            get { return _LowestIndex; }
            set
            {
                if (_LowestIndex == value)
                    return;
                _LowestIndex = value;
            }
        }

        private int _HighestIndex;
        public int HighestIndex
        {
            get { return _HighestIndex; }
            set
            {
                if (_HighestIndex == value)
                    return;
                _HighestIndex = value;
            }
        }

        private string _FileName;
        public string FileName
        {
            get { return _FileName; }
            set
            {
                if (_FileName == value)
                    return;
                _FileName = value;
            }
        }

        public TempFileCacheInformation(int lowestIndex, int highestIndex, string fileName)
        {
            _LowestIndex = lowestIndex;
            _HighestIndex = highestIndex;
            _FileName = fileName;
        }
    }
}
