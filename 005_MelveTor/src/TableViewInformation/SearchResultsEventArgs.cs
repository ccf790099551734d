using System;
using System.Data;

namespace MelveTor.TableViewInformation
{
    /// <summary>
    /// Carries one search's results, the column and value searched, and how a "no results" case is
    /// shown, to whatever handles the event.
    /// </summary>
    public class SearchResultsEventArgs: EventArgs
    {
        #region Variables

        /// <summary>
        /// Default text used when NoResultsFoundMessage is never set; the constructors leave it
        /// unchanged.
        /// </summary>
        string _NoResultsFoundMessage = "No search results found.";
        TableViewInformationBase _TableViewInformationBase;
        /// <summary>
        /// Null until set; a handler should check for null before reading tables.
        /// </summary>
        DataSet _DataSet = null;
         string _SearchColumnName = "";
        string _SearchValue = "";
        bool _ForceExactMatch = false;
        /// <summary>
        /// Off by default and not set by either constructor, so the "no results" message is shown
        /// only when a caller turns this on after construction.
        /// </summary>
        bool _DisplayNoResultsFound = false;

        #endregion Variables

        #region Public Properties

        /// <summary>
        /// Gets or sets the table view information base.
        /// </summary>
        /// <value>The table view information base.</value>
        public TableViewInformationBase TableViewInformationBase
        {
            get { return _TableViewInformationBase; }
            set
            {
                // Reference equality, so assigning the same instance does nothing; all the setters
                // below follow this pattern with no other side effect.
                if (_TableViewInformationBase == value)
                    return;

                _TableViewInformationBase = value;
            }
        }

        /// <summary>
        /// Gets or sets the data set.
        /// </summary>
        /// <value>The data set.</value>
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

        /// <summary>
        /// Gets or sets the name of the search column.
        /// </summary>
        /// <value>The name of the search column.</value>
        public string SearchColumnName
        {
            get { return _SearchColumnName; }
            set
            {
                // String comparison here is by value, so an equal string of another instance is
                // also skipped.
                if (_SearchColumnName == value)
                    return;

                _SearchColumnName = value;
            }
        }

        /// <summary>
        /// Gets or sets the search value.
        /// </summary>
        /// <value>The search value.</value>
        public string SearchValue
        {
            get { return _SearchValue; }
            set
            {
                if (_SearchValue == value)
                    return;

                _SearchValue = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [force exact match].
        /// </summary>
        /// <value><c>true</c> if [force exact match]; otherwise, <c>false</c>.</value>
        public bool ForceExactMatch
        {
            get { return _ForceExactMatch; }
            set
            {
                if (_ForceExactMatch == value)
                    return;

                _ForceExactMatch = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [display no results found].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [display no results found]; otherwise, <c>false</c>.
        /// </value>
        public bool DisplayNoResultsFound
        {
            get { return _DisplayNoResultsFound; }
            set
            {
                if (_DisplayNoResultsFound == value)
                    return;

                _DisplayNoResultsFound = value;
            }
        }

        public string NoResultsFoundMessage
        {
            get { return _NoResultsFoundMessage; }
            set
            {
                if (_NoResultsFoundMessage == value)
                    return;

                _NoResultsFoundMessage = value;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Shorthand for a non-exact search: passes forceExactMatch as false.
        /// </summary>
        public SearchResultsEventArgs(DataSet dataSet, string searchColumnName, string searchValue, TableViewInformationBase tableViewInformationBase)
            : this(dataSet, searchColumnName, searchValue, tableViewInformationBase, false)
        {
        }

        /// <summary>
        /// Column and value are stored as given; a null passed here replaces the empty-string
        /// defaults.
        /// </summary>
        public SearchResultsEventArgs(DataSet dataSet, string searchColumnName, string searchValue, TableViewInformationBase tableViewInformationBase, bool forceExactMatch)
        {
            _TableViewInformationBase = tableViewInformationBase;
            _DataSet = dataSet;
            _SearchColumnName = searchColumnName;
            _SearchValue = searchValue;
            _ForceExactMatch = forceExactMatch;
        }

        #endregion Constructor
    }

    /// <summary>
    /// Reports the selection made from a search; Selected starts true and SelectedDataRow starts
    /// null, so a row must be assigned for a true Selected to carry a result.
    /// </summary>
    public class SearchResultsResult
    {
        #region Variables

        bool _Selected = true;
        DataRow _SelectedDataRow = null;

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="SearchResultsResult"/> is selected.
        /// </summary>
        /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                if (_Selected == value)
                    return;

                _Selected = value;
            }
        }

        public DataRow SelectedDataRow
        {
            get { return _SelectedDataRow; }
            set
            {
                if (_SelectedDataRow == value)
                    return;

                _SelectedDataRow = value;
            }
        }

        #endregion Properties

    }
}
