/*
 * Holds a display name together with a table name and field name. Because ToString returns the
 * display name, list controls show that name as the item's text.
 */
namespace LanbeLia.Reporting.Forms
{
    public class ReportFavoriteObjectHolder
    {
        #region Properties

        private string _DisplayName = null;

        public string DisplayName
        {
            get
            {
                return _DisplayName;
            }
            set
            {
                // Assigning an equal value returns early; no change notification is raised in
                // either case.
                if (_DisplayName == value)
                {
                    return;
                }
                _DisplayName = value;
            }
        }


        private string _TableName = null;

        public string TableName
        {
            get
            {
                return _TableName;
            }
            set
            {
                if (_TableName == value)
                {
                    return;
                }
                _TableName = value;
            }
        }


        private string _FieldName = null;

        public string FieldName
        {
            get
            {
                return _FieldName;
            }
            set
            {
                if (_FieldName == value)
                {
                    return;
                }
                _FieldName = value;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Stores all three values as given, without checks, so any of them may be null.
        /// </summary>
        public ReportFavoriteObjectHolder(string displayName, string tableName, string fieldName)
        {
            _DisplayName = displayName;
            _FieldName = fieldName;
            _TableName = tableName;
        }
        #endregion

        /// <summary>
        /// Returns null when DisplayName is null.
        /// </summary>
        public override string ToString()
        {
            return DisplayName;
        }
    }
}
