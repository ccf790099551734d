/*
 * Carries the DataSet that is about to be cleared and a Handled flag that event handlers may set.
 * The DataSet is fixed at construction, and Handled starts false.
 */
using System;
using System.Data;

namespace MelveTor.Data
{
    public class DataSetClearingEventArgs : EventArgs
    {
        private DataSet _DataSet;
        public DataSet DataSet
        {
            get { return _DataSet; }
        }

        private bool _Handled = false;
        public bool Handled
        {
            get { return _Handled; }
            set
            {
                if (_Handled == value)
                    return;

                _Handled = value;
            }
        }

        public DataSetClearingEventArgs(DataSet dataSet)
        {
            _DataSet = dataSet;
        }
    }
}
