/*
 * Event arguments for obtaining a custom search value for one field, derived from CancelEventArgs
 * so they carry the inherited Cancel flag. SearchFieldName and TableInformation are fixed by the
 * constructor and are read-only. ReturnValue, SearchWhereClause and IsEndValue stay writable, so
 * whoever receives the arguments can fill them in.
 */
using System.ComponentModel;
using System.Data.SqlClient;

namespace MelveTor.Data
{
    public class GetCustomSearchValueArg : CancelEventArgs
    {
        /// <summary>
        /// Starts null, and unlike the other setters it assigns without first comparing against the
        /// current value.
        /// </summary>
        private object _ReturnValue;
        public object ReturnValue
        {
            get { return _ReturnValue; }
            set { _ReturnValue = value; }
        }

        private string _SearchWhereClause;
        public string SearchWhereClause
        {
            get { return _SearchWhereClause; }
            set
            {
                if (_SearchWhereClause == value)
                    return;
                _SearchWhereClause = value;
            }
        }

        private string _SearchFieldName;
        public string SearchFieldName
        {
            get { return _SearchFieldName; }
        }

        private bool _IsEndValue;
        public bool IsEndValue
        {
            get { return _IsEndValue; }
            set
            {
                if (_IsEndValue == value)
                    return;
                _IsEndValue = value;
            }
        }

        private TableInformation _TableInformation;
        public TableInformation TableInformation
        {
            get { return _TableInformation; }
        }

        public GetCustomSearchValueArg(string searchFieldName, TableInformation tableInformation)
        {
            _SearchFieldName = searchFieldName;
            _TableInformation = tableInformation;
        }
    }
}
