/*
 * Delegate given DataColumnChangeEventArgs for a changing column, returning bool.
 */
using System.Data;

namespace MelveTor.RecordManagement
{
    public delegate bool DataColumnChangingEventHandler(DataColumnChangeEventArgs e);
}
