/*
 * Remembers a sort string tied to one report, identified by its category and name, along with a
 * master table name. IsUsed decides whether the stored sort applies to a given report view. Clear
 * returns every field to string.Empty, the state a new instance starts in.
 */
using System;
using MelveTor.Reporting;

namespace LanbeLia.Settings
{
    public class TempAdvancedSort
    {
        public string MasterTableName
        {
            get { return _MasterTableName; }
            set
            {
                if (_MasterTableName == value) return;
                _MasterTableName = value;
            }
        }

        public string SortString
        {
            get { return _SortString; }
            set
            {
                if (_SortString == value) return;
                _SortString = value;
            }
        }

        public string ReportCategory
        {
            get { return _ReportCategory; }
            set
            {
                if (_ReportCategory == value) return;
                _ReportCategory = value;
            }
        }

        public string ReportName
        {
            get { return _ReportName; }
            set
            {
                if (_ReportName == value) return;
                _ReportName = value;
            }
        }

        /// <summary>
        /// Matches only when both the category and the name equal the stored values, ignoring case
        /// under the invariant culture, and a sort string is stored. Example: a view in category
        /// "AP" matches a stored "ap". The instance Equals calls require reportView and both of its
        /// strings to be non-null.
        /// </summary>
        public bool IsUsed(IReportView reportView)
        {
            if (!reportView.ReportCategory.Equals(ReportCategory, StringComparison.InvariantCultureIgnoreCase)) return false;

            if (!reportView.ReportName.Equals(ReportName, StringComparison.InvariantCultureIgnoreCase)) return false;

            if (string.IsNullOrEmpty(SortString)) return false;

            return true;
        }

        /// <summary>
        /// Writes the fields directly rather than through the setters. Afterwards SortString is
        /// empty, so IsUsed returns false until a new sort is stored.
        /// </summary>
        public void Clear()
        {
            _ReportName = string.Empty;
            _ReportCategory = string.Empty;
            _SortString = string.Empty;
            _MasterTableName = string.Empty;
        }

        private string _MasterTableName = string.Empty;
        private string _SortString = string.Empty;
        private string _ReportCategory = string.Empty;
        private string _ReportName = string.Empty;
    }
}
