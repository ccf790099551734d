using System;

namespace MelveTor.Data
{
    /// <summary>
    /// Serialization writes the private fields, so any StartValue, EndValue or MultiIndexStartValue
    /// assigned must itself be serializable.
    /// </summary>
    [Serializable]
    public class RangeSettings
    {
        private object _StartValue;
        /// <summary>
        /// The start value
        /// </summary>
        public object StartValue
        {
            get { return _StartValue; }
            set
            {
                // Both sides are typed object, so == compares references: two separately boxed
                // equal numbers count as different and the new one is stored.
                if (_StartValue == value)
                    return;
                _StartValue = value;
            }
        }

        private object _EndValue;
        /// <summary>
        /// The end value
        /// </summary>
        public object EndValue
        {
            get { return _EndValue; }
            set
            {
                if (_EndValue == value)
                    return;
                _EndValue = value;
            }
        }

        /// <summary>
        /// This start value is for indexes built over more than one field.
        /// </summary>
        private object _MultiIndexStartValue;
        /// <summary>
        /// The multi-index start value
        /// </summary>
        public object MultiIndexStartValue
        {
            get { return _MultiIndexStartValue; }
            set
            {
                if (_MultiIndexStartValue == value)
                    return;

                _MultiIndexStartValue = value;
            }
        }


        /// <summary>
        /// When set, StartValue is used for an exact match.
        /// </summary>
        private bool _ExactMatch;
        /// <summary>
        /// Flag: Use StartValue for an exact match
        /// </summary>
        public bool ExactMatch
        {
            get { return _ExactMatch; }
            set
            {
                if (_ExactMatch == value)
                    return;

                _ExactMatch = value;
            }
        }


        /// <summary>
        /// When set, CustomWhereClauseFrom and CustomWhereClauseTo are used in place of the start
        /// and end values.
        /// </summary>
        private bool _UseCustomWhereClause;
        /// <summary>
        /// Flag: Use the custom where clauses
        /// </summary>
        public bool UseCustomWhereClause
        {
            get { return _UseCustomWhereClause; }
            set
            {
                if (_UseCustomWhereClause == value)
                    return;

                _UseCustomWhereClause = value;
            }
        }


        private string _CustomWhereClauseFrom;
        /// <summary>
        /// The custom where clause for the start of the range
        /// </summary>
        public string CustomWhereClauseFrom
        {
            get { return _CustomWhereClauseFrom; }
            set
            {
                // String == compares contents, so an equal string held in a different instance is
                // not stored and the existing instance is kept.
                if (_CustomWhereClauseFrom == value)
                    return;

                _CustomWhereClauseFrom = value;
            }
        }


        private string _CustomWhereClauseTo;
        /// <summary>
        /// The custom where clause for the end of the range
        /// </summary>
        public string CustomWhereClauseTo
        {
            get { return _CustomWhereClauseTo; }
            set
            {
                if (_CustomWhereClauseTo == value)
                    return;

                _CustomWhereClauseTo = value;
            }
        }
    }
}
