/*
 * Event data for a request to set a field's value: the target field, the new value and a starting
 * where clause are fixed in the constructor. A handler can then mark the request handled and
 * record the outcome (affected count, exception, operation text).
 */
using System;

namespace MelveTor.Data
{
    public class SetFieldArgs : EventArgs
    {
        private bool _Handled;
        private TableFieldInformation _SelectedField;
        private object _SetFieldValue;
        private Exception _ProcessException;
        private string _PopulationWhereClause;
        private int _TotalRecordsAffected;

        public bool Handled { get { return this._Handled; }
            // The equality check only skips a redundant write, since no change notification is
            // raised.
            set { if (_Handled == value) return; _Handled = value; }
        }
        public TableFieldInformation SelectedField { get { return _SelectedField; } }
        public object SetFieldValue { get { return _SetFieldValue; } }
        public Exception ProcessException { get { return this._ProcessException; }
            set { if (this._ProcessException == value) return; this._ProcessException = value; }
        }
        public string PopulationWhereClause { get { return this._PopulationWhereClause; }
            set { if (_PopulationWhereClause == value) return; _PopulationWhereClause = value; }
        }
        public int TotalRecordsAffected { get { return this._TotalRecordsAffected; }
            set { if (_TotalRecordsAffected == value) return; _TotalRecordsAffected = value; }
        }
        /// <summary>
        /// Defaults to an empty string rather than null, unlike the other string member.
        /// </summary>
        private string _OperationText = "";
        public string OperationText { get { return this._OperationText; }
            set { if (_OperationText == value) return; _OperationText = value; }
        }

        /// <summary>
        /// Nothing is null-checked; whereClause is only an initial value that handlers may replace.
        /// </summary>
        public SetFieldArgs(TableFieldInformation selectedField, object value, string whereClause)
        {
            _SelectedField = selectedField;
            _SetFieldValue = value;
            _PopulationWhereClause = whereClause;
        }
    }
}
