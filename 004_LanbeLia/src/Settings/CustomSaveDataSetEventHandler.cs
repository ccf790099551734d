/*
 * Delegates for saving a DataSet with an active map set; both return ErrorCode, and the first also
 * sets an out handled flag.
 */
using System.Data;

using MelveTor;
using MelveTor.Exceptions;

namespace LanbeLia.Settings
{
    public delegate ErrorCode CustomSaveGISDataSetDelegate(DataSet dataSet, string activeMapSet, out bool handled);
    public delegate ErrorCode CustomAfterSaveGISDataSetDelegate(DataSet dataSet, string activeMapSet);
}
