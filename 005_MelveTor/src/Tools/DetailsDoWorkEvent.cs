/*
 * Delegate pair for details work: the work handler receives a connection, DataSet, record key and
 * arguments and returns results through a ref array.
 */
using System;
using System.Collections.Generic;
using MelveTor.Data.SqlClient;

namespace MelveTor.Tools
{
    public delegate void DetailsDoWorkEvent(LorreviaConnection connection, System.Data.DataSet dataSet, object recordKey, Object[] arguments, ref Object[] results);
    public delegate void DetailsWorkCompletedEvent(Dictionary<string, System.Data.DataTable> dictTables, object recordKey, Object[] arguments, Object[] results);
}
