/*
 * Shared base for aggregators that turn per-application responses into one DataSet. Subclasses
 * pass each response's transport error, and then its decode error, through
 * ProcessApplicationErrorCode. Each failure becomes a row in an ApplicationResponse table that is
 * created on first use. Callers can then see which applications failed while the data of the
 * others is still merged.
 */
using MelveTor;
using MelveTor.Data.Address;
using MelveTor.Web.Data;
using Telsavel.Objects.Threading;
using System;
using System.Data;

namespace Telsavel.Objects.Aggregators.Core
{
    public abstract class ResultAggregatorBase : IResultAggregator
    {
        public abstract ErrorResult<DataSet> AggregateData(ThreadSafeDictionary<ApplicationType, TelsavelResponse> applicationResults);

        /// <summary>
        /// Returns true on success without touching the DataSet; on failure it adds one row and
        /// returns false. When the error carries a message list, the combined string is stored and
        /// Details stays empty; otherwise the single Message and Details are stored.
        /// </summary>
        protected bool ProcessApplicationErrorCode(DataSet dataSet, ApplicationType appType, ErrorCode errorCode)
        {
            if (errorCode.Success)
            {
                return true;
            }

            DataTable applicationResponseTable = GetApplicationResponseTable(dataSet);
            var appRow = applicationResponseTable.NewRow();
            appRow["ApplicationType"] = (int)appType;
            appRow["Success"] = errorCode.Success;
            if (errorCode.Messages.Count > 0)
            {
                appRow["Message"] = errorCode.GetCombinedErrorString();
            }
            else
            {
                appRow["Message"] = errorCode.Message;
                appRow["Details"] = errorCode.Details;
            }
            applicationResponseTable.Rows.Add(appRow);

            return errorCode.Success;
        }

        /// <summary>
        /// Reuses the table when it already exists, so several failures share one table; the four
        /// columns match the names written by ProcessApplicationErrorCode.
        /// </summary>
        protected DataTable GetApplicationResponseTable(DataSet dataSet)
        {
            var tableName = "ApplicationResponse";
            if (dataSet.Tables.Contains(tableName))
            {
                return dataSet.Tables[tableName];
            }

            DataTable table = dataSet.Tables.Add(tableName);
            table.Columns.Add("ApplicationType", typeof(int));
            table.Columns.Add("Success", typeof(bool));
            table.Columns.Add("Message", typeof(string));
            table.Columns.Add("Details", typeof(string));

            return table;
        }
    }
}
