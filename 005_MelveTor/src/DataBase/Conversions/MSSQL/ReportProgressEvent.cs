/*
 * Delegate carrying a progress percentage as an Int32 plus an untyped data payload.
 */
using System;

namespace MelveTor.DataBase.Conversions.MSSQL
{
    public delegate void ReportProgressEvent(System.Int32 progressPercentage, object data);
}
