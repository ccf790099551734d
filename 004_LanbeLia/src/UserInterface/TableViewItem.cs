/*
 * A serializable holder for a table view's search and filter state: a search index with a from/to
 * range, a string-search option, a filter index and value, and a record limit. It has no behaviour
 * beyond plain get and set properties.
 */
using System;

namespace LanbeLia.UserInterface
{
    [Serializable]
    class TableViewItem
    {
        #region Declarations

        /// <summary>
        /// Starts at the enum's zero value, since nothing assigns it before a caller does.
        /// </summary>
        private SearchStringOptionType _SearchStringOption;
        private string _SearchIndex = "";
        /// <summary>
        /// Typed as object but set to empty strings, so an unset bound reads as "" rather than
        /// null.
        /// </summary>
        private object _SearchFrom = "";
        private object _SearchTo = "";
        private string _FilterIndex = "";
        private string _FilterValue = "";
        /// <summary>
        /// Defaults to 500 records; the setter takes any integer with no range check.
        /// </summary>
        private int _TotalRecordsToSelect = 500;
        #endregion Declarations

        #region Constructors

        public TableViewItem()
        {

        }
        #endregion Constructors

        #region Properties
        public string SearchIndex
        {
            get { return _SearchIndex; }
            set { _SearchIndex = value; }
        }

        public object SearchFrom
        {
            get { return _SearchFrom; }
            set { _SearchFrom = value; }
        }

        public object SearchTo
        {
            get { return _SearchTo; }
            set { _SearchTo = value; }
        }

        public SearchStringOptionType SearchStringOption
        {
            get { return _SearchStringOption; }
            set { _SearchStringOption = value; }
        }

        public string FilterIndex
        {
            get { return _FilterIndex; }
            set { _FilterIndex = value; }
        }

        public string FilterValue
        {
            get { return _FilterValue; }
            set { _FilterValue = value; }
        }

        public int TotalRecordsToSelect
        {
            get { return _TotalRecordsToSelect; }
            set { _TotalRecordsToSelect = value; }
        }

        #endregion
    }
}
