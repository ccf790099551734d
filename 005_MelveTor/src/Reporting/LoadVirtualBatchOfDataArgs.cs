/*
 * Event arguments for loading a virtual batch of data: the default inner select query is fixed at
 * construction, while the error state (exception and flag) and an order key can be set by
 * handlers. Each setter returns early when the new value equals the current one.
 */
using System;

namespace MelveTor.Reporting
{
    public class LoadVirtualBatchOfDataArgs : EventArgs
    {
        public Exception Exception
        {
            get { return _Exception; }
            set
            {
                if (_Exception == value)
                    return;

                _Exception = value;
            }
            
        }

        public bool HasErrors
        {
            get { return _HasErrors; }
            set
            {
                if (_HasErrors == value)
                    return;

                _HasErrors = value; 
            }
            
        }

        public string DefaultInnerSelectQuery
        {
            get { return _DefaultInnerSelectQuery; }
        }

        public object OrderKey
        {
            get { return _OrderKey; }
            set
            {
                // OrderKey is typed object, so this comparison is by reference; an equal value
                // boxed separately is still stored.
                if (_OrderKey == value)
                    return;

                _OrderKey = value; 
            }
        }

        private Exception _Exception;

        private bool _HasErrors;

        private string _DefaultInnerSelectQuery;

        /// <summary>
        /// Starts as a boxed int of -1 until a handler assigns a key.
        /// </summary>
        private object _OrderKey = -1;

        public LoadVirtualBatchOfDataArgs(string defaultQueryString)
        {
            _DefaultInnerSelectQuery = defaultQueryString;
        }
    }
}
